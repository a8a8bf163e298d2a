/*
 * Collects the items on the open results page and turns them into lead targets. GetListElements
 * waits for two groups of elements, keeping each element in collected and its outer HTML in
 * ListItemHtmls at the same position. It then parses each stored HTML with the shared Parser to
 * build the target URL and reads a text from the live element. A LeadTarget is added to
 * Session.Targets only when no target with the same ext id exists yet. The returned list drives
 * the paging loop in Browser_OnDriverReady.
 */
using AngleSharp;
using AngleSharp.Dom;
using AngleSharp.Html.Dom;
using AngleSharp.Html.Parser;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Obsalin.Controls;
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Threading.Tasks;
using WebView2.DevTools.Dom;
using Element = WebView2.DevTools.Dom.Element;
using HtmlElement = WebView2.DevTools.Dom.HtmlElement;

namespace Obsalin

{
    public partial class FrmBusinesslistPh : FrmWithCallBack
    {
        private async Task<List<HtmlElement>> GetListElements()
        {
            // stepIndex records how far the method got, so the catch block can log which step
            // failed.
            int stepIndex = 0;
            List<HtmlElement> collected = new List<HtmlElement>();
            try
            {
                stepIndex = 1;
                Session.LastProcess = Module1.SERT("", 293263109);
                // The list is cleared on every call because the loop below reads it back by
                // position, and old entries would no longer line up with collected.
                ListItemHtmls.Clear();
                stepIndex = 2;
                HtmlElement[] firstBatch = await WebView2Helper.WaitElementsSafe(Driver, Module1.SERT("㱳㱘㱪㱹㱼㱳㱘㱶㱄㱨㱻㱷㱘㱱㱷㱿㱳㱘㱦㱬㱭㱰㱮㱭㱈㱯㱰㱷", 989084206), false, Browser.Cfg.DefaultTimeout);
                if (firstBatch.Length > 0)
                {
                    foreach (HtmlElement currentElement in firstBatch)
                    {
                        string outerHtml = await currentElement.GetOuterHtmlAsync();
                        // An element with empty outer HTML is left out of both lists together, so
                        // ListItemHtmls[k] always holds the HTML of collected[k].
                        if (!string.IsNullOrEmpty(outerHtml))
                        {
                            ListItemHtmls.Add(outerHtml);
                            collected.Add(currentElement);
                        }
                    }
                }
                HtmlElement[] secondBatch = await WebView2Helper.WaitElementsSafe(Driver, Module1.SERT("ꙫꙦꙹꙔꙦꙫ\uA632ꙣꙦ꙼ꙻꙦꙡꙨ꙼Ꙓ\uA62F\uA631\uA62FꙫꙦꙹꙔꙬꙣꙮ꙼꙼\uA632꘨ꙬꙠꙢꙿꙮꙡꙶ\uA62FꙨꙐ\uA63F꘨Ꙓ", 346072591), false, Browser.Cfg.DefaultTimeout);
                if (secondBatch.Length > 0)
                {
                    foreach (HtmlElement currentSecondElement in secondBatch)
                    {
                        string secondOuterHtml = await currentSecondElement.GetOuterHtmlAsync();
                        if (!string.IsNullOrEmpty(secondOuterHtml))
                        {
                            ListItemHtmls.Add(secondOuterHtml);
                            collected.Add(currentSecondElement);
                        }
                    }
                }
                stepIndex = 3;
                // With nothing found, the empty list is returned, which ends the paging loop in
                // Browser_OnDriverReady.
                if (collected.Count == 0)
                {
                    AddLog(BaseConfig<TranslationTexts>.Current.NoResultStop, Module1.SERT("斐斧斧斺斧", 911369685), true);
                    return collected;
                }
                stepIndex = 4;
                int strIndex = 0;
                foreach (HtmlElement targetElement in collected)
                {
                    stepIndex = 5;
                    // Once the limit is reached, scanning stops, but the returned list still holds
                    // every element found on the page.
                    if (Session.Targets.Count >= Session.TargetLimit)
                    {
                        break;
                    }
                    stepIndex = 6;
                    string elementText = "";
                    // strIndex moves through ListItemHtmls in step with the foreach over
                    // collected.
                    string htmlSource = ListItemHtmls[strIndex];
                    IHtmlDocument parsedDocument = Parser.ParseDocument(htmlSource);
                    strIndex++;
                    stepIndex = 7;
                    IHtmlCollection<IElement> tagElements = parsedDocument.GetElementsByTagName(Module1.SERT("桜", 299788349));
                    if (tagElements.Length > 0)
                    {
                        stepIndex = 8;
                        // The attribute of the first matched tag is appended to UrlUtama, so it is
                        // treated as a path relative to the site.
                        string targetUrl = UrlUtama + tagElements[0].GetAttribute(Module1.SERT("㱪㱺㱴", 881121404));
                        stepIndex = 9;
                        Element matchedElement = await targetElement.QuerySelectorAsync(Module1.SERT("㱒㱌㱎㱇㱏㱑㱎㱇㱚㱍㱜㱏㱌㱝㱎㱇㱏㱑㱎", 203576484));
                        if (matchedElement != null)
                        {
                            elementText = await WebView2Helper.GetText(matchedElement, "");
                        }
                        stepIndex = 10;
                        // An item with no text gets no target.
                        if (!string.IsNullOrEmpty(elementText))
                        {
                            ExtIdFilter idFilter = new ExtIdFilter();
                            idFilter.ExtId = StringHelper.GetBetween(targetUrl, Module1.SERT("", 1689141189), Module1.SERT("蹇", 1957793384));
                            // The filter compares each existing target's ExtId with the id cut
                            // from the URL, so an id already collected, even on an earlier page,
                            // is not added a second time.
                            if (Session.Targets.Where(idFilter.MatchesExtId).Count() == 0)
                            {
                                Session.Targets.Add(new LeadTarget(idFilter.ExtId, elementText, targetUrl, ToolCode, Session.SearchKeyword));
                            }
                        }
                    }
                }
                // LastUpdate moves only when the whole scan completes, which lets the timed
                // SaveSession(false) notice the change.
                Session.LastUpdate = DateTime.Now;
            }
            catch (Exception failure)
            {
                // The error is logged and not rethrown, so the caller receives whatever elements
                // were gathered before the failure.
                AddLog(string.Format(Module1.SERT("", 1087076468), stepIndex, failure.Message), Module1.SERT("顙顮顮顳顮", 970954780), true);
            }
            return collected;
        }
    }
}

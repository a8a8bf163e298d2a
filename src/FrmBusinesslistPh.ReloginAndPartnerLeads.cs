/*
 * Re-login and a separate collection of partner leads. BtnRelogin clears the browser cache after
 * confirmation and opens the URL the cache helper returns. LeadButton runs LeadSearch, which calls
 * the injected getSource2 script and reads the JSON it returns as leads. The new leads are saved
 * under the source id from the plugin setting "PHSID", and each lead is logged.
 */
using Microsoft.Web.WebView2.WinForms;
using Obsalin.Shared;
using Serenity.Services;
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using WebView2.DevTools.Dom;
namespace Obsalin
{
    public partial class FrmBusinesslistPh : FrmWithCallBack
    {
        #region 登录 
        private async void BtnRelogin_ClickAsync(object sender, EventArgs e)
        {
            // The dialog asks the user to confirm that re-login clears cached data.
            if (ShowAskDialog(PluginsRestApi.CurrentUserId, "重新登录将清理缓存数据，确认继续吗？", UIStyle.Orange, false))
            {
                string logoutUrl = await WebView2Helper.ClearCache(Browser.WebView);
                // With no URL returned, nothing is shown and no navigation happens.
                if (!string.IsNullOrEmpty(logoutUrl))
                {
                    UIMessageTip.ShowOk(BaseConfig<TranslationTexts>.Current.Successfully, -1, null, null, false);
                    //退出登录
                    await Browser.NavigateToAsync(logoutUrl);

                }
            }
        }
        #endregion 

        #region 采集（默认，国家）

        private async void LeadButton_Click(object sender, EventArgs e)
        {
            try
            {

                // Invoke runs LeadSearch on the UI thread.
                this.Invoke(new Action(async () =>
                {
                    LeadSearch();

                }));
            }
            catch (Exception ex)
            {

                this.AddLog($"LeadSearch[1]:{ex.Message}");
            }
        }

        /// <summary>
        /// 采集
        /// </summary>
        private async void LeadSearch()
        {
            int step = -1;
            try
            {
                await (Task)this.Invoke(new Func<Task>(async () =>
                {

                    // getSource2 comes from the script that SetupBrowser adds to every document.
                    var leadsJson = await WebView2Helper.EvalScriptFuncAsync("return getSource2()");
                    if (!string.IsNullOrEmpty(leadsJson))
                    {
                        List<Lead> lstInfo = JsonHelper.Deserialize<List<Lead>>(leadsJson);
                        //保存数据
                        var getPluginSetting = await PluginsRestApi.GetPluginsettingAsync("PHSID");
                        var msg = "";
                        // Without the "PHSID" setting nothing is saved, and the log asks the user
                        // to set the associated customer first.
                        if (getPluginSetting.IsSucceeded)
                        {
                            List<SaveRequest<Lead>> saveRequests = new List<SaveRequest<Lead>>();
                            foreach (var item in lstInfo)
                            {
                                // A lead whose Href contains "member-" is logged and navigated to
                                // instead of being saved.
                                if (item.Href.Contains("member-"))
                                {
                                    this.AddLog(JsonHelper.Serialize(item));
                                    await WebView2Helper.NavigateAsync(Browser.WebView, item.Href);
                                    continue;
                                }


                                item.SrcId = getPluginSetting.Value;

                                // A lead that already exists for the source id and company id is
                                // not resent; only a message about emails collected again is
                                // logged.
                                var getLead = await PluginsRestApi.GetLeadAsync(item.SrcId, item.CompanyId);
                                if (getLead.IsSucceeded && getLead.Value?.CompanyId != null)
                                {
                                    item.LeadSource = "合作伙伴Business List";
                                    item.TradeRegion = item.Country;

                                    msg = $"网站:{item.Website}有{item.Emails}个邮箱被重复采集";
                                }
                                else
                                {
                                    item.LeadSource = "合作伙伴Business List";
                                    // A new lead is queued as a create under the source id.
                                    saveRequests.Add(new SaveRequest<Lead>()
                                    {
                                        Entity = item,
                                        EntityId = item.SrcId,
                                        Method = "create",
                                    });
                                    msg = $"网站:{item.Website}有{item.Emails}个邮箱釆集成功";

                                }

                                AddLog(msg, "合作伙伴Business List 采集");


                            }
                            // New leads are saved in one batch, and a failed batch is logged as a
                            // batch save failure.
                            if (saveRequests.Any())
                            {
                                RsApi<List<Lead>> getResp = await PluginsRestApi.SaveLeadsAsync(saveRequests);
                                if (!getResp.IsSucceeded)
                                {
                                    AddLog("批量保存失败", "合作伙伴Business List 采集");
                                    return;
                                }
                            }

                        }

                        else
                        {
                            AddLog("请先设置关联customer", "合作伙伴Business List 采集");
                        }
                    }
                }));
            }
            catch (Exception ex)
            {

                this.AddLog($"LeadSearch[{step}]:{ex.Message}");
            }

        }
        #endregion
    }


}

/*
 * Drives the partner lead flow through the test harness: each test launches the plugin, opens a
 * category page and clicks LeadButton, then polls the store behind PluginsRestApi and the Log grid
 * until the expected result appears. Saving runs asynchronously, so every check is preceded by
 * WaitUntil. The tests cover saving and repeats, member leads that are opened rather than saved, a
 * broken store, a missing partner setting, and relogin.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Obsalin.Controls;
using Obsalin.Shared;
using Sunny.UI;
using Xunit;
using static Obsalin.Tests.Harness;

namespace Obsalin.Tests
{
    public class PartnerTests
    {
        /// <summary>
        /// Counts the log rows whose message contains the text, so a test can wait for an exact
        /// number of a message rather than for its mere presence.
        /// </summary>
        private static int Logged(FrmBusinesslistPh form, string text) => Get<GridView<Log>>(form, "Log").Datas.Count(l => l.Message.Contains(text));

        [Fact]
        public void TheFirstClickSavesThePagesCompaniesTheSecondLogsRepeats() => Run(() =>
        {
            var form = Launch().FrmPlugin;
            OpenCategory(form, "Restaurants");
            Click(form, "LeadButton");
            // The store is read again after the wait, so the assertions see the finished save.
            WaitUntil(() => PluginsRestApi.Read().Leads.Count == 2, "the saved leads");
            var saved = PluginsRestApi.Read().Leads;
            Assert.All(saved, l => Assert.Equal(("P1", "P1", "合作伙伴Business List"), (l.EntityId, l.Lead.SrcId, l.Lead.LeadSource)));
            // Each expected string is CompanyId:Emails:Website, in the order the companies appear
            // on the page.
            Assert.Equal(new[] { "1001:1:http://adobo.example", "1002:2:http://sinigang.example" },
                saved.Select(l => $"{l.Lead.CompanyId}:{l.Lead.Emails}:{l.Lead.Website}"));
            Assert.Equal(Url + "company/1001", saved[0].Lead.Href);
            // One success row for each of the two saved companies.
            Assert.Equal(2, Logged(form, "釆集成功"));

            // A second click on the same page saves nothing new: the store stays at 2 and one
            // repeat row is logged for each company.
            Click(form, "LeadButton");
            WaitUntil(() => Logged(form, "被重复采集") == 2, "the repeats");
            Assert.Equal(2, PluginsRestApi.Read().Leads.Count);
        });

        [Fact]
        public void AMemberLeadIsOpenedInsteadOfSaved() => Run(() =>
        {
            var form = Launch().FrmPlugin;
            var browser = OpenCategory(form, "Hotels");
            Click(form, "LeadButton");
            // In Hotels the member company is navigated to instead of saved, and only company 1006
            // reaches the store.
            WaitUntil(() => browser.WebView.Source.AbsolutePath == "/member-1005", "the member page");
            WaitUntil(() => PluginsRestApi.Read().Leads.Count == 1, "the saved lead");
            Assert.Equal("1006", PluginsRestApi.Read().Leads.Single().Lead.CompanyId);
        });

        [Fact]
        public void AFailingLeadApiIsLogged() => Run(() =>
        {
            var form = Launch().FrmPlugin;
            OpenCategory(form, "Restaurants");
            // Writing an unterminated JSON object makes the store unreadable, so the lead call
            // fails and its error is logged under the LeadSearch[-1]: prefix.
            File.WriteAllText(PluginsRestApi.StoreFile, "{");
            Click(form, "LeadButton");
            WaitUntil(() => Logged(form, "LeadSearch[-1]:") == 1, "the logged failure");
        });

        [Fact]
        public void WithoutThePartnerSettingTheLogAsksForIt() => Run(() =>
        {
            var form = Launch().FrmPlugin;
            OpenCategory(form, "Restaurants");
            Click(form, "LeadButton");
            WaitUntil(() => Logged(form, "请先设置关联customer") == 1, "the request for the setting");
            Assert.Empty(PluginsRestApi.Read().Leads);
        }, phsid: false);

        [Fact]
        public void ReloginClearsTheCookiesAndOpensThePageAgain() => Run(() =>
        {
            var form = Launch().FrmPlugin;
            var browser = Get<WebView2Browser>(form, "Browser");
            // Reads the page's visitor element by script and blocks on the result. The value
            // survives a plain reload and changes only once relogin has cleared the cookies.
            string Visitor() => browser.WebView.ExecuteScriptAsync("document.getElementById('visitor').textContent").Result;
            var before = Visitor();
            int visits = Asked("/");
            browser.NavigateToAsync(Url);
            WaitUntil(() => Asked("/") > visits, "the second visit");
            Assert.Equal(before, Visitor());

            string title = null;
            // Registered before the click so that the message box opened by relogin is caught, its
            // title kept and OK pressed.
            WhenShown<UIMessageForm>(d => { title = d.Text; d.BtnOK.PerformClick(); });
            Click(form, "BtnRelogin");
            WaitUntil(() => Visitor() != before, "the page opened again");
            Assert.Equal("user-7", title);
            // The success label may be in any open form, so all of them are searched.
            Assert.Contains(Application.OpenForms.Cast<Form>(), f => f.Controls.OfType<Label>().Any(l => l.Text == BaseConfig<TranslationTexts>.Current.Successfully));
            Assert.Equal("/", browser.WebView.Source.AbsolutePath);
        });
    }
}

using System.Linq;
using System.Windows.Forms;
using Obsalin.Controls;
using Obsalin.Shared;
using Sunny.UI;
using Xunit;
using static Obsalin.Tests.Harness;

namespace Obsalin.Tests
{
    public class CollectTests
    {
        [Fact]
        public void ChoosingACategoryOpensItsListPage() => Run(() =>
        {
            var form = Launch().FrmPlugin;
            OpenCategory(form, "Restaurants");
            Assert.Equal("Restaurants", form.Session.Category);
        });

        [Fact]
        public void StartWithNoListCheckedWarnsAndDoesNotRun() => Run(() =>
        {
            var form = Launch().FrmPlugin;
            string warning = null;
            // The warning dialog is modal and blocks Click until it closes. So the handler that
            // reads its single label and presses OK is set up beforehand, and a timer fires it
            // while the dialog is open.
            WhenShown<UIMessageForm>(d => { warning = d.Controls.OfType<Label>().Single().Text; d.BtnOK.PerformClick(); });
            Click(form, "BtnProses");
            WaitUntil(() => warning != null, "the warning");
            Assert.Equal(BaseConfig<TranslationTexts>.Current.SelectListBeforeStart, warning);
            Assert.False(form.Session.IsProcessing);
        });

        [Fact]
        public void ARunWithAListCheckedLogsAndReturnsToIdle() => Run(() =>
        {
            var form = Launch().FrmPlugin;
            Get<ComboBox>(form, "Category").SelectedItem = "Restaurants";
            Check(form, "L1");
            // The infinity sign in the limit box is expected to become a target limit of 999999.
            Get<ComboBox>(form, "LimitResults").Text = "∞";
            Click(form, "BtnProses");
            Assert.Equal(999999, form.Session.TargetLimit);
            Assert.Equal(new[] { "L1" }, form.Session.ListIds);
            var log = Get<GridView<Log>>(form, "Log").Datas;
            // The run is awaited through its log rather than through IsProcessing, with up to 30
            // seconds allowed; only then is the idle state checked.
            WaitUntil(() => log.Any(l => l.Message == BaseConfig<TranslationTexts>.Current.NoResultStop), "the run's log", 30);
            WaitUntil(() => !form.Session.IsProcessing, "idle");
            Assert.Equal(BaseConfig<TranslationTexts>.Current.Start, Get<Button>(form, "BtnProses").Text);
            Assert.True(Get<ComboBox>(form, "Category").Enabled);
        });

        [Fact]
        public void ContinueReadsTheTargetsNotYetInTheResultsAndSavesThemIntoTheCheckedList() => Run(() =>
        {
            // 1001 is already in the session's results and saved in L1 unchanged, 1002 is saved in
            // L1 under another name, and 1003 is not saved. This setup is behind the expected
            // count of one insert, one update and one ignore.
            var session = Unfinished(NoWait(), "1001", "1002", "1003");
            var saved = new Lead { CompanyId = "1001", Name = "Adobo House" };
            session.Results.Add(saved);
            var store = PluginsRestApi.Read();
            store.Leads.Add(new PluginsRestApi.SavedLead { EntityId = "L1", Lead = saved });
            store.Leads.Add(new PluginsRestApi.SavedLead { EntityId = "L1", Lead = new Lead { CompanyId = "1002", Name = "Old name" } });
            PluginsRestApi.Write(store);

            var form = Resume("4", session, yes: true).FrmPlugin;
            Click(form, "BtnContinue");
            WaitUntil(() => !form.Session.IsProcessing, "the end of the run");

            var results = Get<GridView<Lead>>(form, "Result").Datas;
            // The result already in the session keeps first place, and the leads read during the
            // run follow it in target order.
            Assert.Equal(new[] { "1001", "1002", "1003" }, results.Select(r => r.CompanyId));
            var lead = results[1];
            Assert.Equal(("Sinigang Place", "(02) 8555 0102", "4 Mabini Ave, Manila", "http://sinigang.example", 2),
                (lead.Name, lead.Phone, lead.Address, lead.Website, lead.Emails));
            Assert.Equal("info@sinigang.example, sales@sinigang.example", lead.Email);
            Assert.Equal(Url + "company/1002", lead.Href);
            Assert.Equal((1, 1, 1), (form.Session.JmlInsert, form.Session.JmlUpdate, form.Session.JmlIgnored));
            // Every target ends saved in L1 with the name shown in the results, so the old name
            // stored for 1002 is replaced.
            foreach (var id in new[] { "1001", "1002", "1003" })
                Assert.Equal(results.Single(r => r.CompanyId == id).Name, PluginsRestApi.GetLeadAsync("L1", id).Result.Value.Name);
            Assert.False(Get<Button>(form, "BtnContinue").Visible);
        });

        [Fact]
        public void ContinueOverABlockedTargetSavesNoLeadForItAndStopsTheLoadingLabel() => Run(() =>
        {
            var cfg = NoWait();
            // The pattern matches only the detail page of 1003, so the run must go on to 1002
            // after it and still leave the loading label and its timer off.
            cfg.FilterUrls = "*/company/1003*";
            var form = Resume("8", Unfinished(cfg, "1001", "1003", "1002"), yes: true).FrmPlugin;
            Click(form, "BtnContinue");
            WaitUntil(() => !form.Session.IsProcessing, "the end of the run");
            Assert.Equal(new[] { "1001:Adobo House", "1002:Sinigang Place" }, form.Session.Results.Select(r => r.CompanyId + ":" + r.Name));
            Assert.Null(PluginsRestApi.GetLeadAsync("L1", "1003").Result.Value);
            Assert.False(Get<Control>(form, "Waiting").Visible);
            Assert.False(Get<Timer>(form, "TimerWaiting").Enabled);
        });

        [Fact]
        public void PhoneSettingsFormatAndFilterTheLeads() => Run(() =>
        {
            var cfg = NoWait();
            cfg.IsSaveOnlyHasPhone = true;
            cfg.PhoneFormat = "Local <0>";
            // With two initials (one a line) and only leads with a phone saved, 1003 and 1004 are
            // expected to be dropped, and the kept phones are expected in the local form asserted
            // below.
            cfg.FilterPhoneInitial = "917\n2";
            var form = Resume("5", Unfinished(cfg, "1001", "1002", "1003", "1004"), yes: true).FrmPlugin;
            Click(form, "BtnContinue");
            WaitUntil(() => !form.Session.IsProcessing, "the end of the run");
            Assert.Equal(new[] { "1001:09175550101", "1002:0285550102" }, form.Session.Results.Select(r => r.CompanyId + ":" + r.Phone));
        });

        [Fact]
        public void TheSaveTimerSavesWhileARunGoesAndStopEndsItBeforeTheNextTarget() => Run(() =>
        {
            var cfg = NoWait();
            // A two-second wait between detail pages keeps the run busy between targets. This
            // gives the save timer, shortened to 50 ms below, time to store the first lead while
            // the run still goes.
            cfg.IntervalDetailMin = cfg.IntervalDetailMax = 2;
            var form = Resume("6", Unfinished(cfg, "1001", "1002", "1003"), yes: true).FrmPlugin;
            Get<Timer>(form, "timerSaveToDb").Interval = 50;
            Click(form, "BtnContinue");
            WaitUntil(() => PluginsRestApi.Read().Leads.Count == 1, "the save timer");
            Assert.True(form.Session.IsProcessing);
            Assert.Single(form.Session.Results);
            Assert.Equal(BaseConfig<TranslationTexts>.Current.Stop, Get<Button>(form, "BtnProses").Text);
            Click(form, "BtnProses");
            Assert.False(form.Session.IsProcessing);
            Assert.Equal(BaseConfig<TranslationTexts>.Current.Start, Get<Button>(form, "BtnProses").Text);
            // Waiting three seconds, longer than the two-second interval, shows that no further
            // target is read after Stop.
            var until = System.DateTime.Now.AddSeconds(3);
            WaitUntil(() => System.DateTime.Now > until, "the interval");
            Assert.Single(form.Session.Results);
        });
    }
}

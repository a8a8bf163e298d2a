/*
 * Tests how the plugin starts: where the form is hosted, its name and log, the list tree, the menu
 * badge count and disposal on close. They also test the resume prompt for an unfinished session,
 * answered yes or no, and the list refresh. Launch and Resume from the harness build the plugin; a
 * FrmMenu is passed in when badges are checked.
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
    public class StartTests
    {
        [Fact]
        public void StartShowsTheFormInTheWindowTheReadyLogAndTheStoresLists() => Run(() =>
        {
            var menu = new FrmMenu();
            var plugin = Launch(menu);
            var form = plugin.FrmPlugin;
            // The plugin form is hosted inside the plugin window rather than standing alone.
            Assert.Same(plugin.PluginForm(), form.Parent);
            Assert.Equal("acc" + SContents.插件 + "1", plugin.Name());
            Assert.Contains(Get<GridView<Log>>(form, "Log").Datas, l => l.Message == BaseConfig<TranslationTexts>.Current.ReadyToStart);
            var nodes = Get<UIComboTreeView>(form, "SaveToList").Nodes.Cast<TreeNode>();
            // Each tree node is named after the list id and shows the list's name.
            Assert.Equal(new[] { "L1:Manila", "L2:Cebu" }, nodes.Select(n => n.Name + ":" + n.Text));
            Assert.True(Get<Button>(form, "BtnProses").Enabled);

            // Resetting the count sets the badge for plugin 1 to "0".
            plugin.ResetCount();
            Assert.Equal("0", menu.Badges["1"]);
            plugin.PluginForm().Close();
            // Closing the window also disposes the hosted form.
            Assert.True(form.IsDisposed);
        });

        [Fact]
        public void UnfinishedSessionAnsweredYesShowsTheSavedRunAndKeepsSavingIt() => Run(() =>
        {
            var session = Unfinished(NoWait(), "1001");
            // One stored result, so resuming with yes should show a badge count of 1.
            session.Results.Add(new Lead { CompanyId = "1001", Name = "Adobo House" });
            var menu = new FrmMenu();
            var form = Resume("2", session, yes: true, menu).FrmPlugin;
            Assert.Equal("saved log", Get<GridView<Log>>(form, "Log").Datas.Single().Message);
            Assert.Equal("Adobo House", Get<GridView<Lead>>(form, "Result").Datas.Single().Name);
            Assert.Equal("1", menu.Badges["2"]);

            var timer = Get<Timer>(form, "timerSaveSetting");
            Assert.True(timer.Enabled);
            // The timer is shortened, and Category and LastUpdate are changed, so that its next
            // tick writes a session file containing Hotels.
            timer.Interval = 50;
            form.Session.Category = "Hotels";
            form.Session.LastUpdate = System.DateTime.Now;
            WaitUntil(() => File.ReadAllText(SessionFile("2")).Contains("Hotels"), "the timer's save");
        });

        [Fact]
        public void UnfinishedSessionAnsweredNoStartsAfresh() => Run(() =>
        {
            // Answering no discards the unfinished run: no processing, no targets, no restored
            // log, Continue hidden, and a session file rewritten as not processing.
            var form = Resume("3", Unfinished(NoWait(), "1001"), yes: false).FrmPlugin;
            Assert.False(form.Session.IsProcessing);
            Assert.Empty(form.Session.Targets);
            Assert.DoesNotContain(Get<GridView<Log>>(form, "Log").Datas, l => l.Message == "saved log");
            Assert.False(Get<Button>(form, "BtnContinue").Visible);
            Assert.False(JsonHelper.Deserialize<AppSession>(File.ReadAllText(SessionFile("3"))).IsProcessing);
        });

        [Fact]
        public void RefreshListReloadsTheStoreAndKeepsTheChecks() => Run(() =>
        {
            var form = Launch().FrmPlugin;
            // L2 is checked before the refresh, and L3 is written directly to the store, so the
            // refresh must reload three lists while keeping the L2 check.
            Check(form, "L2");
            var store = PluginsRestApi.Read();
            store.Lists.Add(new LeadList { Id = "L3", Name = "Davao" });
            PluginsRestApi.Write(store);
            Click(form, "BtnRefreshList");
            var nodes = Get<UIComboTreeView>(form, "SaveToList").Nodes.Cast<TreeNode>();
            WaitUntil(() => nodes.Count() == 3, "the refreshed lists");
            Assert.Equal(new[] { "L2" }, nodes.Where(n => n.Checked).Select(n => n.Name));
        });
    }
}

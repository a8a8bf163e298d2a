/*
 * Tests the settings dialog opened from the plugin form's settings link. Values are entered in the
 * dialog, confirmed with OK, and then checked on the session's Cfg, after a relaunch with the same
 * id, in the rebuilt browser and in the debug file. The dialog's handler must be registered before
 * the link fires, because the dialog is shown during the click.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Obsalin.Controls;
using Xunit;
using static Obsalin.Tests.Harness;

namespace Obsalin.Tests
{
    public class SettingTests
    {
        /// <summary>Clicks the settings link and does the action in the dialog, which then closes with OK.</summary>
        private static void Settings(FrmBusinesslistPh form, System.Action<FrmBusinesslistPhSetting> action)
        {
            // The handler runs the caller's action and then presses OK. It is registered first
            // because the dialog appears while OnLinkClicked is still running.
            WhenShown<FrmBusinesslistPhSetting>(d => { action(d); Click(d, "btnOK"); });
            var link = Get<LinkLabel>(form, "LinkLabelSetting");
            // Invokes the protected OnLinkClicked with the first link, which takes the same path
            // as a user's click and raises LinkClicked.
            typeof(LinkLabel).GetMethod("OnLinkClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
        }

        private static string Field(Form dialog, string name) => Get<Control>(dialog, name).Text;

        private static void Set(Form dialog, string name, string text) => Get<Control>(dialog, name).Text = text;

        [Fact]
        public void OkStoresTheFieldsThatSurviveARestartAndResetShowsTheDefaults() => Run(() =>
        {
            // A fixed id lets the later Launch calls with id 7 load the settings stored by this
            // run.
            var plugin = Launch(id: "7");
            string info = null;
            Settings(plugin.FrmPlugin, d =>
            {
                Assert.Equal("5", Field(d, "IntervalDetailMax"));
                // The dialog is in App.TranslateForms only while it is open. After OK it has left
                // the list, as checked below.
                Assert.Contains(d, App.TranslateForms);
                Set(d, "IntervalListMin", "7");
                // An emptied IntervalDetailMax comes back as 10 after the restart.
                Set(d, "IntervalDetailMax", "");
                Get<ComboBox>(d, "PhoneFormat").SelectedItem = "International <+63>";
                // Two prefixes on separate lines. The info text is built as "+63" plus each prefix
                // plus "</a><br>", so 917 gives +63917</a><br> and 2 gives +632</a><br>, followed
                // by the PhoneInitial text.
                Set(d, "FilterPhoneInitial", "917" + System.Environment.NewLine + "2");
                info = Field(d, "FilterPhoneInitialInfo");
            });
            Assert.Equal("+63917</a><br>+632</a><br>" + Sunny.UI.BaseConfig<TranslationTexts>.Current.PhoneInitial, info);
            Assert.Empty(App.TranslateForms);
            // Closing the plugin window ends this instance, so the next Launch has to read the
            // values back from storage.
            plugin.PluginForm().Close();

            var cfg = Launch(id: "7").FrmPlugin.Session.Cfg;
            Assert.Equal((7, 10, "International <+63>"), (cfg.IntervalListMin, cfg.IntervalDetailMax, cfg.PhoneFormat));
            Assert.Equal("917" + System.Environment.NewLine + "2", cfg.FilterPhoneInitial);
            Settings(Launch(id: "7").FrmPlugin, d =>
            {
                Assert.Equal("7", Field(d, "IntervalListMin"));
                // Reset puts the fields back to 1, 5 and empty while the dialog is still open.
                Click(d, "BtnReset");
                Assert.Equal(("1", "5", ""), (Field(d, "IntervalListMin"), Field(d, "IntervalDetailMax"), Field(d, "FilterPhoneInitial")));
            });
        });

        [Fact]
        public void ChangedFilterUrlsRebuildTheBrowserWhichThenBlocksMatchingPages() => Run(() =>
        {
            var form = Launch().FrmPlugin;
            var old = Get<WebView2Browser>(form, "Browser");
            Settings(form, d => Set(d, "FilterUrls", "*/company/1001*,"));
            Assert.Equal("*/company/1001*", form.Session.Cfg.FilterUrls);
            WebView2Browser browser = null;
            // The Browser control is replaced, so the lookup is repeated until a new instance
            // exists and has navigated, and the old one is disposed.
            WaitUntil(() => (browser = Get<WebView2Browser>(form, "Browser")) != old && browser.WebView.Source != null, "the new browser");
            Assert.True(old.IsDisposed);

            int asked = Asked("/company/1001");
            var blocked = browser.NavigateAndWaitAsync(Url + "company/1001", 5000);
            WaitUntil(() => blocked.IsCompleted, "the blocked page");
            Assert.Equal("/company/1001", browser.WebView.Source.AbsolutePath);
            // On a blocked page the Source still changes, but the document is empty (the script
            // result is the JSON string "") and the server's count for that path does not rise.
            Assert.Equal("\"\"", browser.WebView.ExecuteScriptAsync("document.documentElement.textContent").Result);
            Assert.Equal(asked, Asked("/company/1001"));
            var open = browser.NavigateAndWaitAsync(Url + "company/1002", 5000);
            WaitUntil(() => open.IsCompleted, "the open page");
            Assert.Equal("/company/1002", browser.WebView.Source.AbsolutePath);
        });

        [Fact]
        public void AnIntervalThatIsNoNumberIsShownAndTheDialogStaysOpenUntilItIsMended() => Run(() =>
        {
            // Deleting the debug file first means the later read sees only this run's entries.
            File.Delete(App.DebugFile);
            var form = Launch().FrmPlugin;
            string warning = null;
            var open = false;
            WhenShown<Sunny.UI.UIMessageForm>(m => { warning = m.Controls.OfType<Label>().Single().Text; m.BtnOK.PerformClick(); });
            // A non-numeric interval raises the warning box and the dialog stays visible after its
            // OK. The value is then set to 3, and the final OK from Settings closes the dialog.
            Settings(form, d => { Set(d, "IntervalNextPageMin", "soon"); Click(d, "btnOK"); open = d.Visible; Set(d, "IntervalNextPageMin", "3"); });
            Assert.True(open);
            Assert.NotNull(warning);
            // The debug file records the warning text after "Point = 3, Error: ".
            Assert.Contains($"Point = 3, Error: {warning}", File.ReadAllText(App.DebugFile));
            Assert.Equal(3, form.Session.Cfg.IntervalNextPageMin);
        });
    }
}

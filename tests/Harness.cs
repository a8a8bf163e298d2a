using System;
using System.Collections.Concurrent;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Obsalin.Models.Facebook;
using Obsalin.Shared;
using Obsalin.Site;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Obsalin.Tests
{
    /// <summary>Starts the plug-in as the host stand-in does, on a UI thread of its own, against the site stand-in.</summary>
    public static class Harness
    {
        public static readonly string Url = ConfigurationManager.AppSettings["UrlUtama"];
        public static readonly SiteServer Site =
            new SiteServer(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "site-data.json"))).Start(Url);

        /// <summary>Runs the test body on a fresh UI thread, with an empty session folder and the given store.</summary>
        public static void Run(Action body, bool phsid = true)
        {
            Directory.CreateDirectory(Sessions);
            foreach (var file in Directory.GetFiles(Sessions)) File.Delete(file);
            var store = new PluginsRestApi.Store { UserId = "user-7" };
            store.Lists.Add(new LeadList { Id = "L1", Name = "Manila" });
            store.Lists.Add(new LeadList { Id = "L2", Name = "Cebu" });
            if (phsid) store.Settings["PHSID"] = "P1";
            PluginsRestApi.Write(store);
            Exception failure = null;
            var done = new ManualResetEventSlim();
            Work.Add(() =>
            {
                InDialog = null;
                try { body(); } catch (Exception ex) { failure = ex; }
                failure = InDialog ?? failure;
                foreach (var form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
                done.Set();
            });
            done.Wait();
            if (failure != null) throw new Exception(failure.Message, failure);
        }

        /// <summary>One UI thread for all tests: WinForms on Mono keeps its posting window on the first UI thread.</summary>
        private static readonly BlockingCollection<Action> Work = StartUiThread();

        private static BlockingCollection<Action> StartUiThread()
        {
            var work = new BlockingCollection<Action>();
            var thread = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                foreach (var action in work.GetConsumingEnumerable()) action();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return work;
        }

        /// <summary>How many times the site stand-in was asked for the path.</summary>
        public static int Asked(string path)
        {
            lock (Site.Requests) return Site.Requests.Count(r => r == path);
        }

        public static string Sessions => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sessions");

        /// <summary>The host's start; waits until the first page has loaded and the form is idle.</summary>
        public static AppPlugin Launch(FrmMenu menu = null, string id = "1", bool idle = true)
        {
            var plugin = Program.Launch(new Account { Code = "acc", Id = id }, menu ?? new FrmMenu());
            if (idle) WaitUntil(() => !Get<Control>(plugin.FrmPlugin, "Waiting").Visible, "the first page");
            return plugin;
        }

        public static void WaitUntil(Func<bool> done, string what, int seconds = 20)
        {
            var until = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                if (DateTime.Now > until) throw new TimeoutException("waited for " + what);
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private static Exception InDialog;

        /// <summary>Does the action on the first form of type T that shows from now on (a modal dialog too).</summary>
        public static void WhenShown<T>(Action<T> action) where T : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                timer.Dispose();
                try { action(form); }
                catch (Exception ex) { InDialog = ex; form.Close(); }
            };
            timer.Start();
        }

        public static T Get<T>(object owner, string name)
        {
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (field != null) return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(name);
        }

        /// <summary>Chooses the category and waits until the browser shows its list page.</summary>
        public static Obsalin.Controls.WebView2Browser OpenCategory(FrmBusinesslistPh form, string category)
        {
            Get<ComboBox>(form, "Category").SelectedItem = category;
            var browser = Get<Obsalin.Controls.WebView2Browser>(form, "Browser");
            WaitUntil(() => browser.WebView.Source?.AbsolutePath.EndsWith(category.ToLower()) == true, "the list page");
            return browser;
        }

        public static void Click(object owner, string button) => Get<Button>(owner, button).PerformClick();

        public static void Check(FrmBusinesslistPh form, string listId) =>
            TreeviewHelper.Descendants(Get<Sunny.UI.UIComboTreeView>(form, "SaveToList").Nodes).First(n => n.Name == listId).Checked = true;

        /// <summary>A session saved while a run went, holding targets for the given company ids and a list to save into.</summary>
        public static AppSession Unfinished(AppSettings cfg, params string[] companyIds)
        {
            var session = new AppSession("acc", "Businesslist.ph", cfg) { IsProcessing = true };
            foreach (var c in companyIds) session.Targets.Add(new LeadTarget(c, c, Url + "company/" + c, "BusinesslistPh", ""));
            session.ListIds.Add("L1");
            session.Logs.Add(new Log { Message = "saved log" });
            return session;
        }

        public static string SessionFile(string id) => Path.Combine(Sessions, $"BusinesslistPh_{id}.json");

        public static void Save(string id, AppSession session) => File.WriteAllText(SessionFile(id), JsonHelper.Serialize(session));

        /// <summary>Launches over a saved unfinished session and answers the question with Yes or No.</summary>
        public static AppPlugin Resume(string id, AppSession session, bool yes, FrmMenu menu = null)
        {
            Save(id, session);
            WhenShown<Sunny.UI.UIMessageForm>(d => (yes ? d.BtnOK : d.BtnCancel).PerformClick());
            var plugin = Launch(menu, id, idle: !yes);
            if (yes) WaitUntil(() => Get<Button>(plugin.FrmPlugin, "BtnContinue").Visible, "the question");
            return plugin;
        }

        public static AppSettings NoWait() => new AppSettings { IntervalDetailMin = 0, IntervalDetailMax = 0, IntervalNextPageMin = 0, IntervalNextPageMax = 0 };
    }
}

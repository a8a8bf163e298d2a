/*
 * Holds the form's state and the run itself. The constructor loads the account's session file or
 * creates a new session. BtnProses_Click sets up a run and starts the driver, and
 * Browser_OnDriverReady pages through list pages with GetListElements until none are found, the
 * run stops or the target limit is reached. GetDetail then reads each target with ReadCompany,
 * filters it by phone and passes it to SaveToDb. Session is shared by every step and is written to
 * disk by a timer whenever LastUpdate has moved.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using AngleSharp.Html.Parser;
using Microsoft.Web.WebView2.Core;
using Obsalin.Controls;
using Obsalin.Models.Facebook;
using Obsalin.Shared;
using Serenity.Services;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    public partial class FrmBusinesslistPh : FrmWithCallBack
    {
        public readonly string ToolCode = "BusinesslistPh";
        public readonly string ToolName = "Businesslist.ph";
        /// <summary>The site's address, from the host's setting UrlUtama.</summary>
        public readonly string UrlUtama = ConfigurationManager.AppSettings["UrlUtama"];
        public AppSession Session;
        public bool IsLastSessionNotCompleted;

        private WebView2Browser Browser;
        private WebView2DevToolsContext Driver;
        private readonly HtmlParser Parser = new HtmlParser();
        private readonly List<string> ListItemHtmls = new List<string>();
        /// <summary>
        /// Holds results already passed to SaveToDb, so that a later call sends only the new ones.
        /// </summary>
        private readonly HashSet<Lead> SavedResults = new HashSet<Lead>();
        /// <summary>
        /// The Session.LastUpdate value at the last write, which SaveSession(false) compares
        /// against to skip unchanged sessions.
        /// </summary>
        private DateTime LastSaved;
        private static readonly Random Random = new Random();
        /// <summary>
        /// Each line of Categories.txt is split on '|', and lines without exactly two parts are
        /// dropped; the second part becomes the key shown in Category and the first part becomes
        /// the id, so "12|Restaurants" maps "Restaurants" to "12". A repeated name makes
        /// ToDictionary throw while the type is being initialized.
        /// </summary>
        private static readonly Dictionary<string, string> Categories = ReadResource("Categories.txt")
            .Split('\n').Select(l => l.Trim().Split('|')).Where(p => p.Length == 2).ToDictionary(p => p[1], p => p[0]);

        /// <summary>
        /// One file per tool and account, in a Sessions folder under the application directory.
        /// </summary>
        private string SessionFile => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sessions", $"{ToolCode}_{Account.Id}.json");

        public FrmBusinesslistPh(Account account, dynamic frmMenu)
        {
            InitializeComponent();
            Account = account;
            FrmMenu = frmMenu;
            Session = File.Exists(SessionFile)
                ? JsonHelper.Deserialize<AppSession>(File.ReadAllText(SessionFile))
                : new AppSession(account.Code, ToolName, new AppSettings());
            // A session saved while processing means an unfinished run, which Browser_OnLoad then
            // asks about.
            IsLastSessionNotCompleted = Session.IsProcessing;
            // Only a fresh or finished session takes the grids' lists; an unfinished one keeps its
            // own lists until Browser_OnLoad decides.
            if (!IsLastSessionNotCompleted) Session.SetData(Result.Datas, Log.Datas);
            Category.Items.AddRange(Categories.Keys.ToArray());
        }

        public void Start()
        {
            OpenPage();
        }

        public void ResetCount()
        {
            FrmMenu.DisplayBadgeCount(Account, "0");
        }

        /// <summary>Writes the session to the account's file; unless forced, only when it changed since.</summary>
        public void SaveSession(bool force = true)
        {
            if (!force && Session.LastUpdate == LastSaved) return;
            // The folder has to exist before the first write.
            Directory.CreateDirectory(Path.GetDirectoryName(SessionFile));
            File.WriteAllText(SessionFile, JsonHelper.Serialize(Session));
            LastSaved = Session.LastUpdate;
        }

        public void AddLog(string message, string title = "", bool isError = false)
        {
            Log.Datas.Add(new Log { Title = title, Message = message, IsError = isError });
            // AdaPerubahan tells the grid that its data changed.
            Log.AdaPerubahan = true;
        }

        private static string ReadResource(string name)
        {
            using var reader = new StreamReader(typeof(FrmBusinesslistPh).Assembly.GetManifestResourceStream(name));
            return reader.ReadToEnd();
        }

        private string GetCategoryId(string category)
        {
            // An unknown category gives an empty id.
            return Categories.TryGetValue(category, out var id) ? id : "";
        }

        /// <summary>Fills SaveToList with the host's lead lists; a refresh keeps the nodes checked now.</summary>
        private async Task SetDataList(bool isRefresh = false)
        {
            // On a refresh, the checks the user has made now survive; on the first fill, the lists
            // saved in the session are checked.
            var checkedIds = isRefresh
                ? TreeviewHelper.Descendants(SaveToList.Nodes).Where(n => n.Checked).Select(n => n.Name).ToList()
                : Session.ListIds;
            var lists = await PluginsRestApi.GetLeadListsAsync();
            SaveToList.Nodes.Clear();
            foreach (var list in lists.Value)
                SaveToList.Nodes.Add(list.Id, list.Name).Checked = checkedIds.Contains(list.Id);
        }

        private void SetupBrowser()
        {
            Browser = new WebView2Browser(UrlUtama) { Dock = DockStyle.Fill };
            PanelBrowser.Controls.Add(Browser);
            Browser.OnLoad += Browser_OnLoad;
            Browser.OnDriverReady += Browser_OnDriverReady;
            Browser.WebView.NavigationCompleted += Browser_PageLoaded;
            // The script is registered when the WebView initializes, so getSource2 is present in
            // every document LeadSearch calls it from.
            Browser.WebView.CoreWebView2InitializationCompleted += (s, e) =>
                ((Microsoft.Web.WebView2.WinForms.WebView2)s).CoreWebView2.AddScriptToExecuteOnDocumentCreatedAsync(ReadResource("getSource2.js"));
            ApplyFilterUrls();
        }

        private void FrmBusinesslistPh_Load(object sender, EventArgs e)
        {
            SetupBrowser();
        }

        private void Browser_PageLoaded(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            StopWaitingIndicator();
            // During a run, page loads belong to the run, so the form is not put back to idle.
            if (Session.IsProcessing) return;
            ApplyIdleState();
        }

        /// <summary>A run goes through the list pages from the one open now, then reads each company.</summary>
        private async void Browser_OnDriverReady(object sender, EventArgs e)
        {
            Driver = Browser.Driver;
            // The driver is stored first; nothing else happens when no run is active or a continue
            // is still pending.
            if (!Session.IsProcessing || BtnContinue.Visible) return;
            BtnProses.Enabled = true;
            var found = await GetListElements();
            // Paging stops when a page yields no items, the run is stopped or the target limit is
            // reached.
            while (found.Count > 0 && Session.IsProcessing && Session.Targets.Count < Session.TargetLimit)
            {
                Session.Page++;
                await Task.Delay(Seconds(Session.Cfg.IntervalNextPageMin, Session.Cfg.IntervalNextPageMax));
                if (!Session.IsProcessing) return;
                // The next page is the current URL without its query plus "?page=N", waiting up to
                // 30000 ms; after page 2 this loads "...?page=3".
                await Browser.NavigateAndWaitAsync(Browser.WebView.Source.GetLeftPart(UriPartial.Path) + "?page=" + Session.Page, 30000);
                found = await GetListElements();
            }
            // Details are read only when the run was not stopped during paging.
            if (Session.IsProcessing) GetDetail();
        }

        private static int Seconds(int min, int max)
        {
            // Random.Next excludes its upper bound, hence the +1; a max below min falls back to
            // min. With min 2 and max 5 the delay is 2000 to 5000 ms, and with min 3 and max 1 it
            // is 3000 ms.
            return Random.Next(min, Math.Max(min, max) + 1) * 1000;
        }

        /// <summary>Reads each target that is not yet in the results, then returns to idle.</summary>
        private async void GetDetail()
        {
            int step = 0;
            try
            {
                // Targets whose ExtId is already among the results are skipped, so a continued run
                // does not read them again.
                var todo = Session.Targets.Where(t => !Session.Results.Any(r => r.CompanyId == t.ExtId)).ToList();
                Progres.Value = 0;
                // Maximum is at least 1, so an empty run does not set it to 0.
                Progres.Maximum = Math.Max(1, todo.Count);
                foreach (var target in todo)
                {
                    if (!Session.IsProcessing) break;
                    step = 1;
                    await Browser.NavigateAndWaitAsync(target.Url, 30000);
                    step = 2;
                    var lead = await ReadCompany(target);
                    // ReadCompany returns null when no #company element appears.
                    if (lead != null && IsPhoneKept(lead))
                    {
                        Session.Results.Add(lead);
                        Result.AdaPerubahan = true;
                        FrmMenu.DisplayBadgeCount(Account, Result.Datas.Count.ToString());
                    }
                    AdvanceProgress();
                    Session.LastUpdate = DateTime.Now;
                    // The wait follows every target, including the last one.
                    await Task.Delay(Seconds(Session.Cfg.IntervalDetailMin, Session.Cfg.IntervalDetailMax));
                }
                step = 3;
                // Reached both when the loop finishes and when the run is stopped.
                await SaveToDb();
            }
            catch (Exception ex)
            {
                AddLog($"[{step}] {ex.Message}", ToolName, true);
            }
            // The form returns to idle both after success and after a logged error.
            ApplyIdleState();
        }

        private async Task<Lead> ReadCompany(LeadTarget target)
        {
            // Everything except the emails is read inside the first #company element.
            var page = await WebView2Helper.WaitElementsSafe(Driver, "#company", true, Browser.Cfg.DefaultTimeout);
            if (page.Length == 0) return null;
            async Task<string> Text(string selector)
            {
                var element = await page[0].QuerySelectorAsync(selector);
                return element == null ? "" : await WebView2Helper.GetText(element, "");
            }
            var emails = new List<string>();
            // A timeout of 0 collects whatever email elements are present, possibly none.
            foreach (var email in await WebView2Helper.WaitElementsSafe(Driver, "#company .email", false, 0))
                emails.Add(await WebView2Helper.GetText(email, ""));
            return new Lead
            {
                CompanyId = target.ExtId,
                Name = await Text("#company_name"),
                Href = target.Url,
                Phone = FormatPhone(await Text(".phone")),
                Address = await Text(".address"),
                Website = await Text(".website"),
                Email = string.Join(", ", emails),
                Emails = emails.Count,
                Country = await Text(".country"),
            };
        }

        /// <summary>What PhoneFormat writes before the national number: the part between its &lt; and &gt;.</summary>
        private string PhonePrefix => Session.Cfg.PhoneFormat.GetBetween("<", ">");

        /// <summary>
        /// Non-digits are removed; with an empty prefix or no digits the phone is returned
        /// unchanged. With prefix "+63", "(02) 8123 4567" gives digits "0281234567" and then
        /// "+63281234567" after the leading zero is trimmed, and "+63 2 8123 4567" gives
        /// "63281234567", loses the leading 63 and also becomes "+63281234567".
        /// </summary>
        private string FormatPhone(string phone)
        {
            string prefix = PhonePrefix;
            string digits = new string(phone.Where(char.IsDigit).ToArray());
            if (prefix == "" || digits == "") return phone;
            return prefix + (digits.StartsWith("63") ? digits.Substring(2) : digits.TrimStart('0'));
        }

        /// <summary>IsSaveOnlyHasPhone drops a lead without phone; FilterPhoneInitial keeps the phones that start with an initial.</summary>
        private bool IsPhoneKept(Lead lead)
        {
            if (Session.Cfg.IsSaveOnlyHasPhone && lead.Phone == "") return false;
            string prefix = PhonePrefix;
            // One initial per line, trimmed, with blank lines ignored; an empty list keeps every
            // phone. With prefix "+63" and initial "9", only formatted phones starting with "+639"
            // pass, and an empty phone never passes.
            var initials = Session.Cfg.FilterPhoneInitial.Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries)
                .Select(p => p.Trim()).Where(p => p != "").ToList();
            return initials.Count == 0 || initials.Any(p => lead.Phone.StartsWith(prefix + p));
        }

        /// <summary>Saves the results not saved yet into each checked list, counting inserts, updates and leads already there.</summary>
        private async Task SaveToDb()
        {
            // Results are marked as saved before the requests are sent, so the next timer tick
            // does not pick them up again.
            var news = Session.Results.Where(r => !SavedResults.Contains(r)).ToList();
            SavedResults.UnionWith(news);
            var requests = new List<SaveRequest<Lead>>();
            foreach (var listId in Session.ListIds)
                foreach (var lead in news)
                {
                    // One lookup per list and lead: an identical serialized lead counts as
                    // ignored, a missing one becomes a create, and any other becomes an update.
                    var saved = (await PluginsRestApi.GetLeadAsync(listId, lead.CompanyId)).Value;
                    if (saved != null && JsonHelper.Serialize(saved) == JsonHelper.Serialize(lead))
                    {
                        Session.JmlIgnored++;
                        continue;
                    }
                    if (saved == null) Session.JmlInsert++;
                    else Session.JmlUpdate++;
                    requests.Add(new SaveRequest<Lead> { Entity = lead, EntityId = listId, Method = saved == null ? "create" : "update" });
                }
            // All requests go out in one batch call.
            if (requests.Count > 0) await PluginsRestApi.SaveLeadsAsync(requests);
        }

        private async void timerSaveToDb_Tick(object sender, EventArgs e)
        {
            await SaveToDb();
        }

        private void timerSaveSetting_Tick(object sender, EventArgs e)
        {
            SaveSession(false);
        }

        private void TimerWaiting_Tick(object sender, EventArgs e)
        {
            // The label cycles "Loading", "Loading.", "Loading..", "Loading..." and back, because
            // TrimEnd removes every trailing dot.
            Waiting.Text = Waiting.Text.EndsWith("...") ? Waiting.Text.TrimEnd('.') : Waiting.Text + ".";
        }

        private void BtnContinue_Click(object sender, EventArgs e)
        {
            RestoreProcessingState();
        }

        private void BtnRefreshList_Click(object sender, EventArgs e)
        {
            RefreshDataList();
        }
    }
}

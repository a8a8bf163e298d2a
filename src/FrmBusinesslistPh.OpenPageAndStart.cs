/*
 * Opens the browser page and starts a run. OpenPage fills the list picker and waits for
 * SetupBrowser, run by the form's Load event, to create Browser, then initializes the browser.
 * BtnProses_Click either stops a running session or copies the form's choices into Session, then
 * resets counters and grids. It marks the session as processing, saves it and starts the driver,
 * whose ready event begins paging in Browser_OnDriverReady.
 */
using Sunny.UI;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Obsalin
{
    public partial class FrmBusinesslistPh : FrmWithCallBack
    {
        private async void OpenPage()
        {
            // i records the step reached, for the error log.
            int i = 0;
            try
            {
                i = 1;

                await SetDataList();

                i = 2;

                int maxWait = 10000;
                int waited = 0;

                // Up to 100 checks 100 ms apart, about 10 seconds; if Browser is still null, the
                // InitBrowser call throws and the error is logged with step 3.
                while (waited < maxWait / 100)
                {
                    if (Browser is not null)
                        break;

                    await Task.Delay(100);

                    waited++;
                }

                i = 3;

                await Browser.InitBrowser();

            }
            catch (Exception ex)
            {
                AddLog($"[{i}] {ex.Message}", LRS("gagal", "failed"), true);
            }
        }

        private async void BtnProses_Click(object? sender, EventArgs e)
        {
            int i = 0;

            try
            {
                i = 1;

                // The same button stops a run: while processing, it returns the form to idle.
                if (Session.IsProcessing)
                {
                    ApplyIdleState();
                    return;
                }

                // A run needs at least one target list chosen.
                if (string.IsNullOrEmpty(SaveToList.Text))
                {
                    ShowWarningDialog(BaseConfig<TranslationTexts>.Current.SelectListBeforeStart);
                    return;
                }

                i = 2;

                BtnProses.Enabled = false;

                i = 3;

                // The "∞" choice is turned into 999999 so that Convert.ToInt32 accepts it; any
                // other non-numeric text throws, and the error is logged with step 3.
                if (LimitResults.Text == "∞") LimitResults.Text = "999999";
                Session.Category = Category.Text;
                Session.TargetLimit = Convert.ToInt32(LimitResults.Text);

                Session.IsDebug = IsDebug.Checked;
                Session.IsLoadImage = IsLoadImages.Checked;

                i = 4;

                Session.LastProcess = "";

                AddLog(BaseConfig<TranslationTexts>.Current.Starting, "MAIN", true);

                FrmMenu.CheckUpdateAccount(Account, "Business");

                Log.ClearData();
                Result.ClearData();
                Session.Targets.Clear();

                Session.SearchKeyword = "";

                Session.Category = Category.Text;
                Session.TargetLimit = Convert.ToInt32(LimitResults.Text);
                // Node Names hold the list ids and node Texts hold the list names, as set by
                // SetDataList.
                Session.ListIds = TreeviewHelper.Descendants(SaveToList.Nodes)
                   .Where(n => n.Checked)
                   .Select(n => n.Name)
                   .ToList();
                Session.ListIdsStr = TreeviewHelper.Descendants(SaveToList.Nodes)
                    .Where(n => n.Checked)
                    .Select(n => n.Text)
                    .ToList();
                Session.IsDebug = IsDebug.Checked;

                Category.Enabled = false;
                LimitResults.Enabled = false;
                SaveToList.Enabled = false;
                BtnAddList.Enabled = false;
                BtnRefreshList.Enabled = false;
                BtnOtherOptions.Enabled = false;
                BtnActions.Enabled = false;
                Progres.Visible = false;
                BtnExportToExcel.Visible = Result.Datas.Count > 0;
                Session.Page = 1;
                Session.ScrollKe = 1;

                // Browser_OnDriverReady checks this flag, and saving it below leaves a session
                // marked unfinished if the form closes mid-run.
                Session.IsProcessing = true;
                Session.IsStopScroll = false;

                BtnProses.Text = BaseConfig<TranslationTexts>.Current.Stop;

                Session.JmlInsert = 0;
                Session.JmlUpdate = 0;
                Session.JmlIgnored = 0;

                i = 5;

                timerSaveSetting.Enabled = true;
                timerSaveToDb.Enabled = true;

                Session.LastUpdate = DateTime.Now;
                SaveSession();

                i = 6;

                // Initializing the driver raises OnDriverReady, which starts the paging.
                await Browser.InitDriver();
            }
            catch (Exception ex)
            {
                AddLog($"[{i}] {ex.Message}", CsDebug.AppProjName, true);
            }

        }
    }
}

/*
 * Handles the browser's load event and the settings link. If the form opened on a session that was
 * still processing, Browser_OnLoad asks whether to continue it. It then either shows the saved
 * logs and results or resets the session, and starts the driver. The settings dialog rebuilds the
 * browser only when its URL filter changed.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Obsalin
{
    public partial class FrmBusinesslistPh : FrmWithCallBack
    {
        #region Event

        [ComVisible(false)]
        public async void Browser_OnLoad(object sender, EventArgs e)
        {
            // Start and actions are disabled while the browser is loading.
            BtnProses.Enabled = false;
            BtnActions.Enabled = false;
            AddLog(Sunny.UI.BaseConfig<TranslationTexts>.Current.ReadyToStart);

            if (IsLastSessionNotCompleted)
            {
                // The flag is cleared first, so later page loads do not ask the question again.
                IsLastSessionNotCompleted = false;
                var isContinue = ShowAskDialog("", Sunny.UI.BaseConfig<TranslationTexts>.Current.SessionNotCompleted.Replace("[MODUL]", this.ToolName), Sunny.UI.UIStyle.Orange, true);
                if (isContinue)
                {
                    // A visible Continue button makes Browser_OnDriverReady return without
                    // starting a run; BtnContinue_Click resumes the run instead.
                    BtnContinue.Visible = true;
                    Log.Datas = Session.Logs;
                    Log.AdaPerubahan = true;

                    Result.Datas = Session.Results;
                    Result.AdaPerubahan = true;

                    FrmMenu.DisplayBadgeCount(Account, Result.Datas.Count.ToString());
                    timerSaveSetting.Enabled = true;
                    await Browser?.InitDriver();
                }
                else
                {
                    BtnContinue.Visible = false;
                    // Declining resets paging, the flags and the lists to a fresh session, and
                    // both grids are rebound to the new lists.
                    Session.Page = 1;
                    Session.ScrollKe = 1;
                    Session.IsProcessing = false;
                    Session.IsStopScroll = false;
                    Session.Targets = new List<LeadTarget>();
                    Session.Logs = new List<Log>();
                    Session.Results = new List<Lead>();


                    Log.Datas = Session.Logs;
                    Log.AdaPerubahan = true;

                    Result.Datas = Session.Results;
                    Result.AdaPerubahan = true;
                    Session.LastUpdate = DateTime.UtcNow;

                    timerSaveSetting.Enabled = true;

                    await Browser?.InitDriver();
                }
            }

        }
        #endregion

        [ComVisible(false)]
        public async void LinkLabelSetting_LinkClicked(object sender, EventArgs e)
        {
            // The old filter is kept so it can be compared after the dialog closes; any other
            // setting change only saves the session.
            string filter = Session.Cfg.FilterUrls;

            var frmSetting = new FrmBusinesslistPhSetting(Session);
            frmSetting.Render();
            frmSetting.ShowDialog();

            if (frmSetting.IsOK)
            {
                SaveSession(true);

                var filterbaru = Session.Cfg.FilterUrls;

                if (filter != filterbaru)
                {
                    // The driver is disposed before the browser that hosts it, and SetupBrowser
                    // then creates a new browser with the new filter applied.
                    if (Driver is not null) await Driver.DisposeAsync();
                    Browser?.DisposeBrowser();
                    SetupBrowser();
                    await Browser.InitBrowser();

                }
            }
            frmSetting.Dispose();
        }
    }
}

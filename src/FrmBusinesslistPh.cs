/*
 * Switches the form between a running and an idle state, and sets up browser URL filtering.
 * Restoring only resumes when no last process is recorded: it locks the option controls, shows
 * progress, relabels the start button as stop, starts both save timers and calls GetDetail. The
 * idle state undoes this, stamps LastUpdate and saves the session. Configured filter URLs are
 * split and passed to the browser.
 */
using System;
using Microsoft.Web.WebView2.Core;
using Sunny.UI;

namespace Obsalin;

public partial class FrmBusinesslistPh : FrmWithCallBack
{
    #region Method
    private void RestoreProcessingState()
    {
        BtnContinue.Visible = false;
        // Resuming happens only when LastProcess equals the empty string; otherwise only the
        // continue button is hidden.
        if (Session.LastProcess == "")
        {
            Category.Enabled = false;
            LimitResults.Enabled = false;
            SaveToList.Enabled = false;
            BtnOtherOptions.Enabled = false;
            BtnActions.Enabled = false;
            Progres.Visible = true;
            BtnExportToExcel.Visible = false;
            // Both flags are set before the timers start and GetDetail runs.
            Session.IsProcessing = true;
            Session.IsStopScroll = true;
            BtnProses.Text = BaseConfig<TranslationTexts>.Current.Stop;
            BtnProses.Enabled = true;
            timerSaveSetting.Enabled = true;
            timerSaveToDb.Enabled = true;
            GetDetail();
        }
    }

    private void StopWaitingIndicator()
    {
        TimerWaiting.Stop();
        Waiting.Visible = false;
    }

    private void ApplyIdleState()
    {
        Session.IsStopScroll = true;
        Session.IsProcessing = false;
        Category.Enabled = true;
        LimitResults.Enabled = true;
        SaveToList.Enabled = true;
        BtnAddList.Enabled = true;
        BtnRefreshList.Enabled = true;
        BtnOtherOptions.Enabled = true;
        BtnActions.Enabled = true;
        BtnProses.Text = BaseConfig<TranslationTexts>.Current.Start;
        BtnProses.Enabled = true;
        Progres.Visible = false;
        // With zero result rows the export button stays hidden.
        BtnExportToExcel.Visible = Result.Datas.Count > 0;
        timerSaveSetting.Enabled = false;
        timerSaveToDb.Enabled = false;
        // LastUpdate is set before SaveSession(false), so the saved session includes it.
        Session.LastUpdate = DateTime.Now;
        SaveSession(false);
    }

    private void AdvanceProgress()
    {
        Progres.Value = Progres.Value + 1;
    }
    #endregion Method

    #region Build Filter Url
    private void ApplyFilterUrls()
    {
        // A null or empty FilterUrls value leaves the browser filter unchanged.
        if (!string.IsNullOrEmpty(Session.Cfg.FilterUrls))
        {
            var separator = Module1.SERT("\uEE2F", 1057615443);
            // StringSplitOptions.None keeps empty entries, so two adjacent separators produce an
            // empty element in filterUrls.
            var filterUrls = Extensions.Split(Session.Cfg.FilterUrls, separator, StringSplitOptions.None);
            Browser.InitFilterUrl(filterUrls, CoreWebView2WebResourceContext.All);
        }
    }
    #endregion Build Filter Url
}

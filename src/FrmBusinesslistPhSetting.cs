/*
 * Provides an options dialog that edits the application settings held by the session: phone
 * format, phone-prefix filters, the save-only-with-phone flag, three pairs of wait intervals in
 * seconds, and blocked URLs. On load, SetCfg copies the session settings into the controls, and
 * only then is IsLoaded set, so change handlers can build the phone preview. The phone format,
 * checkbox and phone filter are written back to Session.Cfg as their handlers run. Intervals and
 * URLs are written only when OK is pressed.
 */
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Obsalin
{
    public partial class FrmBusinesslistPhSetting : UIEditForm
    {
        /// <summary>
        /// Session whose Cfg object this form reads on load and writes back into.
        /// </summary>
        private AppSession Session;
        /// <summary>
        /// Stays false until SetCfg has filled the controls on load, so text changes made while
        /// populating do not rebuild the phone preview.
        /// </summary>
        private bool IsLoaded = false;

        private System.ComponentModel.IContainer components = null;
        private UITabControl TabSettings;
        private TabPage TabOptions;
        private TabPage TabFilters;
        private UITextBox FilterUrls;
        private UILabel LblFilterUrls;
        private UILabel LblSecond1;
        private UITextBox IntervalListMin;
        private UILabel LblIntervalList;
        private UILabel LblIntervalListTo;
        private UITextBox IntervalListMax;
        private UILabel LblIntervalNextPageTo;
        private UITextBox IntervalNextPageMax;
        private UILabel LblSecond2;
        private UITextBox IntervalNextPageMin;
        private UILabel LblIntervalNextPage;
        private UILabel LblIntervalDetailTo;
        private UITextBox IntervalDetailMax;
        private UILabel LblSecond3;
        private UITextBox IntervalDetailMin;
        private UILabel LblIntervalDetail;
        private UISymbolButton BtnReset;
        private UITextBox Password;
        private UILabel LblPassword;
        private UITextBox Username;
        private UILabel LblUsername;
        private UILabel LblLogin;
        private UILabel LblInterval;
        private UILabel LblOptions;
        private UICheckBox IsSaveOnlyHasPhone;
        private UILabel FilterPhoneInitialInfo;
        private UITextBox FilterPhoneInitial;
        private UILabel LblPhoneFormat;
        private UILabel LblFilterPhoneInitial;
        private UIComboBox PhoneFormat;

        public FrmBusinesslistPhSetting(AppSession session)
        {
            InitializeComponent();
            // The login label, username and password controls are shown but always disabled here.
            LblLogin.Enabled = false;
            LblPassword.Enabled = false;
            LblUsername.Enabled = false;
            Password.Enabled = false;
            Username.Enabled = false;
            Session = session;
            TabOptions.BackColor = this.BackColor;
            TabFilters.BackColor = this.BackColor;

            // Registering the form in App.TranslateForms keeps it listed with the other forms;
            // TranslateForm is called right away so the labels are set before the form is shown.
            App.TranslateForms.Add(this);
            TranslateForm();
        }

        private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            Session.Cfg.PhoneFormat = PhoneFormat.Text;

            if (IsLoaded) SetFilterPhoneInitial();
        }

        private void FrmBusinesslistPhSetting_Load(object sender, EventArgs e)
        {
            SetCfg(Session.Cfg);
            IsLoaded = true;

            SetFilterPhoneInitial();
        }

        private void BtnReset_Click(object sender, EventArgs e)
        {
            // Resets only the controls to the values of a fresh AppSettings; intervals and URLs
            // still reach Session.Cfg only through OK.
            SetCfg(new AppSettings());
        }

        private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
        {
            Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Records the stage reached, so the debug log shows which block failed.
            int point = 0;
            try
            {
                point = 1;
                Session.Cfg.PhoneFormat = PhoneFormat.Text;
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;
               
                point = 2;
                // Blank interval boxes get defaults before conversion: list 5–10, next page 10–20,
                // detail 5–10.
                if (IntervalListMin.Text == "") IntervalListMin.Text = "5";
                if (IntervalListMax.Text == "") IntervalListMax.Text = "10";
                if (IntervalNextPageMin.Text == "") IntervalNextPageMin.Text = "10";
                if (IntervalNextPageMax.Text == "") IntervalNextPageMax.Text = "20";
                if (IntervalDetailMin.Text == "") IntervalDetailMin.Text = "5";
                if (IntervalDetailMax.Text == "") IntervalDetailMax.Text = "10";

                // Drops a single trailing comma, e.g. "a.com,b.com," becomes "a.com,b.com".
                if (FilterUrls.Text.Right(1) == ",") FilterUrls.Text = FilterUrls.Text.Left(FilterUrls.Text.Length - 1);

                point = 3;
                Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;

                // Convert.ToInt32 throws on text such as "5s" or "abc"; settings assigned before
                // the failing line keep their new values.
                Session.Cfg.IntervalListMin = Convert.ToInt32(IntervalListMin.Text);
                Session.Cfg.IntervalListMax = Convert.ToInt32(IntervalListMax.Text);
                Session.Cfg.IntervalNextPageMin = Convert.ToInt32(IntervalNextPageMin.Text);
                Session.Cfg.IntervalNextPageMax = Convert.ToInt32(IntervalNextPageMax.Text);
                Session.Cfg.IntervalDetailMin = Convert.ToInt32(IntervalDetailMin.Text);
                Session.Cfg.IntervalDetailMax = Convert.ToInt32(IntervalDetailMax.Text);
                Session.Cfg.FilterUrls = FilterUrls.Text;

                // Marks the session settings as changed at the current time.
                Session.LastUpdate = DateTime.Now;
            }
            catch (Exception ex)
            {
                App.Debug($"Point = {point}, Error: {ex.Message}");
                ShowWarningDialog(ex.Message);
                // Setting DialogResult to None keeps the dialog open after the warning, so the
                // user can correct the input.
                DialogResult = DialogResult.None;
            }
        }

        private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
        {
            if (IsLoaded) SetFilterPhoneInitial();
        }

        public void SetCfg(AppSettings cfg)
        {
            FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
            // FindStringExact returns -1 when the saved format is not in the list, which leaves
            // nothing selected.
            PhoneFormat.SelectedIndex = PhoneFormat.FindStringExact(cfg.PhoneFormat);
            IsSaveOnlyHasPhone.Checked = cfg.IsSaveOnlyHasPhone;

            IntervalListMin.Text = cfg.IntervalListMin.ToString();
            IntervalListMax.Text = cfg.IntervalListMax.ToString();
            IntervalNextPageMin.Text = cfg.IntervalNextPageMin.ToString();
            IntervalNextPageMax.Text = cfg.IntervalNextPageMax.ToString();
            IntervalDetailMin.Text = cfg.IntervalDetailMin.ToString();
            IntervalDetailMax.Text = cfg.IntervalDetailMax.ToString();
            FilterUrls.Text = cfg.FilterUrls;
        }

        public void TranslateForm()
        {
            var CT = Sunny.UI.BaseConfig<TranslationTexts>.Current;

            Text = CT.Options;
            TabOptions.Text = CT.Options;
            TabFilters.Text = CT.Filters;

            LblLogin.Text = CT.Login;
            LblUsername.Text = CT.Username;
            LblPassword.Text = CT.Password;

            LblOptions.Text = CT.Options;
            IsSaveOnlyHasPhone.Text = CT.IsSaveOnlyHasPhone;

            LblInterval.Text = CT.Interval;
            LblIntervalList.Text = CT.GetDetail;
            LblIntervalNextPage.Text = CT.NextPage;
            LblIntervalDetail.Text = CT.GetDetail;
            LblSecond1.Text = CT.Seconds;
            LblSecond2.Text = CT.Seconds;
            LblSecond3.Text = CT.Seconds;
            LblFilterUrls.Text = CT.FilterBlockedUrls;

            BtnReset.Text = CT.ResetDefault;
        }

        /// <summary>
        /// Builds the preview of the phone-prefix filter and saves the space-stripped filter text
        /// to the session.
        /// </summary>
        public void SetFilterPhoneInitial()
        {
            // If the format or filter is empty, or an error occurs, this fixed heading is what the
            // preview shows.
            string info = "Выбранные телефоны: ";

            try
            {
                // Spaces are removed, so "7 9" is stored as "79".
                FilterPhoneInitial.Text = FilterPhoneInitial.Text.Replace(" ", "");
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;

                if (!string.IsNullOrEmpty(PhoneFormat.Text) && !string.IsNullOrEmpty(FilterPhoneInitial.Text))
                {
                    // The prefix is whatever GetBetween returns from the format text for the "<"
                    // and ">" markers.
                    string prefix = PhoneFormat.Text.GetBetween("<", ">");

                    if (!string.IsNullOrEmpty(FilterPhoneInitial.Text))
                    {
                        // Each line is one prefix. Filter "7" and "8" on two lines gives two
                        // entries, prefix+"7"+"</a>" and prefix+"8"+"</a>", joined by "<br>".
                        string[] initials = FilterPhoneInitial.Text.Split(Environment.NewLine, StringSplitOptions.None);
                        List<string> filteredList = new List<string>();
                        foreach (var p in initials)
                        {
                            filteredList.Add(prefix + p + "</a>");
                        }
                        info = string.Join("<br>", filteredList);
                    }
                }
            }
            catch (Exception ex)
            {
                App.Debug($"Error: {ex.Message}");
            }

            // The translated PhoneInitial hint is always appended after the preview.
            FilterPhoneInitialInfo.Text = info + "<br>" + Sunny.UI.BaseConfig<TranslationTexts>.Current.PhoneInitial;
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the base class handles the rest.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

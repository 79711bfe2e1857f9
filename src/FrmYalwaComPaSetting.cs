using Sunny.UI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Obsalin
{
    public partial class FrmYalwaComPaSetting : UIEditForm
    {
        private AppSession Session;
        private bool IsInitialized = false;

        private System.ComponentModel.IContainer components = null;
        private UITabControl Tab1;
        private TabPage TabOptions;
        private TabPage TabFilters;
        private UITextBox FilterUrls;
        private UILabel LblFilterUrls;
        private UILabel LblSecond1;
        private UITextBox IntervalListMin;
        private UILabel LblIntervalList;
        private UILabel LblDash1;
        private UITextBox IntervalListMax;
        private UILabel LblDash2;
        private UITextBox IntervalNextPageMax;
        private UILabel LblSecond2;
        private UITextBox IntervalNextPageMin;
        private UILabel LblIntervalNextPage;
        private UILabel LblDash3;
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

        public FrmYalwaComPaSetting(AppSession session)
        {
            InitializeComponent();
            Session = session;
            TabOptions.BackColor = BackColor;
            TabFilters.BackColor = BackColor;
            App.TranslateForms.Add(this);
            TranslateForm();
        }

        private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            Session.Cfg.PhoneFormat = PhoneFormat.Text;

            if (IsInitialized)
                SetFilterPhoneInitial();
        }

        private void FrmYalwaComPaSetting_Load(object sender, EventArgs e)
        {
            SetCfg(Session.Cfg);
            IsInitialized = true;
            SetFilterPhoneInitial();
        }

        private void BtnReset_Click(object sender, EventArgs e)
        {
            SetCfg(new AppSettings());
        }

        private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
        {
            Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            int step = 0;
            try
            {
                Session.Cfg.PhoneFormat = PhoneFormat.Text;
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;

                step = 2;
                if (IntervalListMin.Text == "")
                    IntervalListMin.Text = "7";

                if (IntervalListMax.Text == "")
                    IntervalListMax.Text = "9";

                if (IntervalNextPageMin.Text == "")
                    IntervalNextPageMin.Text = "8";

                if (IntervalNextPageMax.Text == "")
                    IntervalNextPageMax.Text = "10";

                if (IntervalDetailMin.Text == "")
                    IntervalDetailMin.Text = "3";

                if (IntervalDetailMax.Text == "")
                    IntervalDetailMax.Text = "5";

                if (FilterUrls.Text.Right(1) == "\n")
                    FilterUrls.Text = FilterUrls.Text.Left(FilterUrls.Text.Length - 1);

                step = 3;
                Session.Cfg.Username = Username.Text;
                Session.Cfg.Password = Password.Text.EncryptRSA("YalwaComPaPass");
                Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
                Session.Cfg.IntervalListMin = Convert.ToInt32(IntervalListMin.Text);
                Session.Cfg.IntervalListMax = Convert.ToInt32(IntervalListMax.Text);
                Session.Cfg.IntervalNextPageMin = Convert.ToInt32(IntervalNextPageMin.Text);
                Session.Cfg.IntervalNextPageMax = Convert.ToInt32(IntervalNextPageMax.Text);
                Session.Cfg.IntervalDetailMin = Convert.ToInt32(IntervalDetailMin.Text);
                Session.Cfg.IntervalDetailMax = Convert.ToInt32(IntervalDetailMax.Text);
                Session.Cfg.FilterUrls = FilterUrls.Text;
                Session.LastUpdate = DateTime.UtcNow;
            }
            catch (Exception ex)
            {
                App.Debug($"node {step} : {ex.Message}", "btnOK_Click");
            }
        }

        private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
        {
            if (IsInitialized)
                SetFilterPhoneInitial();
        }

        public void SetCfg(AppSettings cfg)
        {
            Username.Text = cfg.Username;
            Password.Text = "";
            FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
            PhoneFormat.SelectedIndex = PhoneFormat.FindStringExact(cfg.PhoneFormat);

            if (!string.IsNullOrEmpty(cfg.Password))
                Password.Text = cfg.Password.DecryptRSA("YalwaComPaPass");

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
            var Tr = BaseConfig<CT>.Current;

            Text = Tr.Options;

            TabOptions.Text = Tr.Options;
            TabFilters.Text = Tr.Filters;

            LblLogin.Text = Tr.Login;
            LblUsername.Text = Tr.Username;
            LblPassword.Text = Tr.Password;

            LblOptions.Text = Tr.Options;
            IsSaveOnlyHasPhone.Text = Tr.IsSaveOnlyHasPhone;

            LblInterval.Text = Tr.Interval;
            LblIntervalList.Text = Tr.GetList;
            LblIntervalNextPage.Text = Tr.NextPage;
            LblIntervalDetail.Text = Tr.GetDetail;
            LblSecond1.Text = Tr.Seconds;
            LblSecond2.Text = Tr.Seconds;
            LblSecond3.Text = Tr.Seconds;

            LblFilterUrls.Text = Tr.FilterBlockedUrls;
            BtnReset.Text = Tr.ResetDefault;
        }

        public void SetFilterPhoneInitial()
        {
            var preview = "";

            try
            {
                FilterPhoneInitial.Text = FilterPhoneInitial.Text.Replace(" ", "");
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;

                if (!string.IsNullOrEmpty(PhoneFormat.Text) && !string.IsNullOrEmpty(FilterPhoneInitial.Text))
                {
                    var prefix = PhoneFormat.Text.GetBetween("PHONE[", "]");

                    if (!string.IsNullOrEmpty(FilterPhoneInitial.Text))
                    {
                        var initials = FilterPhoneInitial.Text.Split(',');
                        var items = new List<string>();

                        foreach (var item in initials)
                            items.Add(prefix + item + "*");

                        preview = string.Join("∣", items);
                    }
                }

            }
            catch (Exception ex)
            {
                App.Debug("error : " + ex.Message, "");
            }

            FilterPhoneInitialInfo.Text = preview + "∣" + BaseConfig<CT>.Current.PhoneInitial;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }
    }
}

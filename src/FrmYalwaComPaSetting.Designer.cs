using Sunny.UI;
using System.Windows.Forms;

namespace Obsalin;

public partial class FrmYalwaComPaSetting : UIEditForm
{
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        TabOptions = new TabPage();
        TabFilters = new TabPage();
        Tab1 = new UITabControl { Dock = DockStyle.Fill };
        Tab1.TabPages.AddRange([TabOptions, TabFilters]);

        LblLogin = Add(TabOptions, new UILabel(), 10, 10, 310);
        LblUsername = Add(TabOptions, new UILabel(), 10, 40, 100);
        Username = Add(TabOptions, new UITextBox(), 120, 40, 200);
        LblPassword = Add(TabOptions, new UILabel(), 10, 70, 100);
        Password = Add(TabOptions, new UITextBox { PasswordChar = '*' }, 120, 70, 200);
        LblOptions = Add(TabOptions, new UILabel(), 10, 105, 310);
        IsSaveOnlyHasPhone = Add(TabOptions, new UICheckBox(), 10, 135, 310);
        LblInterval = Add(TabOptions, new UILabel(), 10, 170, 310);
        LblIntervalList = Add(TabOptions, new UILabel(), 10, 200, 100);
        IntervalListMin = Add(TabOptions, new UITextBox(), 120, 200, 50);
        LblDash1 = Add(TabOptions, new UILabel(), 175, 200, 15, "-");
        IntervalListMax = Add(TabOptions, new UITextBox(), 195, 200, 50);
        LblSecond1 = Add(TabOptions, new UILabel(), 250, 200, 70);
        LblIntervalNextPage = Add(TabOptions, new UILabel(), 10, 230, 100);
        IntervalNextPageMin = Add(TabOptions, new UITextBox(), 120, 230, 50);
        LblDash2 = Add(TabOptions, new UILabel(), 175, 230, 15, "-");
        IntervalNextPageMax = Add(TabOptions, new UITextBox(), 195, 230, 50);
        LblSecond2 = Add(TabOptions, new UILabel(), 250, 230, 70);
        LblIntervalDetail = Add(TabOptions, new UILabel(), 10, 260, 100);
        IntervalDetailMin = Add(TabOptions, new UITextBox(), 120, 260, 50);
        LblDash3 = Add(TabOptions, new UILabel(), 175, 260, 15, "-");
        IntervalDetailMax = Add(TabOptions, new UITextBox(), 195, 260, 50);
        LblSecond3 = Add(TabOptions, new UILabel(), 250, 260, 70);
        BtnReset = Add(TabOptions, new UISymbolButton(), 10, 295, 150);

        LblPhoneFormat = Add(TabFilters, new UILabel(), 10, 10, 100, "Phone format");
        PhoneFormat = Add(TabFilters, new UIComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, 120, 10, 200);
        PhoneFormat.Items.AddRange(["PHONE[]", "PHONE[507]", "PHONE[+507]"]);
        LblFilterPhoneInitial = Add(TabFilters, new UILabel(), 10, 40, 100, "Phone initials");
        FilterPhoneInitial = Add(TabFilters, new UITextBox(), 120, 40, 200);
        FilterPhoneInitialInfo = Add(TabFilters, new UILabel(), 10, 70, 310);
        LblFilterUrls = Add(TabFilters, new UILabel(), 10, 105, 310);
        FilterUrls = Add(TabFilters, new UITextBox { Multiline = true }, 10, 135, 310);
        FilterUrls.Height = 150;

        ClientSize = new System.Drawing.Size(340, 410);
        Controls.Add(Tab1);
        Tab1.BringToFront();

        Load += FrmYalwaComPaSetting_Load;
        PhoneFormat.SelectedIndexChanged += PhoneFormat_SelectedIndexChanged;
        FilterPhoneInitial.TextChanged += FilterPhoneInitial_TextChanged;
        IsSaveOnlyHasPhone.CheckedChanged += IsSaveOnlyHasPhone_CheckedChanged;
        BtnReset.Click += BtnReset_Click;
        btnOK.Click += btnOK_Click;
    }

    private static T Add<T>(Control parent, T control, int x, int y, int width, string text = "") where T : Control
    {
        control.SetBounds(x, y, width, 23);
        control.Text = text;
        parent.Controls.Add(control);
        return control;
    }
}

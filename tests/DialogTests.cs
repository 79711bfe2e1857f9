/*
 * Drives the real entry point against a temporary settings file and inspects the settings dialog
 * while it is shown. Start arms a WinForms timer that fires inside the modal loop, hands the open
 * form to a test action, then clicks OK or Cancel so Program.Main returns and any saved file can
 * be read back. The dialog's fields are private, so they are reached by reflection by name. Tests
 * run one at a time because they share the console, Application.OpenForms and the static CT texts.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json;
using Sunny.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Obsalin.Tests;

public class DialogTests
{
    /// <summary>
    /// The open test expects "pw" encrypted under this name to show decrypted, so the dialog must
    /// use the same container name.
    /// </summary>
    private const string Key = "YalwaComPaPass";
    /// <summary>
    /// The six interval boxes, in the order IntervalTexts joins them and the default test compares
    /// them.
    /// </summary>
    private static readonly string[] Intervals = ["IntervalListMin", "IntervalListMax", "IntervalNextPageMin", "IntervalNextPageMax", "IntervalDetailMin", "IntervalDetailMax"];
    private readonly CT Tr = BaseConfig<CT>.Current;
    /// <summary>
    /// xUnit builds a new instance per test, so each test gets its own file name; the file exists
    /// only once a test writes it or the dialog saves.
    /// </summary>
    private readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + ".json");

    private static T Get<T>(Form form, string name)
    {
        // Looks up a private instance field on the form's runtime type by its name.
        return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    private static string Text(Form form, string name)
    {
        return Get<Control>(form, name).Text;
    }

    private static string IntervalTexts(Form form)
    {
        // Boxes holding 2 to 7 give "2 3 4 5 6 7".
        return string.Join(" ", Intervals.Select(name => Text(form, name)));
    }

    private AppSettings Saved()
    {
        // Reads what Program.Main wrote, so it is meaningful only after the dialog closed with OK.
        return JsonConvert.DeserializeObject<AppSettings>(File.ReadAllText(Path));
    }

    // Starts the program on Path, acts on its dialog once shown, then presses button.
    private void Start(Action<FrmYalwaComPaSetting> act, string button = "btnCancel")
    {
        Exception error = null;
        // Program.Main blocks in ShowDialog, and timer ticks run on the UI thread inside that
        // modal loop, so the tick is where the dialog can be acted on.
        var timer = new Timer { Interval = 100 };
        timer.Tick += (sender, e) =>
        {
            // Stopped first so the tick runs once even while the action or the click is still in
            // progress.
            timer.Stop();
            // Relies on the dialog being the only open form.
            var form = (FrmYalwaComPaSetting)Application.OpenForms[0];
            try
            {
                act(form);
            }
            catch (Exception ex)
            {
                error = ex;
                // A failed action switches to Cancel so nothing is saved and the dialog still
                // closes instead of leaving Main blocked.
                button = "btnCancel";
            }
            Get<Button>(form, button).PerformClick();
        };
        timer.Start();
        Program.Main([Path]);
        // Rethrown on the test thread after Main returns, so xUnit reports the failed assertion.
        if (error != null)
            throw error;
    }

    private static void Edit(FrmYalwaComPaSetting form, params string[] nameValues)
    {
        // Arguments alternate field name and new text, so ("Username", "alice") sets that box's
        // Text.
        for (var i = 0; i < nameValues.Length; i += 2)
            Get<Control>(form, nameValues[i]).Text = nameValues[i + 1];
    }

    [Fact]
    public void OpenShowsTheSavedSettingsWithThePasswordDecrypted()
    {
        // Every field gets a distinct value so a swapped field would show in the assertions.
        File.WriteAllText(Path, JsonConvert.SerializeObject(new AppSettings
        {
            Username = "bob", Password = "pw".EncryptRSA(Key), IsSaveOnlyHasPhone = true, FilterUrls = "a.com",
            IntervalListMin = 2, IntervalListMax = 3, IntervalNextPageMin = 4, IntervalNextPageMax = 5, IntervalDetailMin = 6, IntervalDetailMax = 7,
            PhoneFormat = "PHONE[507]", FilterPhoneInitial = "6"
        }));
        Start(form =>
        {
            Assert.Equal(["bob", "pw", "a.com", "PHONE[507]", "6"], new[] { "Username", "Password", "FilterUrls", "PhoneFormat", "FilterPhoneInitial" }.Select(name => Text(form, name)));
            Assert.Equal("2 3 4 5 6 7", IntervalTexts(form));
            Assert.True(Get<UICheckBox>(form, "IsSaveOnlyHasPhone").Checked);
            Assert.Equal([Tr.Options, Tr.Filters, Tr.Password, Tr.ResetDefault], new[] { "TabOptions", "TabFilters", "LblPassword", "BtnReset" }.Select(name => Text(form, name)));
            Assert.Equal(Tr.Options, form.Text);
            // Each initial is prefixed by the chosen format's code and followed by *, then ∣ and
            // the caption: PHONE[507] with initial 6 gives "5076*∣Phone initial".
            Assert.Equal("5076*∣" + Tr.PhoneInitial, Text(form, "FilterPhoneInitialInfo"));
        });
    }

    [Fact]
    public void OkSavesTheEditedFieldsWithThePasswordEncrypted()
    {
        var before = DateTime.MinValue;
        AppSession session = null;
        Start(form =>
        {
            // LastUpdate is captured before OK so the test can show that saving changes it.
            session = Get<AppSession>(form, "Session");
            before = session.LastUpdate;
            Edit(form, "Username", "alice", "Password", "secret", "IntervalDetailMax", "12", "FilterUrls", "a.com\nb.com\n");
            Get<UICheckBox>(form, "IsSaveOnlyHasPhone").Checked = true;
        }, "btnOK");
        var cfg = Saved();
        Assert.Equal("alice", cfg.Username);
        // The stored password must differ from the plaintext yet decrypt back to it.
        Assert.NotEqual("secret", cfg.Password);
        Assert.Equal("secret", cfg.Password.DecryptRSA(Key));
        Assert.Equal(12, cfg.IntervalDetailMax);
        Assert.True(cfg.IsSaveOnlyHasPhone);
        // The trailing line break typed in the URL box is gone after saving.
        Assert.Equal("a.com\nb.com", cfg.FilterUrls);
        Assert.NotEqual(before, session.LastUpdate);
    }

    [Fact]
    public void OkGivesEmptyIntervalBoxesTheirDefaults()
    {
        // Blanks every interval box and the URL box; the saved defaults are 7 to 9 for the list, 8
        // to 10 for the next page and 3 to 5 for detail, and URLs stay empty.
        Start(form => Edit(form, [.. Intervals.SelectMany(name => new[] { name, "" }), "FilterUrls", ""]), "btnOK");
        var cfg = Saved();
        Assert.Equal([7, 9, 8, 10, 3, 5], new[] { cfg.IntervalListMin, cfg.IntervalListMax, cfg.IntervalNextPageMin, cfg.IntervalNextPageMax, cfg.IntervalDetailMin, cfg.IntervalDetailMax });
        Assert.Equal("", cfg.FilterUrls);
    }

    [Fact]
    public void OkReportsANonNumberThroughDebug()
    {
        var output = new StringWriter();
        var console = Console.Out;
        // App.Debug writes to the console, so output is captured, then restored in finally for the
        // tests that follow.
        Console.SetOut(output);
        try
        {
            Start(form => Edit(form, "Username", "carol", "IntervalListMax", "x"), "btnOK");
        }
        finally
        {
            Console.SetOut(console);
        }
        // The non-number in IntervalListMax is reported under btnOK_Click, the file is still
        // written, and that field is saved as 5.
        Assert.StartsWith("btnOK_Click: node 3 : ", output.ToString());
        Assert.Equal(5, Saved().IntervalListMax);
    }

    [Fact]
    public void ResetShowsNewSettings()
    {
        File.WriteAllText(Path, JsonConvert.SerializeObject(new AppSettings { Username = "bob", IntervalListMin = 9, IsSaveOnlyHasPhone = true, FilterUrls = "a.com" }));
        Start(form =>
        {
            // Reset shows the values of a fresh AppSettings, so the expectations are built from
            // one.
            Get<UISymbolButton>(form, "BtnReset").PerformClick();
            var cfg = new AppSettings();
            Assert.Equal([cfg.Username, cfg.FilterUrls], new[] { Text(form, "Username"), Text(form, "FilterUrls") });
            Assert.Equal($"{cfg.IntervalListMin} {cfg.IntervalListMax} {cfg.IntervalNextPageMin} {cfg.IntervalNextPageMax} {cfg.IntervalDetailMin} {cfg.IntervalDetailMax}", IntervalTexts(form));
            Assert.False(Get<UICheckBox>(form, "IsSaveOnlyHasPhone").Checked);
        });
    }

    [Fact]
    public void PhoneFilterAndCheckboxTakeEffectAtOnce()
    {
        Start(form =>
        {
            // Cfg is held before editing to show that these changes reach the session's settings
            // at once, without pressing OK.
            var cfg = Get<AppSession>(form, "Session").Cfg;
            Get<UIComboBox>(form, "PhoneFormat").SelectedItem = "PHONE[+507]";
            Edit(form, "FilterPhoneInitial", "6, 68");
            // Spaces typed in the initials are removed, so "6, 68" becomes "6,68" in both the box
            // and the settings.
            Assert.Equal("6,68", Text(form, "FilterPhoneInitial"));
            Assert.Equal("6,68", cfg.FilterPhoneInitial);
            Assert.Equal("PHONE[+507]", cfg.PhoneFormat);
            // With PHONE[+507] each initial gets a +507 prefix, giving "+5076*" and "+50768*"
            // before the separator.
            Assert.Equal("+5076*∣+50768*∣" + Tr.PhoneInitial, Text(form, "FilterPhoneInitialInfo"));
            Get<UICheckBox>(form, "IsSaveOnlyHasPhone").Checked = true;
            Assert.True(cfg.IsSaveOnlyHasPhone);
        });
    }

    [Fact]
    public void PhoneFilterPreviewIsEmptyWithoutFormatOrInitials()
    {
        Start(form =>
        {
            // With no format selected, an initial alone still leaves nothing before the ∣.
            Get<UIComboBox>(form, "PhoneFormat").SelectedIndex = -1;
            Edit(form, "FilterPhoneInitial", "6");
            Assert.Equal("∣" + Tr.PhoneInitial, Text(form, "FilterPhoneInitialInfo"));
            Get<UIComboBox>(form, "PhoneFormat").SelectedItem = "PHONE[507]";
            // A format with no initials also leaves only the separator and caption.
            Edit(form, "FilterPhoneInitial", "");
            Assert.Equal("∣" + Tr.PhoneInitial, Text(form, "FilterPhoneInitialInfo"));
        });
    }
}

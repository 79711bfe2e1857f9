/*
 * Loads settings from a JSON file, shows the settings dialog over a session built on them, and
 * writes the session's settings back when the dialog closes with OK.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace Obsalin;

public static class Program
{
    [STAThread]
    public static void Main(string[] args)
    {
        // The first argument overrides the default file name, which the tests use to point at a
        // temporary file.
        var path = args.Length > 0 ? args[0] : "settings.json";
        var cfg = File.Exists(path) ? JsonConvert.DeserializeObject<AppSettings>(File.ReadAllText(path)) : new AppSettings();
        var session = new AppSession("YalwaComPa", "YalwaComPa", cfg);
        using var form = new FrmYalwaComPaSetting(session);

        // Cancel or closing the window leaves the file untouched.
        if (form.ShowDialog() == DialogResult.OK)
            File.WriteAllText(path, JsonConvert.SerializeObject(session.Cfg, Formatting.Indented));
    }
}

/*
 * Exercises the colour-scheme part of the settings dialog: editing a colour, saving the current
 * colours as a named scheme, picking a saved scheme again, refusing a duplicate and deleting a
 * scheme. Each window the dialog opens modally (colour picker, name prompt, message box) is
 * answered by WhenModal, whose timer ticks inside that window's modal loop. WithSettingsDialog
 * opens the main window and the dialog on the colours page and runs the steps. It then copies
 * every field of a shallow copy of AppSettings back, saves, and deletes both scheme files, so each
 * test starts and ends with no saved schemes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace BitMeter2.Tests
{
    public class ColourSchemeTests
    {
        /// <summary>
        /// Reads TestEnv.DataDir before any test in the class runs, so its setup comes first.
        /// </summary>
        static ColourSchemeTests() { Assert.NotNull(TestEnv.DataDir); }

        /// <summary>
        /// Acts on the next modal window (colour picker, scheme name, message box) from a timer
        /// tick, which runs inside that window's modal loop, as a user at the keyboard would.
        /// </summary>
        static void WhenModal(Action<Form> act)
        {
            // Must be started before the click that opens the modal window, because that click
            // does not return until the window closes.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Takes the last modal form in Application.OpenForms. The timer is disposed before
                // act runs, so it cannot act a second time while act is still running.
                Form modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (modal != null) { timer.Dispose(); act(modal); }
            };
            timer.Start();
        }

        /// <summary>
        /// Buttons in the modal windows are found by their caption, such as "OK", "Yes" or "No",
        /// rather than by name.
        /// </summary>
        static Button Button(Control form, string text)
        {
            return form.Controls.OfType<Button>().First(b => b.Text == text);
        }

        static T Find<T>(Control form, string name) where T : Control
        {
            // Searches the whole control tree and takes the first match; a name that matches
            // nothing throws IndexOutOfRangeException.
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Picks the list entry and sets it to the colour in the colour picker that Edit opens.
        /// </summary>
        static void EditColour(frmSettings settings, int index, Color colour)
        {
            Find<ListBox>(settings, "lstColours").SelectedIndex = index;
            // The dialog's ColorDialog is a private field. It is read by reflection so that the
            // timer can set its Color while it is open and then confirm with OK.
            ColorDialog picker = (ColorDialog)typeof(frmSettings).GetField("colorDialog1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(settings);
            WhenModal(f => { picker.Color = colour; Button(f, "OK").PerformClick(); });
            Find<Button>(settings, "btnEditColour").PerformClick();
        }

        /// <summary>
        /// Saves the current colours under the given name through the name dialog; returns the
        /// title of the window that opened.
        /// </summary>
        static string SaveScheme(frmSettings settings, string name)
        {
            string title = null;
            WhenModal(f =>
            {
                title = f.Text;
                // Only the scheme-name window gets a name typed in. Any other window, such as the
                // duplicate warning, is just confirmed with its localised OK button, and its title
                // still tells the caller which window it was.
                if (f is frmColourSchemeName) { Find<TextBox>(f, "txtName").Text = name; }
                Button(f, Helper.getString("main.ok")).PerformClick();
            });
            Find<Button>(settings, "btnSave").PerformClick();
            return title;
        }

        /// <summary>
        /// Opens the main window, then the settings dialog on its Colours page as mniSettings_Click
        /// does (without the modal loop), runs the steps, and restores the settings and the schemes file.
        /// </summary>
        static void WithSettingsDialog(Action<frmMain, frmSettings> steps)
        {
            AppSettings settings = AppSettings.getSettings();
            // MemberwiseClone gives a shallow copy of the settings as they were before the test;
            // the finally block copies each field back from it.
            object saved = typeof(object).GetMethod("MemberwiseClone", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(settings, null);
            // Both scheme files are removed first so no scheme from an earlier run is present.
            File.Delete(Helper.ColourSchemesFile);
            File.Delete(Helper.ColourSchemesFileBackup);
            // Set before the dialog is built so that it comes up on the colours page.
            settings.SettingsFormActiveTab = (int)frmSettings.SettingsNodes.APPEARANCE_COLOURS;
            frmMain main = new frmMain();
            Helper.mainForm = main;
            frmSettings dialog = new frmSettings();
            try
            {
                main.Show();
                Application.DoEvents();
                typeof(frmSettings).GetField("parentForm", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(dialog, main);
                dialog.Show();
                Application.DoEvents();
                steps(main, dialog);
            }
            finally
            {
                dialog.Close();
                main.Close();
                // Copies every instance field, public or not, back into the same AppSettings
                // object, so code holding that object sees the old values; saveSettings then
                // writes them to the file.
                foreach (FieldInfo field in typeof(AppSettings).GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance))
                {
                    field.SetValue(settings, field.GetValue(saved));
                }
                settings.saveSettings();
                File.Delete(Helper.ColourSchemesFile);
                File.Delete(Helper.ColourSchemesFileBackup);
            }
        }

        [Fact]
        public void PickingASavedSchemeAgainAppliesItsColoursOnOK()
        {
            WithSettingsDialog((main, dialog) =>
            {
                // The test later expects DLColour to read "10,20,30" and the graph's download
                // colour to equal night, so entry 0 of lstColours is the download colour.
                Color night = Color.FromArgb(10, 20, 30), other = Color.FromArgb(200, 100, 50);
                ComboBox schemes = Find<ComboBox>(dialog, "cmbSchemes");

                EditColour(dialog, 0, night);
                Find<CheckedListBox>(dialog, "lstColourOptions").SetItemChecked(0, false);    // graph border off
                // Saving new colours opens the scheme-name window, and afterwards the scheme combo
                // shows the new name.
                Assert.Equal(Helper.getString("frmColourSchemeName.title"), SaveScheme(dialog, "Night"));
                Assert.Equal("Night", schemes.Text);

                EditColour(dialog, 0, other);
                // Changing a colour after saving means the colours no longer match any scheme, so
                // the combo shows the localised none text in angle brackets.
                Assert.Equal("<" + Helper.getString("frmSettings.none") + ">", schemes.Text);

                // Picking "Night" again brings back its colours and its border-off option, and OK
                // applies them to the settings and to the main window's graph.
                schemes.SelectedItem = "Night";
                Find<Button>(dialog, "btnOK").PerformClick();

                Assert.Equal("10,20,30", AppSettings.getSettings().DLColour);
                Assert.False(AppSettings.getSettings().BorderOnGraph);
                Graph graph = main.Controls.OfType<Graph>().Single();
                Assert.Equal(night, graph.DownloadColor);
                Assert.Equal(BorderStyle.None, graph.Border);
            });
        }

        [Fact]
        public void ColoursAlreadySavedAreNotSavedAgain()
        {
            WithSettingsDialog((main, dialog) =>
            {
                SaveScheme(dialog, "Day");

                // The same colours under another name bring up the duplicate warning instead of
                // the name window, and the scheme list still holds only "Day".
                Assert.Equal(Helper.getString("frmSettings.duplicatedetected"), SaveScheme(dialog, "Day again"));
                Assert.Equal(new[] { "Day" }, ColourSchemes.getSchemes().getSchemeList().Cast<ColourScheme>().Select(s => s.name));
            });
        }

        [Fact]
        public void ADeletedSchemeIsGoneFromTheFileAndItsBackup()
        {
            WithSettingsDialog((main, dialog) =>
            {
                EditColour(dialog, 3, Color.Navy);
                SaveScheme(dialog, "Navy");
                ComboBox schemes = Find<ComboBox>(dialog, "cmbSchemes");

                // Answering No to the delete question must leave the scheme in place.
                WhenModal(f => Button(f, "No").PerformClick());
                Find<Button>(dialog, "btnDelete").PerformClick();
                Assert.NotNull(ColourSchemes.getSchemes().getSchemeFromName("Navy"));

                WhenModal(f => Button(f, "Yes").PerformClick());
                Find<Button>(dialog, "btnDelete").PerformClick();
                Assert.Null(ColourSchemes.getSchemes().getSchemeFromName("Navy"));
                // After the delete, the backup file exists. The main file is then deleted and the
                // lookup repeated, because the test requires the scheme to be gone from the backup
                // as well.
                Assert.True(File.Exists(Helper.ColourSchemesFileBackup));
                File.Delete(Helper.ColourSchemesFile);
                Assert.Null(ColourSchemes.getSchemes().getSchemeFromName("Navy"));
                Assert.DoesNotContain("Navy", schemes.Items.Cast<string>());
            });
        }
    }
}

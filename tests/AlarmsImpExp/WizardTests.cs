/*
 * Drives the Form1 import and export wizard through its controls by name, using the WinFormsDriver
 * helpers Find, Click and WithDialogs, and checks the files it writes. Each test works on its own
 * files inside the shared temporary folder Dir, all built from the AlarmXml fixture. Import tests
 * call Export first, so they depend on the export writing name.csv and name_Thresholds.csv side by
 * side. Wizards are shown and given Application.DoEvents before the first click so that the first
 * page is active.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using AlarmsImpExp;
using Xunit;
using static Tests.WinFormsDriver;

namespace Tests.AlarmsImpExp
{
    [Collection("WinForms")]
    public class WizardTests
    {
        /// <summary>
        /// This field is static, so every test in the class shares one folder; the GUID in its name
        /// keeps separate runs apart.
        /// </summary>
        static readonly string Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "alarms_" + Guid.NewGuid().ToString("N"))).FullName;

        /// <summary>
        /// There are three alarms: Al1 and Al2 pass the filter "al*" and Bl3 does not. Al1 has two
        /// thresholds and Al2 one, so exporting Al1 and Al2 gives a thresholds file of a header
        /// plus 3 rows. The text "Too hot; stop" holds the ";" separator, which is why it must come
        /// out in quotes.
        /// </summary>
        const string AlarmXml = "<AlarmList>"
            + "<Alarm Name=\"Al1\" Area=\"Boiler\" Var=\"Temp\"><Threshold Name=\"High\" ActVal=\"90\" Text=\"Too hot; stop\" /><Threshold Name=\"Low\" ActVal=\"5\" /></Alarm>"
            + "<Alarm Name=\"Al2\" Area=\"Pump\" Hys=\"2\"><Threshold Name=\"Dry\" Sev=\"3\" /></Alarm>"
            + "<Alarm Name=\"Bl3\" Area=\"Tank\" />"
            + "</AlarmList>";

        // Runs the wizard from its start page: the mode, the separator, the files, then the alarms matching the filter.
        static void RunWizard(bool export, string alarmFile, string csvFile, string csvFile2, string filter, Action<Form> answer)
        {
            using (Form1 wizard = new Form1())
            {
                wizard.Show();
                Application.DoEvents();
                Find<RadioButton>(wizard, export ? "rbExport" : "rbImport").Checked = true;
                // The separator box is set to ";" with the standard separator off, which is the
                // separator the CSV asserts below expect.
                Find<ComboBox>(wizard, "cmbSeparator").Text = ";";
                Find<CheckBox>(wizard, "chkStdSeparator").Checked = false;
                Click(wizard, "nextButton");
                Find<TextBox>(wizard, "txtAlarmFile").Text = alarmFile;
                Find<TextBox>(wizard, "txtCSVFile").Text = csvFile;
                Find<TextBox>(wizard, "txtCSVFile2").Text = csvFile2;
                // Next must be enabled once the three file boxes are filled; Export leaves
                // csvFile2 empty.
                Assert.True(Find<Button>(wizard, "nextButton").Enabled);
                Click(wizard, "nextButton");
                ListBox alarms = Find<ListBox>(wizard, "lstBoxAlarms");
                alarms.Focus();
                Find<TextBox>(wizard, "txtFilter").Text = filter;
                Click(wizard, "btnFilter");
                Click(wizard, "btnSelectAll");
                // Only MemoryBox dialogs go to answer; all others are closed. Export passes null
                // as answer, so it needs no MemoryBox to open during an export.
                WithDialogs(() => Click(wizard, "finishButton"), dialog =>
                {
                    if (dialog is MemoryBox)
                        answer(dialog);
                    else
                        dialog.Close();
                });
                // A wizard that is still visible here means Finish did not close it.
                Assert.False(wizard.Visible);
            }
        }

        static string Export(string name)
        {
            string alarmFile = Path.Combine(Dir, name + ".xml"), csvFile = Path.Combine(Dir, name + ".csv");
            File.WriteAllText(alarmFile, AlarmXml);
            // The filter "al*" leaves Al1 and Al2. csvFile2 stays empty because the thresholds go
            // to name_Thresholds.csv, which is where the tests read them.
            RunWizard(true, alarmFile, csvFile, "", "al*", null);
            return csvFile;
        }

        [Fact]
        public void ExportWritesSelectedAlarmsAndTheirThresholdsToTwoCsvFiles()
        {
            string csvFile = Export("export");

            string[] alarms = File.ReadAllLines(csvFile);
            // The three lines are the header plus Al1 and Al2; Bl3 was filtered out.
            Assert.Equal(3, alarms.Length);
            Assert.StartsWith("Alarm name;Area;", alarms[0]);
            Assert.StartsWith("Al1;Boiler;", alarms[1]);
            Assert.StartsWith("Al2;Pump;", alarms[2]);
            string[] thresholds = File.ReadAllLines(Path.Combine(Dir, "export_Thresholds.csv"));
            // The four lines are the header, High and Low of Al1, and Dry of Al2, so row 3 belongs
            // to Al2.
            Assert.Equal(4, thresholds.Length);
            Assert.StartsWith("Alarm name;", thresholds[0]);
            Assert.Contains("\"Too hot; stop\"", thresholds[1]);
            Assert.StartsWith("Al2;", thresholds[3]);
        }

        // Opens the wizard at the export file page, with an alarm file and a CSV file of the given name.
        static Form1 ExportFilePage(string name)
        {
            string alarmFile = Path.Combine(Dir, name + ".xml");
            File.WriteAllText(alarmFile, AlarmXml);
            // The caller owns the wizard and must dispose it. No mode is chosen here, so the start
            // page's default mode leads to the export file page.
            Form1 wizard = new Form1();
            wizard.Show();
            Application.DoEvents();
            Click(wizard, "nextButton");
            Find<TextBox>(wizard, "txtAlarmFile").Text = alarmFile;
            Find<TextBox>(wizard, "txtCSVFile").Text = Path.Combine(Dir, name + ".csv");
            return wizard;
        }

        [Fact]
        public void ChangingTheModeShowsTheFilePageOfTheNewMode()
        {
            using (Form1 wizard = ExportFilePage("mode"))
            {
                Click(wizard, "backButton");
                Find<RadioButton>(wizard, "rbImport").Checked = true;
                Click(wizard, "nextButton");

                // After the mode change, the file page shows the import label, starts with an
                // empty alarm file box, and shows the second CSV box, which only import fills.
                Assert.Equal(global::AlarmsImpExp.Properties.Resources.strImpLabelAlarmFile, Find<Label>(wizard, "lblAlarmFile").Text);
                Assert.Equal("", Find<TextBox>(wizard, "txtAlarmFile").Text);
                Assert.True(Find<TextBox>(wizard, "txtCSVFile2").Visible);
            }
        }

        [Fact]
        public void ImportOfExportedFilesGivesTheSameAlarmsBack()
        {
            string csvFile = Export("roundtrip");
            string newAlarmFile = Path.Combine(Dir, "new.xml");

            // The empty filter imports every alarm in the CSV file, that is Al1 and Al2.
            RunWizard(false, newAlarmFile, csvFile, Path.Combine(Dir, "roundtrip_Thresholds.csv"), "", null);

            XElement expected = XElement.Parse(AlarmXml);
            // Bl3 was never exported, so it is dropped from the expected list. XNode.DeepEquals
            // compares attributes in order and by value, so the import must write the same
            // attributes in the same order and leave out those absent from the source, such as Var
            // on Al2.
            expected.Elements().Last().Remove();
            Assert.True(XNode.DeepEquals(expected, XElement.Load(newAlarmFile)));
        }

        [Fact]
        public void ReturningToTheImportAlarmsOffersFinishOnlyAfterANewSelection()
        {
            string csvFile = Export("return");
            using (Form1 wizard = new Form1())
            {
                wizard.Show();
                Application.DoEvents();
                Find<RadioButton>(wizard, "rbImport").Checked = true;
                Click(wizard, "nextButton");
                Find<TextBox>(wizard, "txtAlarmFile").Text = Path.Combine(Dir, "return_target.xml");
                Find<TextBox>(wizard, "txtCSVFile").Text = csvFile;
                Find<TextBox>(wizard, "txtCSVFile2").Text = Path.Combine(Dir, "return_Thresholds.csv");
                Click(wizard, "nextButton");
                Find<ListBox>(wizard, "lstBoxAlarms").Focus();
                Click(wizard, "btnSelectAll");
                Click(wizard, "backButton");
                Click(wizard, "nextButton");

                // Going Back and then Next again clears the earlier selection, and with nothing
                // selected Finish stays disabled.
                Assert.Empty(Find<ListBox>(wizard, "lstBoxAlarms").SelectedItems);
                Assert.False(Find<Button>(wizard, "finishButton").Enabled);
            }
        }

        [Fact]
        public void ReturningToTheExportAlarmsFiltersTheWholeFileAgain()
        {
            using (Form1 wizard = ExportFilePage("again"))
            {
                Click(wizard, "nextButton");
                Find<ListBox>(wizard, "lstBoxAlarms").Focus();
                Find<TextBox>(wizard, "txtFilter").Text = "al*";
                Click(wizard, "btnFilter");
                Click(wizard, "btnSelectAll");
                Click(wizard, "backButton");
                Click(wizard, "nextButton");
                Find<TextBox>(wizard, "txtFilter").Text = "";
                Click(wizard, "btnFilter");

                // The empty filter lists Bl3 again, so the list is refilled from the whole alarm
                // file, not from the earlier "al*" result.
                Assert.Equal(new[] { "Al1", "Al2", "Bl3" }, Find<ListBox>(wizard, "lstBoxAlarms").Items.Cast<string>());
            }
        }

        [Fact]
        public void ImportAsksBeforeOverwritingAnExistingAlarm()
        {
            string csvFile = Export("existing");
            string alarmFile = Path.Combine(Dir, "existing_target.xml");
            File.WriteAllText(alarmFile, "<AlarmList><Alarm Name=\"Al1\" Area=\"Old\" /><Alarm Name=\"Al2\" Area=\"Old\" /></AlarmList>");
            // The first question is answered No and the second Yes.
            Queue<string> answers = new Queue<string>(new[] { "No", "Yes" });
            List<string> asked = new List<string>();

            RunWizard(false, alarmFile, csvFile, Path.Combine(Dir, "existing_Thresholds.csv"), "", dialog =>
            {
                asked.Add(dialog.Controls.OfType<Label>().Single().Text);
                ClickButtonWithText(dialog, answers.Dequeue());
            });

            // The wizard asks one question for each alarm already in the target. Al1 is asked
            // first and keeps Area "Old" after No. Al2 is replaced after Yes by the exported Pump
            // alarm with its single Dry threshold.
            Assert.Equal(2, asked.Count);
            Assert.Contains("Al1", asked[0]);
            XElement[] result = XElement.Load(alarmFile).Elements("Alarm").ToArray();
            Assert.Equal("Old", (string)result[0].Attribute("Area"));
            Assert.Equal("Pump", (string)result[1].Attribute("Area"));
            Assert.Single(result[1].Elements("Threshold"));
        }
    }
}

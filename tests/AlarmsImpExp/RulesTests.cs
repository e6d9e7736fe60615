/*
 * Checks three parts of AlarmsImpExp: the wildcard matcher LibFunctions.MatchPattern, how
 * Form1.SetStandardSeparator picks m_strSeparator from the file's encoding and the settings, and a
 * save and reload of the roaming settings. The last two change the static
 * AppConfigurationManager.cSection, which other tests also read. The "WinForms" collection keeps
 * these classes from running in parallel with each other.
 */
using System.Globalization;
using System.IO;
using System.Text;
using AlarmsImpExp;
using Xunit;

namespace Tests.AlarmsImpExp
{
    [Collection("WinForms")]
    public class RulesTests
    {
        [Fact]
        public void MatchPatternTakesWildcardsIgnoresCaseAndMatchesAllOnEmptyPattern()
        {
            Assert.True(LibFunctions.MatchPattern("alarm1", "AL*"));
            Assert.True(LibFunctions.MatchPattern("Pump2", "pump?"));
            // "?" stands for exactly one character, so the two digits of "Pump12" do not match.
            // "xalarm" failing "al*" shows the pattern is tied to the start of the name.
            Assert.False(LibFunctions.MatchPattern("Pump12", "pump?"));
            Assert.False(LibFunctions.MatchPattern("xalarm", "al*"));
            // "." is taken literally, not as any character, so "a.b" does not match "a+b".
            Assert.False(LibFunctions.MatchPattern("a+b", "a.b"));
            Assert.True(LibFunctions.MatchPattern("anything", ""));
        }

        [Fact]
        public void SeparatorIsTabForUnicodeFileElseListSeparatorWhenChosenElseConfigured()
        {
            using (Form1 wizard = new Form1())
            {
                string unicode = Path.GetTempFileName(), plain = Path.GetTempFileName();
                File.WriteAllText(unicode, "a\tb", Encoding.Unicode);
                File.WriteAllText(plain, "a;b", Encoding.UTF8);
                AppConfigElement settings = AppConfigurationManager.cSection.AppElement;
                // The configured '|' is what the last assert expects once UseStdSeparator is off.
                // While it is on, a UTF-16 file still gets a tab and the UTF-8 file gets the
                // culture's list separator.
                settings.ColumnSeparator = '|';
                settings.UseStdSeparator = true;

                wizard.SetStandardSeparator(unicode);
                Assert.Equal("\t", wizard.m_strSeparator);
                wizard.SetStandardSeparator(plain);
                Assert.Equal(CultureInfo.CurrentCulture.TextInfo.ListSeparator, wizard.m_strSeparator);
                settings.UseStdSeparator = false;
                wizard.SetStandardSeparator(plain);
                Assert.Equal("|", wizard.m_strSeparator);
            }
        }

        [Fact]
        public void SettingsAreSavedAndReadBack()
        {
            AppConfigurationManager.GetRoamingConfiguration();
            AppConfigurationManager.cSection.AppElement.ColumnSeparator = ',';
            AppConfigurationManager.cSection.AppElement.UseStdSeparator = true;
            AppConfigurationManager.SaveRoamingConfiguration();

            // Clearing cSection makes GetRoamingConfiguration set it up again, so the asserts read
            // the values back from the saved configuration rather than from the objects just
            // changed.
            AppConfigurationManager.cSection = null;
            AppConfigurationManager.GetRoamingConfiguration();

            Assert.Equal(',', AppConfigurationManager.cSection.AppElement.ColumnSeparator);
            Assert.True(AppConfigurationManager.cSection.AppElement.UseStdSeparator);
        }
    }
}

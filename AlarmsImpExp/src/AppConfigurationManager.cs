using System;
using System.Configuration;

namespace AlarmsImpExp
{
    /// <summary>
    /// Holds one shared section; GetRoamingConfiguration must run before SaveRoamingConfiguration,
    /// which reads cSection and throws NullReferenceException if it is still null. A section that
    /// can't be read leaves the defaults in cSection.
    /// </summary>
    static public class AppConfigurationManager
    {
        // assign section name
        private static string sectionName = "appElement";
        // associate the custom XML elements, and properties, with names
        private static string sSep = "ColumnSeparator";
        private static string sStdSep = "UseStdSeparator";
        public static AppSection cSection = null;
        // Get the section for user settings, if doesn't exist, create a default one
        public static void GetRoamingConfiguration()
        {
            // read private settings
            Configuration rConfig = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoaming);

            // Reopening the per-user roaming file through a file map with
            // ConfigurationUserLevel.None reads that file alone as the configuration, so the
            // section stays editable here.
            string configPath = rConfig.FilePath;
            ExeConfigurationFileMap map = new ExeConfigurationFileMap();
            // point to the configuration file
            map.ExeConfigFilename = configPath;
            // get local mapped application configuration
            Configuration config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);

            // Only ConfigurationErrorsException is caught; on it cSection holds the defaults, or
            // a section that was never saved.
            try
            {
                // get section
                cSection = (AppSection)config.GetSection(sectionName);
                // check for nulls
                if (cSection is null)
                {
                    // Create default values
                    cSection = new AppSection();
                    // MachineToLocalUser lets the section be defined at user level, which saving
                    // into a roaming user file requires.
                    cSection.SectionInformation.AllowExeDefinition = ConfigurationAllowExeDefinition.MachineToLocalUser;
                    cSection.SectionInformation.AllowOverride = true;
                    // ForceSave writes the section even when every value equals its default, so
                    // the file always gets an explicit entry.
                    cSection.SectionInformation.ForceSave = true;
                    // Tab is also the attribute default, so a missing attribute reads back the
                    // same value.
                    cSection.AppElement.ColumnSeparator = '\t';
                    cSection.AppElement.UseStdSeparator = false;
                    // Save the new section.
                    config.Sections.Add(sectionName, cSection);
                    // saving
                    config.Save(ConfigurationSaveMode.Modified);
                    // refreshing
                    ConfigurationManager.RefreshSection(sectionName);
                }
            }
            catch (ConfigurationErrorsException ex)
            {
                // Errors are only written to the console; the caller gets no signal of failure.
                Console.WriteLine("[Exception error: {0}]", ex.ToString());
                if (cSection is null)
                    cSection = new AppSection();
            }
        }
        // Save section for user settings
        public static void SaveRoamingConfiguration()
        {
            // read private settings
            Configuration rConfig = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoaming);
            // A fresh roaming configuration is opened, so values are copied from the shared
            // cSection rather than saving that object itself.
            try
            {
                // get section
                AppSection cSection = (AppSection)rConfig.GetSection(sectionName);
                // check for nulls
                if (cSection is null)
                {
                    // Create default values
                    cSection = new AppSection();
                    cSection.SectionInformation.AllowExeDefinition = ConfigurationAllowExeDefinition.MachineToLocalUser;
                    cSection.SectionInformation.AllowOverride = true;
                    cSection.SectionInformation.ForceSave = true;
                    // Save the new section.
                    rConfig.Sections.Add(sectionName, cSection);
                }

                // change section values
                cSection.AppElement.ColumnSeparator = AppConfigurationManager.cSection.AppElement.ColumnSeparator;
                // Modified mode writes only changed values, so these copies must come before Save.
                cSection.AppElement.UseStdSeparator = AppConfigurationManager.cSection.AppElement.UseStdSeparator;

                // save settings
                rConfig.Save(ConfigurationSaveMode.Modified);
                // refresh
                ConfigurationManager.RefreshSection(sectionName);
            }
            catch (ConfigurationErrorsException ex)
            {
                Console.WriteLine("[Exception error: {0}]", ex.ToString());
            }
        }
    }
}

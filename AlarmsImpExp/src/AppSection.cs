using System.Configuration;

namespace AlarmsImpExp
{
    // define configuration section
    public class AppSection : ConfigurationSection
    {
        // constructor
        public AppSection() { }

        // section appSettings element
        [ConfigurationProperty("appSettings")]
        // Custom "AppConfigElement" element
        public AppConfigElement AppElement
        {
            // The element is stored under the XML name "appSettings" inside the section, not under
            // "appElement".
            get { return (AppConfigElement)this["appSettings"]; }
            set { this["appSettings"] = value; }
        }
    }
}

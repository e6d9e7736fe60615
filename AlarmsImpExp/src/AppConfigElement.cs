/*
 * Describes a configuration element with two optional settings, a column separator defaulting to
 * tab and a flag defaulting to false, both stored in the base class property bag.
 */
using System;
using System.Configuration;

namespace AlarmsImpExp
{
    public class AppConfigElement : ConfigurationElement
    {
        // constructors
        public AppConfigElement() { }

        public AppConfigElement(char columnsep, Boolean usestdsep)
        {
            ColumnSeparator = columnsep;
            UseStdSeparator = usestdsep;
        }

        // section "appElement" properties
        [ConfigurationProperty("ColumnSeparator", DefaultValue = '\t', IsRequired = false)]
        public char ColumnSeparator
        {
            // The key must match the attribute name exactly, or the lookup fails; an unset value
            // reads back as the declared default, tab.
            get { return (char)this["ColumnSeparator"]; }
            set { this["ColumnSeparator"] = value; }
        }

        // section "appElement" properties
        [ConfigurationProperty("UseStdSeparator", DefaultValue = false, IsRequired = false)]
        public Boolean UseStdSeparator
        {
            get { return (Boolean)this["UseStdSeparator"]; }
            set { this["UseStdSeparator"] = value; }
        }
    }
}

/*
 * Defines a configuration section that holds an unnamed default collection of
 * TheResourceValueCollection entries and exposes it as KeyValues for lookup by key.
 */
using System;
using System.Configuration;

namespace  QUASATOR.Common
{

    public class ErrorCodeConfig : ConfigurationSection
    {
        /// <summary>
        /// An empty name with IsDefaultCollection lets entries sit directly inside the section
        /// element, with no wrapping collection element.
        /// </summary>
        private static readonly ConfigurationProperty s_property = new ConfigurationProperty(
                                                    String.Empty, typeof(TheResourceValueCollection),
                                                    null, ConfigurationPropertyOptions.IsDefaultCollection);

        [ConfigurationProperty("", IsDefaultCollection = true)]
        public TheResourceValueCollection KeyValues
        {
            get
            { return (TheResourceValueCollection)base[s_property]; }
        }
    }
}

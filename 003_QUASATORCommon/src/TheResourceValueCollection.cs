using System.Configuration;

namespace QUASATOR.Common
{
    /// <summary>
    /// The add elements of a message file (Config\ErrorCode.config, Config\Resource.config), keyed
    /// by name.
    /// </summary>
    public class TheResourceValueCollection : ConfigurationElementCollection
    {
        /// <summary>
        /// The element of that name, or null when the file has none.
        /// </summary>
        public new TheResourceValueElement this[string name]
        {
            get { return (TheResourceValueElement)BaseGet(name); }
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new TheResourceValueElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((TheResourceValueElement)element).Name;
        }
    }

    /// <summary>
    /// One text in both languages: &lt;add name="..." ChineseValue="..." EnglishValue="..."/&gt;.
    /// </summary>
    public class TheResourceValueElement : ConfigurationElement
    {
        [ConfigurationProperty("name", IsRequired = true, IsKey = true)]
        public string Name
        {
            get { return (string)base["name"]; }
        }

        [ConfigurationProperty("ChineseValue")]
        public string ChineseValue
        {
            get { return (string)base["ChineseValue"]; }
        }

        [ConfigurationProperty("EnglishValue")]
        public string EnglishValue
        {
            get { return (string)base["EnglishValue"]; }
        }
    }
}

/*
 * Loads an XML configuration file into named key/value sections and writes them back. The
 * constructor turns each child element of the <configuration> root into a section through
 * ParseAppSettingsSection. When the file does not exist, it starts an in-memory document with one
 * empty appSettings section instead. Callers change values through the sections, merge or replace
 * whole sections with Join and AddSection, and then call SaveDocument. SaveDocument rebuilds each
 * section's <add> entries with SyncSettingsSection and writes the document to the constructor's
 * file name.
 */
using System;
using System.Xml;
using System.IO;
using System.Collections.Generic;

namespace Special.Configuration
{	
	public class ConfigurationFile
	{
		/// <summary>
		/// Keys use StringComparer.InvariantCultureIgnoreCase, so "Port" and "port" name the same
		/// entry.
		/// </summary>
		public class ConfigurationSettingsSection : Dictionary<string, string>
		{
            private string _Name;
			internal ConfigurationSettingsSection(string name) : base(StringComparer.InvariantCultureIgnoreCase)
			{
				this.Name = name;				
			}

            public string Name
            {
                get { return _Name; }
                private set { _Name = value; }
            }

            public new void Add(string key, string value)
            {
                base.Add(key, value);
            }

            /// <summary>
            /// Reading never throws for a missing key: with "Port"="80" stored, this["port"] gives
            /// "80", while this["Host"] or a key holding null gives the empty string.
            /// </summary>
            public new string this[string key]
            {
                get{ 
					if(!ContainsKey(key)) return "";
					string value = base[key];
					if(value == null) return "";
					else return value;
				}
                set{ base[key] = value; }

            }

			/// <summary>
			/// Compares with ==, which is case-sensitive, so for a stored "Port", Contains("port")
			/// is false while ContainsKey("port") is true.
			/// </summary>
			public bool Contains(string key)
			{
				foreach(string s in Keys)
				{
					if(s == key) return true;
				}
				return false;			
			}
		}

		public class AppSettingsSection : ConfigurationSettingsSection
		{
			internal AppSettingsSection() : base("appSettings")
			{
				
			}
		}

		private XmlDocument xmlDocument;
		private string fileName;

		/// <summary>
		/// Section names use the default case-sensitive comparer, unlike the keys inside each
		/// section.
		/// </summary>
		private Dictionary<string, ConfigurationSettingsSection> sections = new Dictionary<string,ConfigurationSettingsSection>();

		public ConfigurationFile(string fileName)
		{            
			if(fileName == null) throw new ArgumentNullException("fileName");            
			xmlDocument = new XmlDocument();
			// Without a resolver, loading does not fetch external resources such as a referenced
			// DTD.
			xmlDocument.XmlResolver = null;

			FileInfo info = new FileInfo(fileName);

			// No file is created here; the new document stays in memory until SaveDocument writes
			// it.
			if(!info.Exists)
			{
				XmlElement element = xmlDocument.CreateElement("configuration");

				xmlDocument.AppendChild(element);

				XmlElement appSettings = xmlDocument.CreateElement("appSettings");

				element.AppendChild(appSettings);

				AppSettingsSection section = new AppSettingsSection();
                sections.Add(section.Name, section);
			}
			else
			{
				xmlDocument.Load(fileName);

				XmlNode configNode = xmlDocument["configuration"];

				if(configNode == null) throw new ArgumentException("File does not contain <configuration> section.");
			

				// Every child element of <configuration> becomes a section; comments and text are
				// skipped. A second element with the same name makes Dictionary.Add throw
				// ArgumentException.
				foreach(XmlNode node in configNode.ChildNodes)
				{
					if(node.NodeType != XmlNodeType.Element) continue;
					ConfigurationSettingsSection section;

					if(node.Name == "appSettings") section = new AppSettingsSection();
					else section = new ConfigurationSettingsSection(node.Name);

                    sections.Add(section.Name, section);

					ParseAppSettingsSection(section, node);
				}
			}

			this.fileName = fileName;
		}

        public IEnumerable<ConfigurationSettingsSection> Sections
        {
            get { return sections.Values; }
        }

        /// <summary>
        /// A new name adds the passed object itself. An existing name keeps its section and copies
        /// every key into it, overwriting equal keys and leaving the others.
        /// </summary>
        public void Join(ConfigurationSettingsSection section)
        {
            if(!sections.ContainsKey(section.Name)) sections.Add(section.Name, section);
            else
            {
                ConfigurationSettingsSection thisSection = sections[section.Name];

                foreach(string key in section.Keys)
                {
                    thisSection[key] = section[key];
                }
            }
        }

		public AppSettingsSection AppSettings
		{
			get 
			{ 
                // Throws KeyNotFoundException when a loaded file has no <appSettings> element,
                // because only the missing-file path creates one.
                return sections["appSettings"] as AppSettingsSection;
			}
		}

        public string FileName
        {
            get { return fileName; }
        }

		private void ParseAppSettingsSection(ConfigurationSettingsSection section, XmlNode settingsNode)
		{
			foreach(XmlNode settingNode in settingsNode.ChildNodes)
			{
				if(settingNode.Name.ToLower() == "add")
				{
					XmlAttribute keyAttr = settingNode.Attributes["key"];
					XmlAttribute valueAttr = settingNode.Attributes["value"];

					// If the same key appears twice, the later <add> wins, because the indexer set
					// replaces the value. An <add> with neither attribute, such as a connection
					// string's, is not a key/value entry and is left to the file.
					if(keyAttr == null && valueAttr == null) continue;
					// Exactly one attribute present counts as malformed and aborts the whole load.
					if(keyAttr == null || valueAttr == null) throw new XmlException("<add> tag should contain 'key' as 'value' attributes.");

					section[keyAttr.Value] = valueAttr.Value;
				}
			}
		}

		private void SyncSettingsSection(XmlNode settingsNode, ConfigurationSettingsSection section)
		{
			// Only the <add key value> entries are rewritten; the node's attributes, comments and
			// other children stay as they were.
			for(int i = settingsNode.ChildNodes.Count - 1; i >= 0; i--)
				if(settingsNode.ChildNodes[i].Name.ToLower() == "add" && settingsNode.ChildNodes[i].Attributes["key"] != null)
					settingsNode.RemoveChild(settingsNode.ChildNodes[i]);

			// New entries go after the remaining children, in the dictionary's enumeration order.
			foreach(KeyValuePair<string, string> pair in section)
			{
				XmlNode node = settingsNode.OwnerDocument.CreateElement("add");
				XmlAttribute key   = settingsNode.OwnerDocument.CreateAttribute("key");
				XmlAttribute value = settingsNode.OwnerDocument.CreateAttribute("value");

				key.Value   = pair.Key;
				value.Value = pair.Value;

				node.Attributes.Append(key);
				node.Attributes.Append(value);

				settingsNode.AppendChild(node);
			}
		}

		public void SaveDocument()
		{
			this.SaveDocument(this.fileName);
		}

		private void SaveDocument(string fileName)
		{			
			XmlNode configNode = xmlDocument["configuration"];

			foreach(ConfigurationSettingsSection section in this.Sections)
			{
				// A section with no element of its name, such as one added by Join or AddSection,
				// gets an empty element appended under <configuration> first.
				XmlNode settingsNode = configNode[section.Name];

				if(settingsNode == null)
				{
					settingsNode = xmlDocument.CreateElement(section.Name);

					configNode.AppendChild(settingsNode);
				}

				SyncSettingsSection(settingsNode, section);
			}

			xmlDocument.Save(fileName);
		}

        /// <summary>
        /// Unlike Join, this replaces a same-named section outright and drops its earlier keys.
        /// </summary>
        internal void AddSection(ConfigurationSettingsSection section)
        {
            sections[section.Name] = section;
        }
	}	
}

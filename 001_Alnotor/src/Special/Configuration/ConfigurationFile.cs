/*
 * Loads an XML configuration file into an in-memory key/value table and writes edits back. The
 * constructor parses the add entries under configuration/appSettings into AppSettings. Callers
 * change values through that table, and SaveDocument copies the table into the retained
 * XmlDocument before saving it to the same path. A missing file yields an empty document that
 * exists only in memory until the first save.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;

namespace Special.Configuration
{
	/// <summary>
	/// Custom configuration file handler.
	/// </summary>
	public class ConfigurationFile
	{		
		/// <summary>
		/// A Hashtable keyed by setting name. Its string indexer returns an empty string, not null,
		/// for an absent key or a non-string value, so callers test for "".
		/// </summary>
		public class AppSettingsSection : Hashtable
		{
			internal AppSettingsSection()
			{}

			public void Add( string key, string value )
			{
				// Hashtable.Add throws on an existing key, so a file with two add entries for one
				// key makes the constructor fail.
				base.Add(key, value);
			}

			public string this[ string key ]
			{
				get 
				{
					string value = base[key] as string;
					if(value == null) return "";
					return value;
				}
				set 
				{
					// Adds or replaces without that check.
					base[key] = value;
				}
			}

			public bool Contains( string key )
			{
				// Plain string equality, so the match is case-sensitive.
				foreach (string aKey in Keys)
				{
					if (aKey == key) return true;
				}
				return false;
			}
		}

		XmlDocument xmlDocument;
		string fileName;
		AppSettingsSection appSettings = new AppSettingsSection();

		public ConfigurationFile( string fileName )
		{
			if( fileName == null ) throw new ArgumentNullException("fileName");

			xmlDocument = new XmlDocument();
			FileInfo fileInfo = new FileInfo(fileName);
			// Nothing is written here; the file appears only when SaveDocument runs.
			if (!fileInfo.Exists)
			{ // create empty xml document
				XmlElement configurationSection = xmlDocument.CreateElement("configuration");
				xmlDocument.AppendChild(configurationSection);

				XmlElement appSettingsSection = xmlDocument.CreateElement("appSettings");
				configurationSection.AppendChild(appSettingsSection);
			}
			else
			{ // load this xml document
				xmlDocument.Load(fileName);
				XmlNode configurationNode = xmlDocument["configuration"];
				// A document without a configuration root element is rejected; a missing
				// appSettings section is allowed and leaves the table empty.
				if( configurationNode == null ) throw new ArgumentException("File does not contain <configuration> section.");

				XmlNode appSettingsNode = configurationNode["appSettings"];
				if( appSettingsNode != null ) ParseAppSettingsSection(appSettingsNode);
			}
			this.fileName = fileName;
		}		

		public AppSettingsSection AppSettings 
		{ 
			get 
			{ 
				return appSettings;
			}
		}

		public string FileName
		{
			get
			{
				return fileName;
			}
		}

		private void ParseAppSettingsSection( XmlNode appSettingsNode )
		{
			foreach( XmlNode node in appSettingsNode.ChildNodes )
			{
				// Element names are matched case-insensitively; comments, text and other elements
				// such as remove or clear are skipped.
				if( node.Name.ToLower() != "add" ) continue;
				XmlAttribute keyAttribute = node.Attributes["key"];
				XmlAttribute valueAttribute = node.Attributes["value"];
				// An add element lacking either attribute stops loading with an XmlException.
				if( keyAttribute == null || valueAttribute == null ) throw new XmlException("<add> tag should contain 'key' as 'value' attributes.", null);
				appSettings.Add(keyAttribute.Value, valueAttribute.Value);
			}			
		}		

		private void SyncAppSettingsSection( XmlNode appSettingsNode )
		{ // clear appSettings node
			// Only the <add> entries are rewritten; the section's attributes and other children
			// stay. They are rebuilt in Hashtable enumeration order, not the file's original order.
			for( int i = appSettingsNode.ChildNodes.Count - 1; i >= 0; i-- )
				if( appSettingsNode.ChildNodes[i].Name.ToLower() == "add" ) appSettingsNode.RemoveChild(appSettingsNode.ChildNodes[i]);
			foreach( DictionaryEntry entry in appSettings )
			{
				XmlNode node = appSettingsNode.OwnerDocument.CreateElement("add");
				XmlAttribute keyAttribute = appSettingsNode.OwnerDocument.CreateAttribute("key");					
				XmlAttribute valueAttribute = appSettingsNode.OwnerDocument.CreateAttribute("value");

				keyAttribute.Value = entry.Key as string;
				valueAttribute.Value = entry.Value as string;
				node.Attributes.Append(keyAttribute);
				node.Attributes.Append(valueAttribute);

				appSettingsNode.AppendChild(node);
			}
		}

		public void SaveDocument()
		{
			SaveDocument( this.fileName );
		}

		private void SaveDocument(string fileName)
		{
			XmlNode configurationSection = xmlDocument["configuration"];

			// handle 'appSettings' section
			XmlNode appSettingsSection = configurationSection["appSettings"];
			// A file loaded without appSettings gets the section appended at save time.
			if( appSettingsSection == null ) 
			{
				appSettingsSection = xmlDocument.CreateElement("appSettings");
				configurationSection.AppendChild(appSettingsSection);
			}
			SyncAppSettingsSection(appSettingsSection);

			// Overwrites the file at the path given to the constructor.
			xmlDocument.Save( fileName );
		}
	}
}

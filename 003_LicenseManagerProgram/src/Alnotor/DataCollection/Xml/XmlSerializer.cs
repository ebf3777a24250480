using System;
using System.Collections;
using System.Reflection;
using System.Xml;

namespace Alnotor.DataCollection.Xml
{
	/// <summary>
	/// Rebuilds an object from the XML text the terminals server sends. Each element that stands
	/// for a value names its type in the attribute "type" (no attribute means null). A simple type
	/// (text, number, bool, date) is read from the element's text; any other type is created and
	/// filled from its child elements: one with a "name" attribute sets that field or property,
	/// one without is added to the object as a list item. For example
	/// &lt;Object type="Alnotor.Warehouse.DeviceInfoCollection"&gt;
	///   &lt;Item type="Alnotor.Warehouse.DeviceInfo"&gt;
	///     &lt;Value name="DeviceId" type="System.String"&gt;T1&lt;/Value&gt;
	///     &lt;Value name="licensed" type="System.Boolean"&gt;true&lt;/Value&gt;
	/// </summary>
	public class XmlSerializer
	{
		public object Deserialize(string xml)
		{
			XmlDocument document = new XmlDocument();
			document.XmlResolver = null;
			document.LoadXml(xml);
			return ReadValue(document.DocumentElement);
		}

		static object ReadValue(XmlElement element)
		{
			if (!element.HasAttribute("type"))
				return null;
			Type type = FindType(element.GetAttribute("type"));
			if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(DateTime) || type == typeof(decimal))
				return Convertion.Convert(element.InnerText, type);

			object result = Activator.CreateInstance(type, true);
			foreach (XmlNode node in element.ChildNodes)
			{
				XmlElement child = node as XmlElement;
				if (child == null)
					continue;
				object value = ReadValue(child);
				if (!child.HasAttribute("name"))
					((IList)result).Add(value);
				else if (result is IExpandable)
					((IExpandable)result).SetField(child.GetAttribute("name"), value);
				else
					type.GetProperty(child.GetAttribute("name")).SetValue(result, value, null);
			}
			return result;
		}

		static Type FindType(string name)
		{
			Type type = Type.GetType(name);
			Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
			for (int i = 0; type == null && i < assemblies.Length; i++)
				type = assemblies[i].GetType(name);
			if (type == null)
				throw new XmlException("Unknown type '" + name + "'.");
			return type;
		}
	}
}

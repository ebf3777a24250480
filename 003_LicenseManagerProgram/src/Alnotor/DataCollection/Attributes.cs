using System;

namespace Alnotor.DataCollection
{
	/// <summary>
	/// The kind of entity a class describes.
	/// </summary>
	public enum EntityTypeCode
	{
		DataObject,
		Collection,
		Value,
		ExtendedField
	}

	/// <summary>
	/// Application Identifier of an EAN128 barcode that a field takes its value from.
	/// </summary>
	public enum Ean128AI
	{
		None
	}

	/// <summary>
	/// The name shown for a class or property, for one culture or, without one, for all.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = true)]
	public class LocalizedNameAttribute : Attribute
	{
		public LocalizedNameAttribute(string name) : this(name, "") { }

		public LocalizedNameAttribute(string name, string culture)
		{
			Name = name;
			Culture = culture;
		}

		public string Name { get; private set; }
		public string Culture { get; private set; }
	}

	/// <summary>
	/// A description of a class or property, for one culture or, without one, for all.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = true)]
	public class SummaryAttribute : Attribute
	{
		public SummaryAttribute(string text) : this(text, "") { }

		public SummaryAttribute(string text, string culture)
		{
			Text = text;
			Culture = culture;
		}

		public string Text { get; private set; }
		public string Culture { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class EntityTypeAttribute : Attribute
	{
		public EntityTypeAttribute(EntityTypeCode code)
		{
			Code = code;
		}

		public EntityTypeCode Code { get; private set; }
	}

	/// <summary>
	/// The full name of the type that an entity is bound to.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class EntityBindAttribute : Attribute
	{
		public EntityBindAttribute(string typeName)
		{
			TypeName = typeName;
		}

		public string TypeName { get; private set; }
	}

	/// <summary>
	/// Marks the property that is the primary key of its entity.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class PrimaryAttribute : Attribute
	{
	}
}

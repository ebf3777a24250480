namespace Alnotor.Warehouse
{
	using System;
	using Alnotor.DataCollection;
    using System.Runtime.Serialization;
    using System.Collections;
	using System.Security.Cryptography;

	#region FieldInfo class definition

	
	/// <summary>
	/// Описание дополнительного поля.
	/// </summary>
	[LocalizedName("FieldInfo")]
	[Summary("Описание дополнительного поля", "")]
	[EntityType(EntityTypeCode.Value)]
	[EntityBind("Alnotor.Warehouse.FieldInfo")]
	[System.Runtime.InteropServices.Guid("88d89afd-8a91-46ce-80de-bb5f45135e88")]
	[System.Runtime.InteropServices.ProgId("Alnotor.Warehouse.FieldInfo")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class FieldInfo: ISerializable
	{
		#region Class implementation
		/// <summary>
		/// Initializes a new instance of the Alnotor.Warehouse.FieldInfo class.
		/// </summary>
		public FieldInfo()
		{
		}

	    /// <summary>
	    /// Reads every entry into a table so that a missing entry leaves its member at its default
	    /// and does not throw.
	    /// </summary>
	    private FieldInfo(SerializationInfo info, StreamingContext context)
	    {
            Hashtable values = new Hashtable();
            foreach (SerializationEntry entry in info)
                values.Add(entry.Name, entry.Value);
            if (values.Contains("fieldName")) this.fieldName = Convertion.Convert(values["fieldName"], typeof(string)) as string;
            if (values.Contains("fieldType")) this.fieldType = (TypeCode)Convertion.Convert(values["fieldType"], typeof(TypeCode));
            if (values.Contains("valueTemplate")) this.valueTemplate = Convertion.Convert(values["valueTemplate"], typeof(string)) as string;
            if (values.Contains("eanAI")) this.eanAI = (Ean128AI)Convertion.Convert(values["eanAI"], typeof(Ean128AI));
	    }

	    private string fieldName;
		/// <summary>
		/// Gets or sets the value of <see cref="Alnotor.Warehouse.FieldInfo.FieldName" /> property.
		/// </summary>
		[LocalizedName("FieldName")]
		[Primary]
		[Summary("Уникальное имя дополнительного поля.","")]
		public string FieldName
		{
		    get { return this.fieldName; }
		    set
			{
		        if (this.fieldName != value)
				{
		            this.fieldName = value;
		            this.OnFieldNameChanged();
		        }
		    }
		}
		
		/// <summary>
		/// Occurrs when the value of <see cref="Alnotor.Warehouse.FieldInfo.FieldName" /> property changes.
		/// </summary>
		protected virtual void OnFieldNameChanged()
		{
		}
		
		/// <summary>
		/// A null FieldName is not written; FieldType, ValueTemplate and EanAI always are.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
		    if (this.fieldName != null) info.AddValue("fieldName", this.fieldName);
		    info.AddValue("fieldType", this.fieldType);
		    info.AddValue("valueTemplate", this.valueTemplate);
		    info.AddValue("eanAI", this.eanAI);
		}
		#endregion

		#region Class specific code
		/// <summary>
		/// Defaults to String, so a field with no declared type is treated as text.
		/// </summary>
		System.TypeCode fieldType = TypeCode.String;
		/// <summary>
		/// Тип дополнительного поля.
		/// </summary>
		public System.TypeCode FieldType
		{
			get { return fieldType; }
			set { fieldType = value; }
		}

		/// <summary>
		/// TypeCode.Empty reaches the default branch and returns null, so callers must handle null.
		/// </summary>
		static public Type GetTypeFromTypeCode(System.TypeCode tc)
		{
			switch (tc)
			{
				case TypeCode.Boolean:
					return typeof(Boolean);
				case TypeCode.Byte:
					return typeof(Byte);
				case TypeCode.Char:
					return typeof(Char);

				case TypeCode.DateTime:
					return typeof(DateTime);
				case TypeCode.DBNull:
					return typeof(DBNull);
				case TypeCode.Decimal:
					return typeof(Decimal);
				case TypeCode.Double:
					return typeof(Double);

				case TypeCode.Int16:
					return typeof(Int16);
				case TypeCode.Int32:
					return typeof(Int32);
				case TypeCode.Int64:
					return typeof(Int64);

				case TypeCode.Object:
					return typeof(Object);

				case TypeCode.UInt16:
					return typeof(UInt16);
				case TypeCode.UInt32:
					return typeof(UInt32);
				case TypeCode.UInt64:
					return typeof(UInt64);

				case TypeCode.SByte:
					return typeof(SByte);
				case TypeCode.Single:
					return typeof(Single);
				case TypeCode.String:
					return typeof(String);
				default:
					return null;
			}
		}

		string valueTemplate = "";

		/// <summary>
		/// Шаблон для контроля ввода и коррекции значения дополнительного поля.
		/// </summary>
		public string ValueTemplate
		{
			get { return valueTemplate; }
			set
			{
				// Assigning null is ignored, so ValueTemplate is never null and keeps its previous
				// value.
				if (value == null) return;
				valueTemplate = value;
			}
		}

		Ean128AI eanAI = Ean128AI.None;
		/// <summary>
		/// Application Identifier из штриход EAN128, соответствующий данному полю.
		/// </summary>
		public Ean128AI EanAI
		{
			get { return eanAI; }
			set { eanAI = value; }
		}
		#endregion
	}

	#endregion
}

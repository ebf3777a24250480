namespace Alnotor.Warehouse
{
	using System;
	using System.Runtime.Serialization;
	using System.Collections;
	using Alnotor.DataCollection;
	using System.Linq;

	#region FieldValueCollection class definition


	/// <summary>
	/// Typed collection of <typeparamref name="FieldValue"/> elements.
	/// </summary>
	[EntityType(EntityTypeCode.Collection)]
	[LocalizedName("FieldValue[]")]
	[System.Runtime.InteropServices.ProgId("Alnotor.Warehouse.FieldValueCollection")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class FieldValueCollection : ThreadSafeCollection<FieldValue>, ISerializable
	{
		#region Class implementation
		/// <summary>
		/// Initializes a new instance of the <see cref="FieldValueCollection"/> class that is empty.
		/// </summary>
		public FieldValueCollection() : base()
		{
		}
		
		/// <summary>
		/// Rebuilds the list from the "_items" array written by GetObjectData; the "_count" entry
		/// is read but not used, so the element count always comes from the array itself.
		/// </summary>
		private FieldValueCollection(SerializationInfo info, StreamingContext context) :
			     base()
		{
			Array array = info.GetValue("_items", typeof(object)) as Array;
			int count = (int)Convertion.Convert(info.GetValue("_count", typeof(string)), typeof(int));
			// The items go in through List<T>'s own AddRange, so OnInsert and its duplicate check
			// do not run while deserializing.
			AddRange(array.Cast<FieldValue>());
		}
		#endregion
		
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("_items", this.ToArray());
			info.AddValue("_count", this.Count);
		}

		#region Class specific code
		/// <summary>
		/// Insert element into FieldValueCollection.
		/// </summary>
		/// <param name="index">
		/// Zero-based index at which element should be inserted.
		/// </param>
		/// <param name="obj">
		/// The <see cref="FieldValue"/> element to insert.
		/// </param>
		protected override void OnInsert(int index, FieldValue obj)
		{
			// The duplicate check runs after the base insert, so a second element with the same
			// FieldName raises ArgumentException from here.
			base.OnInsert(index,obj);
			if ( this.FindByFieldName(obj.FieldName) != null )
				throw new ArgumentException("FieldValueCollection already contains element with FieldName = "+obj.FieldName.ToString()+"."); 
		}

	    /// <summary>
		/// Adds an object to the end of the FieldValueCollection.
		/// </summary>
		/// <param name="fieldValue">
		/// The <see cref="FieldValue"/> element to be added at the end of the collection.
		/// </param>
	    public void Add(FieldValue fieldValue)
	    {
				// A NotFoundObject is stored as null, so lookups and IsEmptyAll see a missing
				// value rather than its placeholder text.
				if (fieldValue.Value is NotFoundObject) fieldValue.Value = null;
	        base.Add(fieldValue);
	    }
	    /// <summary>
		/// Adds an object to the end of the FieldValueCollection.
		/// </summary>
		/// <param name="fieldName">
		/// The name of the additional field to add value to.
		/// </param>
		/// <param name="fieldValue">
		/// The value to be added at the end of the collection.
		/// </param>
	    public void Add(string fieldName, object fieldValue)
	    {
	        FieldValue fv = new FieldValue();
	        fv.FieldName = fieldName;
				// Same rule as the other Add: a NotFoundObject value is stored as null.
				if (fieldValue is NotFoundObject) fieldValue = null;
	        fv.Value = fieldValue;
	        base.Add(fv);
	    }
		/// <summary>
		/// Checks whether the specified additional field value is present in the collection.
		/// </summary>
		/// <param name="fieldName">The name of the additional field.</param>
	    public bool Contains(string fieldName)
	    {
	        return this.FindByFieldName(fieldName) != null;
	    }
		/// <summary>
		/// Gets the specified additional field value.
		/// </summary>
		/// <param name="fieldName">The name of the additional field.</param>
		/// <returns>The <see cref="FieldValue"/> object, or <a>null</a>, if field could not be found.</returns>
	    public FieldValue FindByFieldName(string fieldName)
	    {
	        // Field names are compared with ordinal, case-sensitive string equality; a null name
	        // only matches an element whose FieldName is also null.
	        if (this.Count == 0) return null;
	        foreach (FieldValue item in this)
	            if (item.FieldName == fieldName) return item;
	        return null;
	    }
		/// <summary>
		/// Gets the value of the specified additional field.
		/// </summary>
		/// <param name="fieldName">The name of the additional field.</param>
		public object this[string fieldName]
	    {
	        // Returns null both for a field that is absent and for one whose value is null, so use
	        // Contains to tell the two apart.
	        get 
			{
				foreach (FieldValue item in this)
					if (item.FieldName == fieldName) return item.Value;
				return null;
			}
	        // Updates the first element with this name in place, or appends a new element when
	        // none exists, so assigning through the indexer never throws on a duplicate name.
	        set
			{
				if (value is NotFoundObject) value = null;
				foreach (FieldValue item in this)
				if (item.FieldName == fieldName) 
				{
					item.Value = value;
					return;
				}
				FieldValue fv = new FieldValue();
				fv.FieldName = fieldName;
				fv.Value = value;
				this.Add(fv);
	        }
	    }

		/// <summary>
		/// True when every value is null or converts to an empty string, and also true for an empty
		/// collection; for example {null, ""} gives true and {null, 0} gives false.
		/// </summary>
		public bool IsEmptyAll
		{
			get
			{
				foreach (FieldValue item in this)
				{
					if (item.Value == null || item.Value.ToString() == "")
					{
					}
					else
						return false;
				}
				return true;
			}
		}

		#endregion
	}

	#endregion

}

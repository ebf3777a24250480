namespace Alnotor.Warehouse
{
	using System;
    using System.Runtime.Serialization;
    using System.Collections;
	using System.Linq;
	using Alnotor.DataCollection;
	
	#region FieldInfoCollection class definition
	


	/// <summary>
	/// Typed collection of <typeparamref name="FieldInfo"/> elements.
	/// </summary>
	[EntityType(EntityTypeCode.Collection)]
	[LocalizedName("FieldInfo[]")]
	[System.Runtime.InteropServices.ProgId("Alnotor.Warehouse.FieldInfoCollection")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class FieldInfoCollection : ThreadSafeCollection<FieldInfo>, ISerializable
	{
		#region Class implementation
		/// <summary>
		/// Initializes a new instance of the Alnotor.Warehouse.FieldInfoCollection class that is empty.
		/// </summary>
		public FieldInfoCollection() : base()
		{
		}
		
		/// <summary>
		/// Mirrors the FieldValueCollection constructor: "_count" is read but unused, and the items
		/// go in through List&lt;T&gt;'s own AddRange, skipping OnInsert.
		/// </summary>
		private FieldInfoCollection(SerializationInfo info, StreamingContext context) :
			     base()
		{
			Array array = info.GetValue("_items", typeof(object)) as Array;
			int count = (int)Convertion.Convert(info.GetValue("_count", typeof(string)), typeof(int));
			AddRange(array.Cast<FieldInfo>());
		}
		#endregion
		
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("_items", this.ToArray());
			info.AddValue("_count", this.Count);
		}

        #region Class specific code
        /// <summary>
        /// Insert element into Alnotor.Warehouse.FieldInfoCollection.
        /// </summary>
        /// <param name="index">
        /// Zero-based index at which element should be inserted.
        /// </param>
        /// <param name="obj">
        /// The <see cref="FieldInfo"/> element to insert.
        /// </param>
        protected override void OnInsert(int index, FieldInfo obj)
        {
            // The insert happens before the duplicate check, so adding a second description with
            // the same FieldName throws ArgumentException.
            base.OnInsert(index, obj);
            if (this.FindByFieldName(obj.FieldName) != null)
                throw new ArgumentException("FieldInfoCollection already contains element with FieldName = " + obj.FieldName.ToString() + ".");
        }
        /// <summary>
        /// Checks whether the specified additional field description is present in the collection.
        /// </summary>
        /// <param name="fieldName">The name of the additional field.</param>
        public bool Contains(string fieldName)
        {
            return this.FindByFieldName(fieldName) != null;
        }
        /// <summary>
        /// Gets the additional field description.
        /// </summary>
        /// <param name="fieldName">The name of the additional field.</param>
        /// <returns>The <see cref="FieldInfo"/> object, or <a>null</a>, if field could not be found.</returns>
        public FieldInfo FindByFieldName(string fieldName)
        {
            // Names are matched with case-sensitive ordinal equality, and the first match is
            // returned.
            if (this.Count == 0) return null;
            foreach (FieldInfo item in this)
                if (item.FieldName == fieldName) return item;
            return null;
        }
        /// <summary>
        /// Gets the description of the additional field.
        /// </summary>
        /// <param name="fieldName">The name of the additional field.</param>
        /// <returns>The <see cref="FieldInfo"/> object, or <a>null</a>, if field could not be found.</returns>
        public FieldInfo this[string fieldName]
        {
            // Read-only indexer; returns null for an unknown name instead of throwing.
            get
            {
                foreach (FieldInfo item in this)
                    if (item.FieldName == fieldName) return item;
                return null;
            }
        }
        #endregion
    }

	#endregion
}

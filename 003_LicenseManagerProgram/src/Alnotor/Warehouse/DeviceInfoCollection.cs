using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

using Alnotor.DataCollection;

namespace Alnotor.Warehouse
{
	/// <summary>
	/// DeviceInfo collection class.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	[ProgId("Alnotor.Warehouse.DeviceInfoCollection")]
	[LocalizedName("DeviceInfo[]")]
	[LocalizedName("DeviceInfo[]", "ru-RU")]
	[EntityType(EntityTypeCode.Collection)]
	public class DeviceInfoCollection : ThreadSafeCollection<DeviceInfo>, ISerializable
	{
        /// <summary>
        /// Creates a new <see cref="DeviceInfoCollection"/> collection.
        /// </summary>
        public DeviceInfoCollection()
        {
        } 

        /// <summary>
        /// Rebuilds items through the inherited Insert, appending at Count, so each item passes the
        /// null and DeviceId checks again. A null entry or a repeated DeviceId in the stream makes
        /// deserialization throw.
        /// </summary>
        private DeviceInfoCollection(SerializationInfo info, StreamingContext context)
        {
            // "_items" is read as object and cast to Array; anything else yields null and leaves
            // the collection empty.
            Array	arr0 = info.GetValue("_items", typeof(object)) as Array;
            int		cnt  = (int)Convertion.Convert(info.GetValue("_count",  typeof(string)) , typeof(int));

            // автоматом не подтягивается, поскольку элементы коллекции из base не участвуют
            if (arr0 != null)
                foreach (object item in arr0)
                    base.Insert(Count, (DeviceInfo)item);
        }

        void ISerializable.
        GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Stores a snapshot array of the items and their count under the names the constructor
            // above reads.
            info.AddValue("_items", this.ToArray());
            info.AddValue("_count", this.Count);
        }

		#region Overrides
		/// <summary>
		/// Occurs before an element in the list is inserted.
		/// </summary>
		/// <param name="index">The zero-based index at which value should be inserted.</param>
		/// <param name="obj">The Object to insert.</param>
		protected override void OnInsert(int index, DeviceInfo obj)
		{
			// The base check runs first, so inserting the same instance again gets the generic
			// duplicate message. A different instance with an equal DeviceId is caught by the
			// lookup below. OnValidate has already rejected null before this runs.
			base.OnInsert(index, obj);

			// Collection supports unique indexes, inserting duplicate will throw an exception.
			if (this.FindByDeviceId(obj.DeviceId) != null)
				throw new ArgumentException("DeviceInfoCollection already contains element with DeviceId = " + obj.DeviceId + ".");
		}
		#endregion overrides
		
		#region search methods

		/// <summary>
		/// Finds the element of with the specified DeviceId.
		/// </summary>
		/// <param name="deviceId">The DeviceId to look for.</param>
		/// <returns>An element with the specified DeviceId, or null if the element isn't found.</returns>
		public DeviceInfo FindByDeviceId(string deviceId)
		{
			// An empty collection returns without enumerating, which skips taking the reader lock
			// that GetEnumerator acquires.
			if (this.Count == 0)
				return null;

			// The match uses string ==, ordinal and case-sensitive. A null deviceId finds the
			// first element whose DeviceId is null. Only the first match is returned.
			foreach (DeviceInfo deviceInfo in this)
			{
				if (deviceInfo.DeviceId == deviceId)
					return deviceInfo;
			}

			return null;
		}

		/// <summary>
		/// Finds the elements with the specified BatteryStatus.
		/// </summary>
		/// <returns>Elements with the specified BatteryStatus, or an empty collection if elements aren't found.</returns>
		public DeviceInfoCollection FindByBatteryStatus(string batteryStatus)
		{
			// The result is a new collection. Adding matches runs the usual insert checks, which
			// pass because the source already keeps DeviceIds unique.
			DeviceInfoCollection coll = new DeviceInfoCollection();

			if (this.Count == 0)
				return coll;

			foreach (DeviceInfo deviceInfo in this)
			{
				if (deviceInfo.BatteryStatus == batteryStatus)
					coll.Add(deviceInfo);
			}

			return coll;
		}

		/// <summary>
		/// Finds the elements with the specified LastInfoTime.
		/// </summary>
		/// <returns>Elements with the specified LastInfoTime, or an empty collection if elements aren't found.</returns>
		public DeviceInfoCollection FindByLastInfoTime(DateTime lastInfoTime)
		{
			DeviceInfoCollection coll = new DeviceInfoCollection();

			if (this.Count == 0)
				return coll;

			foreach (DeviceInfo deviceInfo in this)
			{
				// DateTime == compares ticks only, ignoring Kind.
				if (deviceInfo.LastInfoTime == lastInfoTime)
					coll.Add(deviceInfo);
			}

			return coll;
		}

		/// <summary>
		/// Finds the elements with the specified UserId.
		/// </summary>
		/// <returns>Elements with the specified UserId, or an empty collection if elements aren't found.</returns>
		public DeviceInfoCollection FindByUserId(string userId)
		{
			DeviceInfoCollection coll = new DeviceInfoCollection();

			if (this.Count == 0)
				return coll;

			foreach (DeviceInfo deviceInfo in this)
			{
				if (deviceInfo.UserId == userId)
					coll.Add(deviceInfo);
			}

			return coll;
		}

		/// <summary>
		/// Finds the elements with the specified WarehouseId.
		/// </summary>
		/// <returns>Elements with the specified WarehouseId, or an empty collection if elements aren't found.</returns>
		public DeviceInfoCollection FindByWarehouseId(string warehouseId)
		{
			DeviceInfoCollection coll = new DeviceInfoCollection();

			if (this.Count == 0)
				return coll;

			foreach (DeviceInfo deviceInfo in this)
			{
				if (deviceInfo.WarehouseId == warehouseId)
					coll.Add(deviceInfo);
			}

			return coll;
		}

		/// <summary>
		/// Finds the elements with the specified DocumentId.
		/// </summary>
		/// <returns>Elements with the specified DocumentId, or an empty collection if elements aren't found.</returns>
		public DeviceInfoCollection FindByDocumentId(string documentId)
		{
			DeviceInfoCollection coll = new DeviceInfoCollection();

			if (this.Count == 0)
				return coll;

			foreach (DeviceInfo deviceInfo in this)
			{
				if (deviceInfo.DocumentId == documentId)
					coll.Add(deviceInfo);
			}

			return coll;
		}

		/// <summary>
		/// Finds the elements with the specified CellId.
		/// </summary>
		/// <returns>Elements with the specified CellId, or an empty collection if elements aren't found.</returns>
		public DeviceInfoCollection FindByCellId(string cellId)
		{
			DeviceInfoCollection coll = new DeviceInfoCollection();

			if (this.Count == 0)
				return coll;

			foreach (DeviceInfo deviceInfo in this)
			{
				if (deviceInfo.CellId == cellId)
					coll.Add(deviceInfo);
			}

			return coll;
		}

		/// <summary>
		/// Finds the elements with the specified DeviceName.
		/// </summary>
		/// <returns>Elements with the specified DeviceName, or an empty collection if elements aren't found.</returns>
		public DeviceInfoCollection FindByDeviceName(string deviceName)
		{
			DeviceInfoCollection coll = new DeviceInfoCollection();

			if (this.Count == 0)
				return coll;

			foreach (DeviceInfo deviceInfo in this)
			{
				if (deviceInfo.DeviceName == deviceName)
					coll.Add(deviceInfo);
			}

			return coll;
		}
		#endregion search methods
	}
}

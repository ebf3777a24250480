using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;

using Alnotor.DataCollection;

namespace Alnotor.Warehouse
{
	/// <summary>
	/// Provides members for obtaining and manipulating a declared field dynamically.
	/// </summary>
	public abstract class Expandable: IExpandable
	{
		#region Members
        /// <summary>customer fields</summary>
		protected FieldValueCollection	fields = new FieldValueCollection();
		#endregion Members

		#region implemetation of IExpandable interface
		/// <summary>
		/// Gets the customer fields of this data entity.
		/// </summary>
		[DefaultValue("code: new Alnotor.Warehouse.FieldValueCollection()")]
		[LocalizedName("Fields")]
		public FieldValueCollection Fields
		{
			// Returns the live collection, so changes made through it are seen by GetField and
			// SetField.
			get {return fields;}
		}

		/// <summary>
		/// Searches for a property with the given name.
		/// </summary>
		/// <param name="propertyName">The name of the property.</param>
		/// <param name="declaredFields">The collection of the declared fields of the object.</param>
		/// <returns>The built-in property or the declared field with the given name, or null if neither exists.</returns>
		public System.Reflection.PropertyInfo GetProperty(string propertyName, Alnotor.Warehouse.FieldInfoCollection declaredFields)
		{
			// Get the built-in property.
			PropertyInfo pi = this.GetType().GetProperty(propertyName);

			// A built-in property shadows a declared field of the same name, so the declared field
			// is never reached by this name.
			if (pi != null)
				return pi;

			// Get the declared field.
			FieldInfo fi = declaredFields[propertyName];

			// Each call wraps the field in a new ExpandedPropertyInfo, so two lookups of the same
			// field do not return the same object.
			if (fi != null)	// If the field has been declared
				return new ExpandedPropertyInfo(fi);

			// Field (native or undeclared) doesn't exist.
			return null;
		}

		/// <summary>
		/// Gets the built-in properties and the declared fields of the object.
		/// </summary>
		/// <param name="declaredFields">The collection of the declared fields of the object.</param>
		/// <returns>The built-in properties followed by the declared fields.</returns>
		public System.Reflection.PropertyInfo[] GetProperties(Alnotor.Warehouse.FieldInfoCollection declaredFields)
		{
			// Built-in properties come first, then declared fields in collection order. A declared
			// field named like a built-in property appears twice, and reading its entry goes
			// through GetField, which finds the built-in property first.
			ArrayList pis = new ArrayList();

			// Add built-in properties.
			foreach (PropertyInfo pi in this.GetType().GetProperties())
				pis.Add(pi);

			// Add declared fields.
			foreach (FieldInfo fi in declaredFields)
				pis.Add(new Expandable.ExpandedPropertyInfo(fi));

			return pis.ToArray(typeof(PropertyInfo)) as PropertyInfo[];
		}

		/// <summary>
		/// Gets the value of the field for the specified object.
		/// </summary>
		/// <param name="fieldName">The property to access.</param>
		/// <returns>The value of the property.</returns>
		public virtual object GetField(string fieldName)
		{
			// The lookup is by exact, case-sensitive public property name. "Fields" itself is such
			// a property, so GetField("Fields") returns the collection.
			PropertyInfo pi = this.GetType().GetProperty(fieldName);

			if (pi != null)
				return pi.GetValue(this, null);

			// Any name that is not a public property falls through to the customer fields, with
			// whatever that indexer gives for an unknown name.
			return this.Fields[fieldName];
		}

		/// <summary>
		/// Sets the value of the field on the given object.
		/// </summary>
		/// <param name="fieldName">The property to access.</param>
		/// <param name="value">The new value for this property.</param>
		public virtual void SetField(string fieldName, object value)
		{
			PropertyInfo pi = this.GetType().GetProperty(fieldName);

			if (pi != null)
			{
				// A null or directly assignable value is set as is. Anything else goes through
				// Convertion.Convert to the property's type, e.g. a string passed for
				// LastInfoTime.
				if ((value == null) || pi.PropertyType.IsAssignableFrom(value.GetType()))
					pi.SetValue(this, value, null);
				else
				{
					object val = Convertion.Convert(value, pi.PropertyType);

					pi.SetValue(this, val, null);
				}
			}
			else
				this.Fields[fieldName] = value;
		}
		#endregion implemetation of IExpandable interface
		
		#region implementation of an expanded property info 
		/// <summary>
		/// Represents a customer's property.
		/// </summary>
		private class ExpandedPropertyInfo : PropertyInfo
		{
			#region Members
			/// <summary>
			/// Presents a declared field as a PropertyInfo so it can be listed and read next to
			/// built-in properties. Only Name, PropertyType, GetValue and SetValue carry data;
			/// accessor and attribute queries return null or false.
			/// </summary>
			private FieldInfo		fi;		// declared field
			#endregion Members

			#region constructor
			public ExpandedPropertyInfo(FieldInfo fi)
			{
				this.fi	= fi;
			}
			#endregion constructor

			#region attributes
			public override PropertyAttributes Attributes
			{
				get { return PropertyAttributes.None; }
			}

			public override bool CanRead
			{
				get { return true; }
			}

			public override bool CanWrite
			{
				get { return true; }
			}

			public override Type DeclaringType
			{
				// Reports Expandable for every concrete type, including DeviceInfo.
				get { return typeof(Expandable); }
			}

			public override Type ReflectedType
			{
				get { return typeof(Expandable); }
			}

			public override Type PropertyType
			{
				// The field's type code is mapped to a CLR type here. SetField converts values
				// only for built-in properties, so a declared field stores whatever value it is
				// given, whatever this type says.
				get { return FieldInfo.GetTypeFromTypeCode(fi.FieldType); }
			}

			public override string Name
			{
				get { return fi.FieldName; }
			}
			#endregion attributes

			public override object[] GetCustomAttributes(bool inherit)
			{
				return null;
			}

			public override object[] GetCustomAttributes(Type attributeType, bool inherit)
			{
				return null;
			}

			public override bool IsDefined(Type attributeType, bool inherit)
			{
				return false;
			}

			public override MethodInfo[] GetAccessors(bool nonPublic)
			{
				return null;
			}

			public override MethodInfo GetGetMethod(bool nonPublic)
			{
				return null;
			}

			public override MethodInfo GetSetMethod(bool nonPublic)
			{
				return null;
			}

			public override ParameterInfo[] GetIndexParameters()
			{
				return null;
			}

			/// <summary>
			/// Reading goes back through IExpandable.GetField by name, so obj must implement
			/// IExpandable; a null obj or any other object raises ArgumentException.
			/// </summary>
			public override object GetValue(object obj, BindingFlags invokeAttr, Binder binder, object[] index, System.Globalization.CultureInfo culture)
			{
				IExpandable expand = obj as IExpandable;

				if (expand == null)
					throw new System.ArgumentException("Value should be an IExpandable object.", "obj");

				return expand.GetField(fi.FieldName);
			}

			/// <summary>
			/// Writes go through IExpandable.SetField, which stores the value unconverted in Fields
			/// when no built-in property has this name.
			/// </summary>
			public override void SetValue(object obj, object value, BindingFlags invokeAttr, Binder binder, object[] index, System.Globalization.CultureInfo culture)
			{
				IExpandable expand = obj as IExpandable;

				if (expand == null)
					throw new System.ArgumentException("Value should be an IExpandable object.", "obj");

				expand.SetField(fi.FieldName, value);
			}
		}
		#endregion implementation of an expanded property info 
	}

	/// <summary>
	/// DeviceInfo class
	/// </summary>
	[GuidAttribute("20b7f2a2-8e75-48a1-aee0-ede2f186789e")]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	[ProgId("Alnotor.Warehouse.DeviceInfo")]
	[Summary("Информация о текущем состоянии мобильного терминала, зарегистрированного в системе")]
	[LocalizedName("DeviceInfo", "ru-RU")]
	[LocalizedName("DeviceInfo")]
	[EntityType(EntityTypeCode.DataObject)]
	[EntityBind("Alnotor.Warehouse.DeviceInfo")]
	public class DeviceInfo: Alnotor.Warehouse.Expandable
	{
		#region Members (entity fields)
        /// <summary>Original value memory location for field "Device Id"</summary>
		private string _deviceId;
        /// <summary>Original value memory location for field "Battery Status"</summary>
		private string _batteryStatus;
        /// <summary>Original value memory location for field "Last Info Time"</summary>
		private DateTime _lastInfoTime;
        /// <summary>Original value memory location for field "User Id"</summary>
		private string _userId;
        /// <summary>Original value memory location for field "Warehouse Id"</summary>
		private string _warehouseId;
        /// <summary>Original value memory location for field "Document Id"</summary>
		private string _documentId;
        /// <summary>Original value memory location for field "Cell Id"</summary>
		private string _cellId;
        /// <summary>Original value memory location for field "Device Name"</summary>
		private string _deviceName;
        #endregion Members

        #region constructor
		public DeviceInfo()
		{
		}
        #endregion constructor

		#region properties
        /// <summary>
        /// DeviceId is the primary key. DeviceInfoCollection rejects a second element with the same
        /// value, but only at insertion, so changing it on an element already in a collection is
        /// not checked.
        /// </summary>
        [LocalizedName("DeviceId")]
        [LocalizedName("DeviceId", "ru-RU")]
		[Primary]
		[Summary("Уникальный идентификатор терминала. Заполняется самим устройством при регистрации его в системе.")]
		public string DeviceId
		{
			get
			{
				return this._deviceId;
			}
			set
			{
				if( this._deviceId != value)
				{
					// Each setter stores the value first and then calls its On...Changed hook, so
					// an override sees the new value. Assigning an equal value calls no hook.
					// Strings compare by value, ordinal and case-sensitive.
					this._deviceId = value;
					OnDeviceIdChanged();
				}
			}
		}
		/// <summary>
		/// Occurs when the value of field 'DeviceId' changes.
		/// </summary>
		protected virtual void OnDeviceIdChanged()
		{
		}

        [LocalizedName("BatteryStatus", "ru-RU")]
		[Summary("Уровень заряда батарей.")]
		[LocalizedName("BatteryStatus")]
		public string BatteryStatus
		{
			get
			{
				return this._batteryStatus;
			}
			set
			{
				if( this._batteryStatus != value)
				{
					this._batteryStatus = value;
					OnBatteryStatusChanged();
				}
			}
		}
		/// <summary>
		/// Occurs when the value of field 'BatteryStatus' changes.
		/// </summary>
		protected virtual void OnBatteryStatusChanged()
		{
		}

        [LocalizedName("LastInfoTime", "ru-RU")]
        [LocalizedName("LastInfoTime")]
		[Summary("Последнее время получения информации о терминале.")]
		public DateTime LastInfoTime
		{
			get
			{
				return this._lastInfoTime;
			}
			set
			{
				// DateTime inequality compares ticks only, so a value differing only in Kind
				// counts as unchanged and is not stored.
				if( this._lastInfoTime != value)
				{
					this._lastInfoTime = value;
					OnLastInfoTimeChanged();
				}
			}
		}
		/// <summary>
		/// Occurs when the value of field 'LastInfoTime' changes.
		/// </summary>
		protected virtual void OnLastInfoTimeChanged()
		{
		}

        [LocalizedName("UserId")]
		[Summary("Пользователь, работавший с устройством в момент последнего получения информации о нем.")]
		[LocalizedName("UserId", "ru-RU")]
		public string UserId
		{
			get
			{
				return this._userId;
			}
			set
			{
				if( this._userId != value)
				{
					this._userId = value;
					OnUserIdChanged();
				}
			}
		}
		/// <summary>
		/// Occurs when the value of field 'UserId' changes.
		/// </summary>
		protected virtual void OnUserIdChanged()
		{
		}

		[Summary("Идентификатор склада, на котором работает пользователь.")]
		[LocalizedName("WarehouseId")]
		public string WarehouseId
		{
			get
			{
				return this._warehouseId;
			}
			set
			{
				if( this._warehouseId != value)
				{
					this._warehouseId = value;
					OnWarehouseIdChanged();
				}
			}
		}
		/// <summary>
		/// Occurs when the value of field 'WarehouseId' changes.
		/// </summary>
		protected virtual void OnWarehouseIdChanged()
		{
		}

		[Summary("Идентификатор документа, с которым работает пользователь.")]
		[LocalizedName("DocumentId")]
		public string DocumentId
		{
			get
			{
				return this._documentId;
			}
			set
			{
				if( this._documentId != value)
				{
					this._documentId = value;
					OnDocumentIdChanged();
				}
			}
		}
		/// <summary>
		/// Occurs when the value of field 'DocumentId' changes.
		/// </summary>
		protected virtual void OnDocumentIdChanged()
		{
		}

        [LocalizedName("CellId")]
		[Summary("Идентификатор последней ячейки, с которой работал пользователь.")]
		public string CellId
		{
			get
			{
				return this._cellId;
			}
			set
			{
				if( this._cellId != value)
				{
					this._cellId = value;
					OnCellIdChanged();
				}
			}
		}
		/// <summary>
		/// Occurs when the value of field 'CellId' changes.
		/// </summary>
		protected virtual void OnCellIdChanged()
		{
		}

        [LocalizedName("DeviceName")]
        [LocalizedName("DeviceName", "ru-RU")]
		[Summary("Пользовательское имя устройства.")]
		public string DeviceName
		{
			get
			{
				return this._deviceName;
			}
			set
			{
				if( this._deviceName != value)
				{
					this._deviceName = value;
					OnDeviceNameChanged();
				}
			}
		}
		/// <summary>
		/// Occurs when the value of field 'DeviceName' changes.
		/// </summary>
		protected virtual void OnDeviceNameChanged()
		{
		}
        #endregion properties
	}
}

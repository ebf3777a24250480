using System;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Alnotor.DataCollection;

namespace Alnotor.Warehouse
{
    /// <summary>
    /// Заначение дополнительного поля.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(ClassInterfaceType.AutoDual)]
    [EntityType(EntityTypeCode.ExtendedField)]
    [EntityBind("Alnotor.Warehouse.FieldValue")]
    [Summary("Значение дополнительного поля"), LocalizedName("FieldValue")]
    [System.Runtime.InteropServices.Guid("754d9092-5199-43b6-adf4-59dba51c7bc3"), ProgId("Alnotor.Warehouse.FieldValue")]    
    public class FieldValue : ISerializable
    {
        public FieldValue()
        {
        }

        /// <param name="fieldName"></param>
        /// <param name="value"></param>
        public FieldValue(string fieldName, string value)
        {
            // Only the field name goes through the FieldName setter logic in normal use. Here both
            // values are stored directly.
            this.fieldName = fieldName;
            this.value = value;
        }

        /// <param name="info"></param>
        /// <param name="context"></param>
        private FieldValue(SerializationInfo info, StreamingContext context)
        {
            // An entry that was not written (a null name or value) leaves that member null.
            System.Collections.Hashtable valuesTable = new System.Collections.Hashtable();
            foreach (SerializationEntry entry in info)
                valuesTable.Add(entry.Name, entry.Value);

            if (valuesTable.Contains("fieldName"))
                fieldName = Convertion.Convert(valuesTable["fieldName"], typeof(string)) as string;
            if (valuesTable.Contains("value"))
                value = valuesTable["value"];
        }

        private string fieldName;

        public object value;

        /// <summary>
        /// Уникальное имя дополнительного поля. В текущей реализации не должно содержать символов '\n' и '='.
        ///Кроме того первые семь символов имени не должны совпадать с 'summary' и поэтому не рекомендуется
        ///начинать имя с маленькой буквы 's'
        /// </summary>
        [Primary]
        [Summary("Уникальное имя дополнительного поля."), LocalizedName("FieldName")]
        public string FieldName
        {
            get { return fieldName; }
            set
            {
                // OnFieldNameChanged runs only on a real change. Setting the same name again does
                // nothing.
                if (fieldName != value)
                {
                    fieldName = value;
                    OnFieldNameChanged();
                }
            }
        }

        /// <summary>
        /// Вызывается при установке значения свойства <see cref="FieldName"/>
        /// </summary>
        protected virtual void OnFieldNameChanged()
        {
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // A null name or value is not written, and the deserializing constructor then leaves it null.
            if (fieldName!=null)
                info.AddValue("fieldName", fieldName);
            if (value!=null)
                info.AddValue("value", value);
        }
       
        /// <summary>
        /// The value for FieldName field. Can be any type. Usually <see cref="Int32"/> or <see cref="System.String"/>. However custom class is possible too.
        /// </summary>
        public object Value
        {
            get { return this.value; }
            set { this.value = value; }
        }

        /// <summary>
        /// Check for equality.
        /// </summary>
        /// <param name="obj">Other object</param>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            FieldValue F = obj as FieldValue;
            // Equal means the same name, compared as ordinal strings, and values judged equal by
            // ObjectOp.
            return F != null && fieldName == F.fieldName && ObjectOp.Equals(value, F.value);
        }

        public override int GetHashCode()
        {
            // Equal values have equal names, so the name's hash agrees with Equals.
            return fieldName == null ? 0 : fieldName.GetHashCode();
        }

        /// <summary>
        /// Clone field and value
        /// </summary>
        /// <returns></returns>
        public FieldValue Clone()
        {
            // Always returns a plain FieldValue, even for a derived instance. Value is shared by
            // reference, not copied, and OnFieldNameChanged is not raised.
            FieldValue clone = new FieldValue();
            clone.fieldName = fieldName;
            clone.value = value;
            return clone;
        }
    }
}

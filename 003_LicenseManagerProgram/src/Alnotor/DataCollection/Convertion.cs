using System;
using System.Globalization;

namespace Alnotor.DataCollection
{
	/// <summary>
	/// Converts values between types, reading and writing text in the invariant culture.
	/// </summary>
	public static class Convertion
	{
		/// <summary>
		/// Null stays null; a value already of the type is returned as is; text becomes an enum
		/// by name; anything else goes through System.Convert, e.g. "5" to 5 or "true" to true.
		/// </summary>
		public static object Convert(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value))
				return value;
			if (type.IsEnum)
				return Enum.Parse(type, value.ToString(), true);
			return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}

		public static bool ToBoolean(object value)
		{
			return System.Convert.ToBoolean(value, CultureInfo.InvariantCulture);
		}
	}

	public static class ObjectOp
	{
		/// <summary>
		/// Two nulls are equal; otherwise the values' own Equals decides.
		/// </summary>
		public new static bool Equals(object a, object b)
		{
			if (a == null || b == null)
				return a == null && b == null;
			return a.Equals(b);
		}
	}
}

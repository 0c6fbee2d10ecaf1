// Stand-in for the Boo language runtime (Boo.Lang.Runtime), which NuGet does not serve: the
// conversions and comparisons that the game's compiled scripts call.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static int UnboxInt32(object value) { return Convert.ToInt32(value); }

		public static float UnboxSingle(object value) { return Convert.ToSingle(value); }

		public static bool ToBool(object value) { return value != null && Convert.ToBoolean(value); }

		// Numbers compare by value whatever their boxed type.
		public static bool EqualityOperator(object left, object right)
		{
			if (left is IConvertible && right is IConvertible && !(left is string) && !(right is string))
				return Convert.ToDouble(left) == Convert.ToDouble(right);
			return Equals(left, right);
		}

		public static object Coerce(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value)) return value;
			if (type == typeof(string)) return value.ToString();
			return Convert.ChangeType(value, type);
		}
	}
}

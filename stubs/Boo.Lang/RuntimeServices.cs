// Stands in for Boo.Lang.Runtime.RuntimeServices, the dynamic operators of the Boo runtime that Unity ships with its scripts; no registry serves it.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (lhs == null || rhs == null)
				return lhs == rhs;
			if (IsNumber(lhs) && IsNumber(rhs))
				return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
			return lhs.Equals(rhs);
		}

		public static bool ToBool(object value)
		{
			if (value == null)
				return false;
			if (value is bool)
				return (bool) value;
			return !IsNumber(value) || Convert.ToDouble(value) != 0;
		}

		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value))
				return value;
			return Convert.ChangeType(value, toType);
		}

		public static string op_Addition(string lhs, object rhs)
		{
			return lhs + rhs;
		}

		private static bool IsNumber(object value)
		{
			TypeCode code = Type.GetTypeCode(value.GetType());
			return code >= TypeCode.SByte && code <= TypeCode.Decimal;
		}
	}
}

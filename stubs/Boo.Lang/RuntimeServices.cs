// Stands in for Boo.Lang.Runtime.RuntimeServices, the dynamic truth test of the Boo runtime that Unity ships with its scripts; no registry serves it.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static bool ToBool(object value)
		{
			if (value == null)
				return false;
			if (value is bool)
				return (bool) value;
			return !IsNumber(value) || Convert.ToDouble(value) != 0;
		}

		private static bool IsNumber(object value)
		{
			TypeCode code = Type.GetTypeCode(value.GetType());
			return code >= TypeCode.SByte && code <= TypeCode.Decimal;
		}
	}
}

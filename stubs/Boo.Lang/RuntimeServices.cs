// Replacement for the Boo.Lang runtime (not served by any registry): the two helpers the scripts call.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// Boxed numbers compare by value, whatever their type; anything else by Equals.
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (lhs == null || rhs == null) return lhs == rhs;
			if (IsNumber(lhs) && IsNumber(rhs)) return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
			return lhs.Equals(rhs);
		}

		public static int UnboxInt32(object value)
		{
			return Convert.ToInt32(value);
		}

		static bool IsNumber(object o)
		{
			TypeCode code = Type.GetTypeCode(o.GetType());
			return code >= TypeCode.SByte && code <= TypeCode.Decimal;
		}
	}
}

// Replacement for Boo.Lang.Runtime.RuntimeServices: the late-bound helpers that compiled Boo and
// UnityScript code calls for string concatenation, equality, coercion and unboxing.
using System;
using System.Globalization;
using System.Reflection;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// String concatenation: `"a" + x` and `x + "a"` where x is any value (null adds nothing).
		public static string op_Addition(string lhs, string rhs) { return string.Concat(lhs, rhs); }
		public static string op_Addition(string lhs, object rhs) { return string.Concat(lhs, rhs); }
		public static string op_Addition(object lhs, string rhs) { return string.Concat(lhs, rhs); }

		/// <summary>Array equality: the same array, or both of equal length with equal items.</summary>
		public static bool op_Equality(Array lhs, Array rhs)
		{
			if (ReferenceEquals(lhs, rhs)) return true;
			if (lhs == null || rhs == null || lhs.Length != rhs.Length) return false;
			for (int i = 0; i < lhs.Length; i++)
				if (!EqualityOperator(lhs.GetValue(i), rhs.GetValue(i))) return false;
			return true;
		}

		/// <summary>Boo's `==` on untyped values: null compares through the other side's Equals (so
		/// an object that calls itself equal to null counts as null), numbers compare by value
		/// across types, arrays item by item, anything else through Equals.</summary>
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (ReferenceEquals(lhs, rhs)) return true;
			if (lhs == null) return rhs.Equals(null);
			if (rhs == null) return lhs.Equals(null);
			if (IsNumeric(lhs) && IsNumeric(rhs))
			{
				if (lhs is decimal || rhs is decimal) return Convert.ToDecimal(lhs) == Convert.ToDecimal(rhs);
				return Convert.ToDouble(lhs, CultureInfo.InvariantCulture) == Convert.ToDouble(rhs, CultureInfo.InvariantCulture);
			}
			Array la = lhs as Array, ra = rhs as Array;
			if (la != null && ra != null) return op_Equality(la, ra);
			return lhs.Equals(rhs);
		}

		public static bool NotEqualityOperator(object lhs, object rhs) { return !EqualityOperator(lhs, rhs); }

		/// <summary>Converts a value to the type asked for when a conversion exists (numbers between
		/// numeric types, implicit or explicit conversion operators); otherwise returns it as it is.</summary>
		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value)) return value;
			Type from = value.GetType();
			if (IsNumeric(value) && IsNumericType(toType)) return Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
			foreach (string op in new[] { "op_Implicit", "op_Explicit" })
				foreach (Type t in new[] { from, toType })
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Public | BindingFlags.Static))
						if (m.Name == op && m.ReturnType == toType && m.GetParameters().Length == 1
							&& m.GetParameters()[0].ParameterType.IsAssignableFrom(from))
							return m.Invoke(null, new[] { value });
			return value;
		}

		public static int UnboxInt32(object value)
		{
			if (value is int) return (int)value;
			return Convert.ToInt32(CheckNumeric(value), CultureInfo.InvariantCulture);
		}

		public static float UnboxSingle(object value)
		{
			if (value is float) return (float)value;
			return Convert.ToSingle(CheckNumeric(value), CultureInfo.InvariantCulture);
		}

		static object CheckNumeric(object value)
		{
			if (value == null) throw new NullReferenceException();
			if (!IsNumeric(value) && !(value is bool))
				throw new InvalidCastException("Cannot cast from '" + value.GetType() + "' to a number.");
			return value;
		}

		static bool IsNumeric(object value) { return value != null && IsNumericType(value.GetType()); }

		static bool IsNumericType(Type t)
		{
			switch (Type.GetTypeCode(t))
			{
				case TypeCode.Byte: case TypeCode.SByte: case TypeCode.Int16: case TypeCode.UInt16:
				case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64:
				case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal: case TypeCode.Char:
					return !t.IsEnum;
			}
			return false;
		}
	}
}

// Stand-in for the Boo runtime (Boo.Lang.Runtime.RuntimeServices) that compiled UnityScript calls: written from the game's calls; not the Boo project's code.
using System;
using System.Globalization;
using System.Reflection;

namespace Boo.Lang.Runtime
{
	/// The dynamic operations of the Boo/UnityScript language: loose equality, truth, conversion,
	/// string addition and array addition.
	public static class RuntimeServices
	{
		/// A new array of elementType holding lhs's items, then rhs's.
		public static Array AddArrays(Type elementType, Array lhs, Array rhs)
		{
			Array result = Array.CreateInstance(elementType, lhs.Length + rhs.Length);
			Array.Copy(lhs, 0, result, 0, lhs.Length);
			Array.Copy(rhs, 0, result, lhs.Length, rhs.Length);
			return result;
		}

		/// value as toType: itself when it already is one, numbers and enums converted by value,
		/// otherwise through a conversion operator of either type; InvalidCastException if none.
		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value))
			{
				return value;
			}
			if (toType == typeof(bool))
			{
				return ToBool(value);
			}
			if (IsNumber(value) || value is char)
			{
				if (toType.IsEnum)
				{
					return Enum.ToObject(toType, Convert.ToInt64(value, CultureInfo.InvariantCulture));
				}
				if (toType.IsPrimitive || toType == typeof(decimal))
				{
					return Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
				}
			}
			if (value is Enum && (toType.IsPrimitive || toType == typeof(decimal)))
			{
				return Convert.ChangeType(Convert.ToInt64(value, CultureInfo.InvariantCulture), toType, CultureInfo.InvariantCulture);
			}
			MethodInfo op = FindConversion(toType, value.GetType(), toType) ?? FindConversion(value.GetType(), value.GetType(), toType);
			if (op != null)
			{
				return op.Invoke(null, new object[] { value });
			}
			throw new InvalidCastException("Cannot convert " + value.GetType() + " to " + toType + ".");
		}

		static MethodInfo FindConversion(Type owner, Type from, Type to)
		{
			foreach (MethodInfo m in owner.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy))
			{
				if ((m.Name == "op_Implicit" || m.Name == "op_Explicit") && to.IsAssignableFrom(m.ReturnType))
				{
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 1 && ps[0].ParameterType.IsAssignableFrom(from))
					{
						return m;
					}
				}
			}
			return null;
		}

		static bool IsNumber(object o)
		{
			return o is sbyte || o is byte || o is short || o is ushort || o is int || o is uint
				|| o is long || o is ulong || o is float || o is double || o is decimal;
		}

		/// Loose equality: the same object, numbers equal by value whatever their types, otherwise
		/// lhs.Equals(rhs) (so a destroyed Unity object equals null).
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (ReferenceEquals(lhs, rhs))
			{
				return true;
			}
			if (lhs == null)
			{
				return rhs.Equals(null);
			}
			if (rhs == null)
			{
				return lhs.Equals(null);
			}
			if ((IsNumber(lhs) || lhs is char) && (IsNumber(rhs) || rhs is char))
			{
				if (lhs is float || lhs is double || rhs is float || rhs is double)
				{
					return Convert.ToDouble(lhs, CultureInfo.InvariantCulture) == Convert.ToDouble(rhs, CultureInfo.InvariantCulture);
				}
				return Convert.ToDecimal(lhs, CultureInfo.InvariantCulture) == Convert.ToDecimal(rhs, CultureInfo.InvariantCulture);
			}
			return lhs.Equals(rhs);
		}

		/// Truth: null and false are false, numbers when not zero, strings when not empty,
		/// objects with a conversion to bool (Unity objects: alive) by it, anything else true.
		public static bool ToBool(object value)
		{
			if (value == null)
			{
				return false;
			}
			if (value is bool)
			{
				return (bool)value;
			}
			if (IsNumber(value) || value is char)
			{
				return Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0.0;
			}
			if (value is string)
			{
				return ((string)value).Length > 0;
			}
			MethodInfo op = FindConversion(value.GetType(), value.GetType(), typeof(bool));
			if (op != null && op.ReturnType == typeof(bool))
			{
				return (bool)op.Invoke(null, new object[] { value });
			}
			return true;
		}

		/// String addition: concatenation, a null side counting as empty.
		public static string op_Addition(string lhs, string rhs)
		{
			return string.Concat(lhs, rhs);
		}

		public static string op_Addition(string lhs, object rhs)
		{
			return string.Concat(lhs, rhs);
		}
	}
}

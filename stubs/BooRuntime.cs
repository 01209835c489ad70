// Stand-in for the Boo / UnityScript runtime helpers (UnityScript.Lang.Array, UnityRuntimeServices,
// Boo.Lang.Runtime.RuntimeServices) that the converted UnityScript files call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace UnityScript.Lang
{
	/// <summary>UnityScript's untyped Array: setting a slot past the end grows it (gaps hold null);
	/// reading past the end throws.</summary>
	public class Array : IEnumerable
	{
		private readonly List<object> items = new List<object>();

		public int length
		{
			get { return items.Count; }
		}

		public object this[int index]
		{
			get { return items[index]; }
			set
			{
				while (items.Count <= index)
					items.Add(null);
				items[index] = value;
			}
		}

		public void Add(object value)
		{
			items.Add(value);
		}

		public int Push(object value)
		{
			items.Add(value);
			return items.Count;
		}

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}

	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object collection)
		{
			return ((IEnumerable)collection).GetEnumerator();
		}

		/// <summary>Writes a changed loop variable back into the collection; the game's elements are
		/// references, so there is nothing to write.</summary>
		public static void Update(IEnumerator iterator, object newValue)
		{
		}
	}
}

namespace Boo.Lang.Runtime
{
	/// <summary>Boo's dynamic operators: values are boxed, numbers compare by value, and "+" with a
	/// string on either side joins the two as text (numbers written with a '.' decimal point).</summary>
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, string rhs)
		{
			return lhs + rhs;
		}

		public static string op_Addition(string lhs, object rhs)
		{
			return lhs + Text(rhs);
		}

		public static string op_Addition(object lhs, string rhs)
		{
			return Text(lhs) + rhs;
		}

		public static object op_Addition(object lhs, object rhs)
		{
			if (lhs is string || rhs is string)
				return Text(lhs) + Text(rhs);
			if (lhs is int && rhs is int)
				return (int)lhs + (int)rhs;
			if (IsIntegral(lhs) && IsIntegral(rhs))
				return Convert.ToInt64(lhs) + Convert.ToInt64(rhs);
			if (lhs is float && rhs is float || lhs is float && IsIntegral(rhs) || IsIntegral(lhs) && rhs is float)
				return Convert.ToSingle(lhs) + Convert.ToSingle(rhs);
			return Convert.ToDouble(lhs) + Convert.ToDouble(rhs);
		}

		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (lhs == null || rhs == null)
				return lhs == rhs;
			if (IsNumber(lhs) && IsNumber(rhs))
				return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
			return lhs.Equals(rhs);
		}

		public static float UnboxSingle(object value)
		{
			return Convert.ToSingle(value, CultureInfo.InvariantCulture);
		}

		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value))
				return value;
			if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(toType))
				return Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
			throw new InvalidCastException("Cannot coerce " + value.GetType() + " to " + toType);
		}

		private static string Text(object value)
		{
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		private static bool IsIntegral(object value)
		{
			return value is sbyte || value is byte || value is short || value is ushort
				|| value is int || value is uint || value is long || value is ulong;
		}

		private static bool IsNumber(object value)
		{
			return IsIntegral(value) || value is float || value is double || value is decimal;
		}
	}
}

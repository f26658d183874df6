// Replacement for UnityScript.Lang (the UnityScript runtime library): the dynamic Array, the
// `length` extension, parseInt/parseFloat and the enumerator helpers of compiled for-in loops.
using System;
using System.Collections;
using System.Globalization;

namespace UnityScript.Lang
{
	/// <summary>UnityScript's growable untyped array (a CollectionBase, as the game casts it).</summary>
	public class Array : CollectionBase
	{
		public Array() { }
		/// <summary>An array of that many empty (null) slots.</summary>
		public Array(int length) { for (int i = 0; i < length; i++) InnerList.Add(null); }

		public int length { get { return InnerList.Count; } }
		public object this[int index] { get { return InnerList[index]; } set { InnerList[index] = value; } }

		public void Add(object value) { InnerList.Add(value); }
		public void Remove(object value) { InnerList.Remove(value); }

		/// <summary>A typed .NET array of the items; empty slots become the type's default.</summary>
		public System.Array ToBuiltin(Type type)
		{
			System.Array result = System.Array.CreateInstance(type, InnerList.Count);
			for (int i = 0; i < InnerList.Count; i++)
				if (InnerList[i] != null) result.SetValue(Boo.Lang.Runtime.RuntimeServices.Coerce(InnerList[i], type), i);
			return result;
		}
	}

	public static class Extensions
	{
		public static int get_length(System.Array a) { return a.Length; }
	}

	public static class UnityBuiltins
	{
		public static int parseInt(string value) { return int.Parse(value, CultureInfo.InvariantCulture); }
		public static int parseInt(int value) { return value; }
		public static int parseInt(float value) { return (int)value; }
		public static int parseInt(double value) { return (int)value; }
		public static float parseFloat(string value) { return float.Parse(value, CultureInfo.InvariantCulture); }
		public static float parseFloat(int value) { return value; }
		public static float parseFloat(float value) { return value; }
		public static float parseFloat(double value) { return (float)value; }
	}

	/// <summary>Helpers for compiled `for (x in list)` loops: a list's enumerator lets the loop
	/// write a changed item back (Update), as UnityScript does for value types.</summary>
	public static class UnityRuntimeServices
	{
		public static readonly IEnumerator EmptyEnumerator = new object[0].GetEnumerator();

		public static IEnumerator GetEnumerator(object obj)
		{
			if (obj == null) return EmptyEnumerator;
			IEnumerator e = obj as IEnumerator;
			if (e != null) return e;
			IList list = obj as IList;
			if (list != null) return new ListEnumerator(list);
			return ((IEnumerable)obj).GetEnumerator();
		}

		public static void Update(IEnumerator e, object newValue)
		{
			ListEnumerator le = e as ListEnumerator;
			if (le != null && !ReferenceEquals(le.Current, newValue)) le.list[le.index] = newValue;
		}

		sealed class ListEnumerator : IEnumerator
		{
			internal readonly IList list;
			internal int index = -1;
			internal ListEnumerator(IList list) { this.list = list; }
			public object Current { get { return list[index]; } }
			public bool MoveNext() { return ++index < list.Count; }
			public void Reset() { index = -1; }
		}
	}
}

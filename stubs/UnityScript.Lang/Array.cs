// Stand-in for the UnityScript runtime (UnityScript.Lang.Array, the JavaScript-style array): written from the game's calls; not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	/// A growable list of any values.
	[Serializable]
	public class Array : IEnumerable
	{
		List<object> items = new List<object>();

		public Array()
		{
		}

		/// An array of the given items.
		public Array(params object[] items)
		{
			this.items.AddRange(items);
		}

		public int length
		{
			get { return items.Count; }
		}

		public object this[int index]
		{
			get { return items[index]; }
			set { items[index] = value; }
		}

		/// Adds value at the end and returns the new length.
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
}

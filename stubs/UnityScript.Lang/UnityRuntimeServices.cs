// Stand-in for the UnityScript runtime (UnityScript.Lang.UnityRuntimeServices): written from the game's calls; not Unity's code.
using System.Collections;

namespace UnityScript.Lang
{
	/// What compiled UnityScript "for (x in collection)" loops call. GetEnumerator walks any
	/// collection (nothing for null). When the loop assigns to its variable, Update writes the new
	/// value back into the collection's current slot if the collection is a writable list
	/// (arrays, lists); for other collections (a Transform's children) it does nothing.
	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object obj)
		{
			if (obj == null)
			{
				return new object[0].GetEnumerator();
			}
			if (obj is IEnumerator)
			{
				return (IEnumerator)obj;
			}
			IList list = obj as IList;
			if (list != null && !list.IsReadOnly)
			{
				return new ListEnumerator(list);
			}
			return ((IEnumerable)obj).GetEnumerator();
		}

		public static void Update(IEnumerator e, object newValue)
		{
			ListEnumerator le = e as ListEnumerator;
			if (le != null)
			{
				le.Set(newValue);
			}
		}

		sealed class ListEnumerator : IEnumerator
		{
			readonly IList list;
			int index = -1;

			public ListEnumerator(IList list)
			{
				this.list = list;
			}

			public object Current
			{
				get { return list[index]; }
			}

			public bool MoveNext()
			{
				index++;
				return index < list.Count;
			}

			public void Reset()
			{
				index = -1;
			}

			public void Set(object value)
			{
				if (index >= 0 && index < list.Count)
				{
					list[index] = value;
				}
			}
		}
	}
}

// Stand-in for the UnityScript runtime (UnityScript.Lang.Extensions): written from the game's calls; not Unity's code.
namespace UnityScript.Lang
{
	/// The .length of UnityScript on built-in arrays.
	public static class Extensions
	{
		public static int get_length(System.Array a)
		{
			return a.Length;
		}
	}
}

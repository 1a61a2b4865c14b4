// TEMPORARY stand-in so the host compiles on this branch; replaced by the real program in the merge.
public static class Program
{
	public static void Main()
	{
	}
}

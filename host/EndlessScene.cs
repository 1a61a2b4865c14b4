// TEMPORARY stand-in so the host compiles; replaced by the real endless scene in the merge.
public static class EndlessScene
{
	public static void Build()
	{
	}
}

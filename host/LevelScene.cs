// TEMPORARY stand-in so the host compiles; replaced by the real level scene in the merge.
public static class LevelScene
{
	public static void Build(string sceneName)
	{
	}
}

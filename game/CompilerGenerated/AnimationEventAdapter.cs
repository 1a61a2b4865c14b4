/*
 * Lets a no-argument Callback be used wherever a tk2d animation event handler taking animator,
 * clip and frame is expected.
 */
namespace CompilerGenerated {
[System.Serializable]
internal sealed class AnimationEventAdapter {
  protected Callback callback;

  public AnimationEventAdapter(Callback from) => this.callback = from;

  /// <summary>
  /// The animator, clip and frame are ignored; only the stored callback runs.
  /// </summary>
  public void Invoke(global::tk2dSpriteAnimator animator, global::tk2dSpriteAnimationClip clip, int frame) => this.callback();

  public static global::System.Action<global::tk2dSpriteAnimator, global::tk2dSpriteAnimationClip, int> Adapt(Callback from) => new global::System.Action<global::tk2dSpriteAnimator, global::tk2dSpriteAnimationClip, int>(new AnimationEventAdapter(from).Invoke);
}
}

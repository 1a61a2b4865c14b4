namespace CompilerGenerated {
/// <summary>
/// Lets a callback that takes no arguments serve as a tk2d animation event handler.
/// </summary>
[System.Serializable]
internal sealed class cy {
  protected cw callback;

  public cy(cw from) => this.callback = from;

  /// <summary>
  /// The animator, clip and frame index are ignored.
  /// </summary>
  public void Invoke(global::tk2dSpriteAnimator arg1, global::tk2dSpriteAnimationClip arg2, int arg3) => this.callback();

  /// <summary>
  /// Each call returns a new delegate, so keep it to unsubscribe.
  /// </summary>
  public static global::System.Action<global::tk2dSpriteAnimator, global::tk2dSpriteAnimationClip, int> Adapt(cw from) => new global::System.Action<global::tk2dSpriteAnimator, global::tk2dSpriteAnimationClip, int>(new cy(from).Invoke);
}
}

namespace CompilerGenerated {
/// <summary>
/// A callback that takes no arguments; AnimationEventAdapter adapts it to a tk2d animation event handler.
/// </summary>
internal delegate void Callback();
}

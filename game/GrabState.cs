/// <summary>
/// Serializable three-way grab state, Open, Closed or Grabbed, numbered 0 to 2.
/// </summary>
[System.Serializable]
public enum GrabState {
  Open = 0,
  Closed = 1,
  Grabbed = 2
}

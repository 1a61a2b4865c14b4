/// <summary>
/// Serializable set of seven tactics, numbered 0 to 6, with PressForward as default value.
/// </summary>
[System.Serializable]
public enum Tactic {
  PressForward = 0,
  StandGround = 1,
  DoubleTrigger = 2,
  DelayedPressForward = 3,
  EveryManForSelf = 4,
  WaitForFirstBlood = 5,
  Panic = 6
}

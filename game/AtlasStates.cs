/// <summary>
/// Twelve serializable states; the explicit numbers 0 to 11 keep stored values unchanged if members
/// are reordered.
/// </summary>
[System.Serializable]
public enum AtlasStates {
  Idle = 0,
  ReadyToJump = 1,
  AboutToJump = 2,
  Jumping = 3,
  Landed = 4,
  ReadyToCharge = 5,
  AboutToCharge = 6,
  Charging = 7,
  ReadyToGrab = 8,
  Grabbing = 9,
  Shooting = 10,
  Dead = 11
}

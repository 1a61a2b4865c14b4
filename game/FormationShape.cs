/// <summary>
/// Serializable choice of four formation shapes, numbered 0 to 3, with Line as default.
/// </summary>
[System.Serializable]
public enum FormationShape {
  Line = 0,
  Vee = 1,
  Clump = 2,
  Single = 3
}

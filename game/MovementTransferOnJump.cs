/// <summary>
/// Serializable setting with four modes, None through PermaLocked, numbered 0 to 3.
/// </summary>
[System.Serializable]
public enum MovementTransferOnJump {
  None = 0,
  InitTransfer = 1,
  PermaTransfer = 2,
  PermaLocked = 3
}

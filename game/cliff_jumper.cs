/*
 * Empty component with no fields or behavior.
 */
using System;
using UnityEngine;

[Serializable]
public class cliff_jumper : MonoBehaviour
{
}

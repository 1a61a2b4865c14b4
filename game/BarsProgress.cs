/*
 * Empty MonoBehaviour with only a parameterless constructor; adds no behavior.
 */
using System;
using BehaviorDesigner.Runtime;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public class BarsProgress : MonoBehaviour
{
    public BarsProgress()
    {
    }
}

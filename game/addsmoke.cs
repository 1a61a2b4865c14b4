/*
 * A Unity component whose OnEnable, Update and Main methods all have empty bodies, so it does
 * nothing.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Experimental.Rendering;
using Rewired;
[System.Serializable]
public class addsmoke : MonoBehaviour
{
    public virtual void OnEnable()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}

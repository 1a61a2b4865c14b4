/*
 * A Unity component with no behaviour beyond an empty Main method.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Experimental.Rendering;
using Rewired;

[System.Serializable]
public class AddShadows : MonoBehaviour
{
	public void Main() {}
}

/*
 * Declares an empty MonoBehaviour that has only a parameterless constructor.
 */
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.UI;
using Rewired;

public class SwitchRenderTexturePlayback : MonoBehaviour
{
    public SwitchRenderTexturePlayback()
    {
    }
}

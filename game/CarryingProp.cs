/*
 * Moves carriedObject to a preset local position for each listed sprite frame, also in edit mode.
 * Start turns frame_names into sprite ids, and FixedUpdate matches the current sprite id against
 * them, using defaultPosition when none matches.
 */
using UnityEngine;

[System.Serializable]
[ExecuteInEditMode]
public class CarryingProp : MonoBehaviour
{
    public tk2dSpriteAnimator anim;
    public Transform carriedObject;
    public string[] frame_names;
    public int[] _spriteIds;
    public Vector3[] positions;
    public Vector3 defaultPosition;

    public void Start () {
        _spriteIds = new int[frame_names.Length];
        for(int i = 0; i < frame_names.Length; i++)
            _spriteIds[i] = anim.Sprite.GetSpriteIdByName(frame_names[i]);
    }

    public void FixedUpdate()
    {
        int spriteId = anim.Sprite.spriteId;
        for(int i = 0; i < frame_names.Length; i++)
        {
            if(_spriteIds[i] == spriteId) {
                // The first match wins; positions needs an entry for each index in frame_names.
                carriedObject.localPosition = positions[i];
                return;
            }
        }
        carriedObject.localPosition = defaultPosition;
    }
}

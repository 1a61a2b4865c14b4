/*
 * Runs in edit mode as well. Keeps the avatar facing world forward, with its up matching this
 * object's up, and keeps the shadow hidden. Objects more than 30 units from the main camera along
 * x are skipped.
 */
using UnityEngine;

[ExecuteInEditMode]
public class avatarPlacement : MonoBehaviour
{
    public Transform avatar;
    public Transform shadow;
    public LayerMask mask;
    public float minDist = -1.0f;
    public float zOffset;

    private Transform _transform;
    private Transform _cam;
    private Quaternion theta;
    private Quaternion _theta;

    private RaycastHit shadowCast;
    private float dist;
    public bool isPlayer;


    public virtual void Start ()
    {
        _transform = transform;
        // Camera.main is read once here, so a later change of main camera is not followed.
        _cam = Camera.main.transform;
        if (avatar) avatar.localRotation = Quaternion.identity;
        if (shadow) shadow.gameObject.SetActive(false);
        theta = Quaternion.Euler(45, 0, 0);
    }


    public virtual void FixedUpdate ()
    {
        // Only x is compared, so an object far away along z but close in x is still updated.
        if (Mathf.Abs(_transform.position.x - _cam.position.x) > 30.0f) return;
        // Look vertical regardless of camera angle.
        if (avatar) avatar.LookAt(avatar.position + Vector3.forward, _transform.up);

        if (shadow) {
            shadow.gameObject.SetActive(false);
        }
        else {
            var _= transform.position;
            _.x = _transform.position.x;
            transform.position = _;
        }
    }


    public virtual void Main ()
    {
    }
}

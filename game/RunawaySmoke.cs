/*
 * For duration seconds after enabling, every interval seconds, pushes colliders with rigidbodies
 * within radius on affectedMask horizontally away from this object, using SeekImmediate and a
 * 5-unit impulse.
 */
using UnityEngine;

public class RunawaySmoke : MonoBehaviour
{
    public float radius;
    public LayerMask affectedMask;

    private float _interval;
    public float interval;

    public Vector3 pos;
    public float duration;
    public float _counter;

    public virtual void OnEnable ()
    {
        _counter = 0;
        _interval = interval;
    }


    public virtual void Update ()
    {
        _interval -= Time.deltaTime;
        _counter += Time.deltaTime;
        // This is checked after both counters advance. With an interval of zero or less, the sweep
        // runs every frame until the duration ends.
        if (_counter > duration || _interval > 0) return;
        _interval = interval;

        var affectedObjects = Physics.OverlapSphere(transform.position, radius, affectedMask);

        pos = transform.position;
        pos.y = 0;

        var point = default(Vector3);
         var direction = default(Vector3);
         var distance = default(float);

        foreach (Collider loc_loopVar3 in affectedObjects) {
            var affectedObject = loc_loopVar3;
            if (affectedObject.attachedRigidbody != null) {
                point = affectedObject.transform.position;
                // Zeroing y on both points keeps the push horizontal. Example: smoke at (0,3,0)
                // and an object at (3,0,4) give direction (0.6,0,0.8), so with radius 5 the seek
                // point is (3,3,4).
                point.y = 0;
                direction = point - pos;
                distance = direction.magnitude;
                direction = direction.normalized;
                affectedObject.SendMessage("SeekImmediate", transform.position + direction * radius);
                affectedObject.attachedRigidbody.AddForce(direction.normalized * 5, ForceMode.Impulse);
            }
        }
    }


    public virtual void Main ()
    {
    }


    public RunawaySmoke()
    {
    }

}

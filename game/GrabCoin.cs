/*
 * Drives a claw that hovers at its start height and picks the nearest collider on grabbableMask
 * within 15 units of the grabber and inside a ±9 x band. It slides over that collider, lowers
 * until within 2 units, and closes. Update reads the flags grab, open and seekTarget near the end
 * of each frame, so the steps before them only raise those flags. Once GrabbedObject is called,
 * the claw lifts; reaching 10 above base height sends AttackHit with 1000 and Reset to the held
 * object and reopens the claw. When Damage drives health to zero, Update stops and the top link is
 * handed to physics.
 */
using UnityEngine;

[System.Serializable]
public class GrabCoin : MonoBehaviour
{
    public Transform leftArm;
    public Transform rightArm;
    public Transform grabber;
    public Transform target;

    public float openSpeed = 90;
    public float closeSpeed = 90;
    public float baseHeight;
    public bool grab;
    public bool open;
    public GrabState currentState = GrabState.Open;
    public Transform topLink;
    public float grabTimer;
    public float exitTimer;

    public bool seekTarget;
    public LayerMask grabbableMask;
    public float seekTimer;

    public GameObject heldObject;

    public bool dead = false;
    public float maxHealth = 50;
    public float health = 50;

    public float minX;
    public float maxX;

    public void Start () {
            baseHeight = transform.position.y;
            health = maxHealth;
            // Seek ignores candidates whose x lies outside this band; a claw starting at x = 4
            // accepts x from -5 to 13.
            minX = transform.position.x - 9;
            maxX = transform.position.x + 9;
        }
    public void Update()
    {
        // Seek...
        // Grab...
        // Done
        if (dead) return;
        grabTimer -= Time.deltaTime;
        exitTimer -= Time.deltaTime;
        seekTimer -= Time.deltaTime;
        // A deactivated target is dropped, and the next search waits 2 seconds instead of the
        // usual 0.5.
        if (target != null && !target.gameObject.activeSelf) {
            seekTimer = 2;
            target = null;
        }
        if (heldObject != null && !heldObject.gameObject.activeSelf) heldObject = null;
        Vector3 targetPosition;
        // Chasing happens only while open; in Closed or Grabbed the claw does not follow the
        // target.
        if (target != null && currentState == GrabState.Open) {
            leftArm.localRotation = Quaternion.Lerp(leftArm.localRotation, Quaternion.EulerAngles(0,0,90), Time.deltaTime);
            rightArm.localRotation = Quaternion.Lerp(rightArm.localRotation, Quaternion.EulerAngles(0,0,-90), Time.deltaTime);
            // Transform to picker

            targetPosition = new Vector3(target.position.x, transform.position.y, target.position.z);

            // Moves a share of the remaining distance each frame, about 4% at 60 fps, so the
            // approach slows as it nears.
            transform.position = Vector3.Lerp(transform.position, targetPosition, Time.deltaTime * 2.5f);

                // Once within 0.5 horizontally: grab if the target is within 2 of the grabber;
                // give it up if the grabber reached its height without getting that close;
                // otherwise descend 1.5 units per second.
                if (Vector3.Distance(transform.position, targetPosition) < 0.5f) {
                if (Vector3.Distance(target.position, grabber.position) < 2) grab = true;
                else if (Mathf.Abs(target.position.y - grabber.position.y) < 0.2f) target = null;
                else transform.position = new Vector3(transform.position.x, transform.position.y - Time.deltaTime * 1.5f, transform.position.z);

            }
        }
        else if (grabTimer <= 0 || currentState == GrabState.Open) {
            // Without a chase the claw rises back toward baseHeight, except while closed or
            // grabbed during the first second after grabbing.
            transform.position = new Vector3(transform.position.x, Mathf.Lerp(transform.position.y, baseHeight, Time.deltaTime * 2), transform.position.z);
        }
        if (currentState == GrabState.Closed) {
            leftArm.localRotation = Quaternion.Lerp(leftArm.localRotation, Quaternion.EulerAngles(0, 0, 0), Time.deltaTime);
            rightArm.localRotation = Quaternion.Lerp(rightArm.localRotation, Quaternion.EulerAngles(0, 0, 0), Time.deltaTime);
        }
        if (currentState == GrabState.Grabbed) {
            leftArm.localRotation = Quaternion.Lerp(leftArm.localRotation, Quaternion.EulerAngles(0, 0, 0), Time.deltaTime);
            rightArm.localRotation = Quaternion.Lerp(rightArm.localRotation, Quaternion.EulerAngles(0, 0, 0), Time.deltaTime);
            if (heldObject != null) 
            {
                // The lift waits until exitTimer, set to 3 on grabbing, runs out; it aims at
                // baseHeight + 20, so the +10 check below is passed while still moving.
                if (exitTimer < 0) transform.position = new Vector3(transform.position.x, Mathf.Lerp(transform.position.y, baseHeight + 20, Time.deltaTime * 2), transform.position.z);
                if (transform.position.y >= baseHeight + 10) {
                    heldObject.SendMessage("AttackHit", 1000.0f);
                    heldObject.SendMessage("Reset");
                    heldObject = null;
                    target = null;
                    open = true;
                }
            }
            else open = true;
        }
        // If nothing is reported through GrabbedObject within one second of closing, the claw
        // reopens.
        if (currentState == GrabState.Closed && grabTimer <= 0 && heldObject == null) open = true;
        // After each search seekTimer is reset to 0.5, so searches repeat twice a second; Seek
        // returns early while a target exists.
        if (seekTimer < 0) { seekTimer = 0.5f; seekTarget = true; }
        if (grab) {
            Grab();
            grabTimer = 1.0f;
            exitTimer = 3f;
            grab = false;
        }
        if (open) { 
            // Dropped is sent only if a target is still set; a completed lift has already cleared
            // it.
            if (target != null) { target.SendMessage("Dropped"); target = null; }
            seekTimer = 0.5f;
            OpenJaws();
            open = false;
        }
        if (seekTarget) {
            seekTarget = false;
            Seek();
        }
    }

    public void Seek() {
        if (target != null) return;
        Collider[] availableTargets = Physics.OverlapSphere(grabber.position, 15, grabbableMask);
        Collider chosenTarget = FindClosest(availableTargets);
        if (chosenTarget != null) target = chosenTarget.transform;
    }

    public void Grab() {
        currentState = GrabState.Closed;
    }

    public void GrabbedObject(GameObject obj) {
        heldObject = obj;
        currentState = GrabState.Grabbed;
    }

    public void OpenJaws() {
        currentState = GrabState.Open;
    }

    public void Explode() {
        if (grabber != null) {
            GameObject sparks = PoolMaster.SpawnReference("isoSplodeB", "isoSplodeB", grabber.position + new Vector3(0, 0, -0.1f), Quaternion.identity);
            if (sparks != null) sparks.transform.parent = grabber;
            grabber.gameObject.layer = 21;
        }
    }

    public void Damage(float amount) {
        if (dead) return;
        health -= amount;
        Alerted();
        if (health <= 0) {
            dead = true;
            topLink.GetComponent<Rigidbody>().isKinematic = false;
            BroadcastMessage("Unlink");
            Explode();
        }
    }
    /// <summary>
    /// Returns null for an empty array or when no collider's x lies in minX..maxX; among the rest
    /// it keeps the smallest squared distance from the claw body, which ranks the same as true
    /// distance without a square root.
    /// </summary>
    Collider FindClosest(Collider[] gos) 
     {
         Collider closest = null;
         float distance = Mathf.Infinity;
         Vector3 position = transform.position;
         foreach (Collider go in gos) 

         {
             Vector3 diff = go.transform.position - position;
             float curDistance;
             curDistance = go.transform.position.x;
            if (curDistance >= minX && curDistance <= maxX) {
                curDistance = diff.sqrMagnitude;

                if (curDistance < distance) 
                {

                    closest = go;
                    distance = curDistance;

                }

            }

         }

         return closest;
     }

    public void Alerted() {
        // ORs layer 11 into the mask, so after any damage Seek also considers objects on that
        // layer; repeating it changes nothing.
        grabbableMask.value = grabbableMask.value | (1 << 11);
    }
}

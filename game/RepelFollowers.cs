/*
 * For ttl seconds after being enabled, sends FreakOut with 8 to every collider within radius on
 * affectedMask that has an attached rigidbody. This happens only while the particle system plays
 * and after a half-second warm-up. Gizmos draw a radius sphere at five positions recorded at
 * Start. Collisions play the attached AudioSource.
 */
using UnityEngine;

public class RepelFollowers : MonoBehaviour
{
    public LayerMask affectedMask;
    public float radius = 8.0f;
    public float intensity;

    public UnityScript.Lang.Array previousPositions;

    private float _interval;
    private Rigidbody rb;
    public float interval = 0.2f;
    public ParticleSystem ps;
    private float _timer;
    private bool done;
    public float ttl = 8.0f;

    public float threshold;


    public virtual void Start () {
        rb = (Rigidbody) GetComponent(typeof(Rigidbody));
        previousPositions = new UnityScript.Lang.Array();

        for (var i = 0; i < 5; i++) {
            previousPositions.Push(transform.position);
        }
    }


    public virtual void OnEnable ()
    {
        _timer = 0;
        done = false;
    }


    public virtual void Update ()
    {
        // On the first frame past ttl, Deactivate sets done and the rest of Update still runs. The
        // sweep's _timer < ttl check then blocks it, and later frames return here.
        if (_timer > ttl)
        {
            if (done) return;
            Deactivate();
        }

        _interval -= Time.deltaTime;
        _timer += Time.deltaTime;
        // _interval starts at zero and is only ever decremented. Once negative it stays negative,
        // so the sweep repeats each frame within the window.
        if (ps.isPlaying && _interval < 0 && _timer < ttl && _timer > 0.5f)
        {
            var affectedObjects = Physics.OverlapSphere(transform.position, radius, affectedMask);
            
            foreach (var affectedObject in affectedObjects) {
                if (affectedObject.attachedRigidbody != null) affectedObject.SendMessage("FreakOut", 8);
            }
        }
	}


    public virtual void Deactivate ()
    {
        if (done) return;

        done = true;
    }


    public virtual void OnDrawGizmos ()
    {
        var loc = default(Vector3);


        foreach (Vector3 loc_loopVar0 in previousPositions) {
            loc = loc_loopVar0;
            Gizmos.DrawWireSphere(loc, radius);
        }
    }
 

    public virtual void OnCollisionEnter (Collision col)
    {
        (GetComponent(typeof(AudioSource)) as AudioSource).Play();
    }
    
	
    public virtual void Main ()
    {
    }


    public RepelFollowers()
    {
        radius = 8;
        interval = 0.2f;
        ttl = 8.0f;
    }

}

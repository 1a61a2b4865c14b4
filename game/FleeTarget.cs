/*
 * Four Behavior Designer tasks drive an enemy that finds a target and runs from it. HearsTarget
 * takes the first fast-moving rigidbody inside a sphere. SeesTarget takes whatever a sphere cast
 * along the facing direction (the sign of localScale.x) hits first. FleeTarget pushes the body
 * away from that target. SetAnimation updates the grounded flag and picks the idle, run or jump
 * clip. The target and grounded fields are shared variables, so a value written by one task is
 * read by any task bound to the same variable. The detectors succeed at once while a target is
 * held; FleeTarget clears it beyond 5 units, and only then do the detectors search again.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;


[System.Serializable]
public class FleeTarget : Action {
	public SharedTransform target;
	public string fleeAnimationName;

	public float speed;
	public float maxSpeed;

	private tk2dSpriteAnimator anim;

	private tk2dSpriteAnimationClip fleeAnimation;
	private Rigidbody _rigidbody;

	public override  void OnStart() {
		_rigidbody = GetComponent<Rigidbody>();
		anim = GetComponent<tk2dSpriteAnimator>();
		fleeAnimation = anim.GetClipByName(fleeAnimationName);
	}


	public override TaskStatus OnUpdate() {
		if(target.Value == null)
			return TaskStatus.Failure;
		else{
			// This distance is used twice: it divides the push force, and it is checked against
			// the 2-unit and 5-unit thresholds below.
			var distance = Vector3.Distance(target.Value.position, transform.position);
			var direction = Vector3.zero;

			// The body only accelerates while under maxSpeed; at or above it, direction stays
			// zero.
			if(!(_rigidbody.velocity.magnitude >= maxSpeed)){
				// The direction is away from the target plus a random unit vector, normalized, so
				// the escape path jitters from frame to frame.
				direction = Vector3.Normalize((transform.position - target.Value.position) + UnityEngine.Random.onUnitSphere);
				// VelocityChange ignores mass, and the push shrinks with distance: at 1 unit the
				// velocity change is 3, at 4 units it is 0.75.
				_rigidbody.AddForce(direction * 3 / distance, ForceMode.VelocityChange);


				// The sprite is mirrored to face along the flee direction on x.
				transform.localScale = transform.localScale = new Vector3(Mathf.Sign(direction.x), transform.localScale.y, transform.localScale.z);
			}
			if(!(distance >= 2)){

				// Within 2 units the sprite is flipped to face the target instead. When direction
				// is still zero, Mathf.Sign(0) is 1, so the x scale becomes -1.
				transform.localScale = new Vector3(-Mathf.Sign(direction.x), transform.localScale.y, transform.localScale.z);

			}
			// Beyond 5 units the target is dropped and the task fails, which lets HearsTarget and
			// SeesTarget pick a new target.
			if(distance > 5){
				target.Value = null;
				return TaskStatus.Failure;
			}
			// The task reports Success on every frame the target is still within 5 units.
			return TaskStatus.Success;

		}
	}

}



[System.Serializable]
public class HearsTarget : Conditional {
	public SharedBool grounded;
	public SharedTransform target;

	public float hearingRadius;
	public float detectSpeed;

	public LayerMask enemyMask;

	private Rigidbody _heard;
	private Rigidbody _rigidbody;

	public override void OnStart(){
		_rigidbody = GetComponent<Rigidbody>();
	}

	public override TaskStatus OnUpdate() {
		// A target that is already held counts as heard without another overlap test.
		if(target.Value != null)
			return TaskStatus.Success;
		else{
			var heardThings = Physics.OverlapSphere(transform.position, hearingRadius, enemyMask);
			if(heardThings.Length > 0){
				for(var i = 0; i < heardThings.Length; i++){
					if(heardThings[i].GetComponent<Rigidbody>() != null ){
						_heard = heardThings[i].GetComponent<Rigidbody>();
						// Only colliders that have a Rigidbody and move at least detectSpeed
						// count. The first one in the array wins, and the rest are not checked.
						if(_heard.velocity.magnitude >= detectSpeed){
								target.Value = _heard.transform;
								return TaskStatus.Success;
						}
					}
				}
			}

		}
		return TaskStatus.Failure;
	}
}



[System.Serializable]
public class SeesTarget : Conditional {

	public SharedTransform target;
	public LayerMask enemyMask;
	public float radius;

	public float sightDistance;

	RaycastHit hit;
	
	public override TaskStatus OnUpdate() {
		if(target.Value != null)
			return TaskStatus.Success;
		else{
			//if enemy seen ... return true;
			if(EnemySeen() && target.Value != null){
				return TaskStatus.Success;
			}
			return TaskStatus.Failure;
		}
	}

	//checks the vision of this foe and stores anything he may have seen as the target
	public bool EnemySeen(){
		// The cast starts one radius behind the body, opposite the facing side, and runs
		// sightDistance along the facing x sign.
		Physics.SphereCast(Vector3.right * -transform.localScale.x * radius + transform.position, radius, Vector3.right * transform.localScale.x , out hit, sightDistance, enemyMask);


		// The result comes from the hit field, not from SphereCast's return value; a miss leaves
		// hit.transform null.
		if(hit.transform != null){
			target.Value = hit.transform;
			return true;
		}
		else
			return false;
	}
}


[System.Serializable]
public class SetAnimation : Action {

	public string idleAnimationName;
    public string runAnimationName;
    public string jumpAnimationName;

    public float height;
    public float idleThreshold;
	public SharedBool grounded;

	public LayerMask floorMask;



	private tk2dSpriteAnimationClip idleAnimation;
    private tk2dSpriteAnimationClip runAnimation;
    private tk2dSpriteAnimationClip jumpAnimation;

    private tk2dSpriteAnimator _anim;


    private Rigidbody rigidbody;

    float _idleThreshold;


    public override void OnStart () {
		//set references
		_anim = GetComponent<tk2dSpriteAnimator>();
		rigidbody = GetComponent<Rigidbody>();
		//set animation variables
		idleAnimation = _anim.GetClipByName(idleAnimationName);
		runAnimation = _anim.GetClipByName(runAnimationName);
		jumpAnimation = _anim.GetClipByName(jumpAnimationName);

		_idleThreshold = idleThreshold * idleThreshold;
    }

    public override TaskStatus OnUpdate () {
    	// Grounded is true when a downward ray of length height hits floorMask. Other tasks bound
    	// to the same shared bool see this value.
    	grounded.Value = Physics.Raycast(transform.position,Vector3.down,height, floorMask);

        // The comparison uses the raw idleThreshold against the speed, not the squared copy stored
        // in OnStart.
        if (rigidbody.velocity.magnitude < idleThreshold){
			_anim.Play(idleAnimation);
		}
        else{
			_anim.Play(runAnimation);
		}
		
		// Jump is played last, so while airborne it overrides the idle or run clip chosen above in
		// the same frame.
		if(!grounded.Value)
		{
			_anim.Play(jumpAnimation);
		}

		// The task always succeeds, so it never blocks the tree.
		return TaskStatus.Success;
	}
}

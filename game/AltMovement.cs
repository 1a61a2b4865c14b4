using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Experimental.Rendering;
using Rewired;
[System.Serializable]
public class AltMovement : MonoBehaviour
{
    public bool limoMode;
    public bool truckMode;
    public bool passengerMode;
    public float truckSpeed = 9f;
    public float runSpeed = 3.6f;
    public float tempVelViewer;
    float vehicleRotation;
    float vehicleRotationPositiveZ;
    float vehicleRotationNegativeZ;
    tk2dSpriteAnimator anim;
    bool canJump = true;
    bool canCanJump = true;
    bool canFire = true;
    public FollowDistance target;
    public bool grounded = true;
    bool jumping;
    bool justJumped;
    RaycastHit floorPos;
    float commandCountdown;
    float heldTime;
    float _lastHeldTime;
    bool poweringUp;
    float powerUpTimer;
    float jumpTimer;
    bool hasEmoted;
    Vector2 lastPos;
    public FollowLeader controller;
    public float multiInterval;
    public LayerMask floorMask;
    public Transform projectile;
    public Player playerControl;
    public bool IsLevelDone;
    Rigidbody _rigidbody;
    public float xpos;
    public float _aspect;
    public float w_2;
    public float remainder;
    public bool atControls;
    public Vector3 targetPos;

    public virtual void Awake()
    {
        _aspect = Screen.width * 1f / Screen.height;
        w_2 = Screen.width / 2f;
        remainder = (2f - _aspect) * 0.5f * w_2;
    }

    public virtual void Start()
    {
        playerControl = ReInput.players.GetPlayer(controller.actingPlayer);
        _rigidbody = (Rigidbody)GetComponent(typeof(Rigidbody));
        anim = (tk2dSpriteAnimator)GetComponentInChildren(typeof(tk2dSpriteAnimator));
        foreach (Transform t in transform)
        {
            if (t.gameObject.tag == "Target")
            {
                target = (FollowDistance)t.GetComponent(typeof(FollowDistance));
            }
        }
        if (limoMode)
        {
            vehicleRotation = 2;
            vehicleRotationPositiveZ = 4;
            vehicleRotationNegativeZ = -3;
        }
        else
        {
            vehicleRotation = 8;
            vehicleRotationPositiveZ = 4;
            vehicleRotationNegativeZ = -25;
        }
    }

    public virtual void Update()
    {
        if (GameManager.wait)
        {
            return;
        }
        jumpTimer -= Time.deltaTime;
        commandCountdown -= Time.deltaTime;
        if (CrowdManager.flagHeld(controller.leaderNumber))
        {
            if (playerControl.GetButton("Follow"))
            {
                StartCoroutine(SetTargetPosition(true));
            }
            if (playerControl.GetButtonDown("command") && !truckMode)
            {
                StartCoroutine(SetTargetPosition(false));
            }
        }
        grounded = controller.grounded;
        if (canJump && grounded && playerControl.GetButtonDown("Jump"))
        {
            justJumped = true;
            jumpTimer = 0.3f;
        }
        if (jumpTimer > 0 && playerControl.GetButton("Jump"))
        {

            jumping = true;
        }
        if (powerUpTimer > 0)
        {
            powerUpTimer -= Time.deltaTime;
        }
        else
        {
            poweringUp = false;
        }
    }

    public virtual void AtControls()
    {
        atControls = true;
    }

    public virtual void SetTruckTo(float newSpeed)
    {
        truckSpeed = newSpeed;
    }

    public virtual void FixedUpdate()
    {
        if (GameManager.wait)
        {
            return;
        }
        if (poweringUp)
        {
            _rigidbody.velocity = Vector3.Lerp(_rigidbody.velocity, Vector3.zero, Time.fixedDeltaTime * 3);
        }
        else
        {
            Vector3 _v = Vector3.Lerp(_rigidbody.velocity, Vector3.zero, Time.fixedDeltaTime * 4.22f);
            if (justJumped)
            {
                justJumped = false;
                if (!atControls)
                {
                    _rigidbody.AddForce(Vector3.up * 15, ForceMode.VelocityChange);
                }
            }
            if (jumpTimer < 0.2f && !grounded && jumpTimer > 0)
            {
                if (transform.position.y > 1.65f)
                {
                    _rigidbody.AddForce(Vector3.up * -1000, ForceMode.Force);
                }
            }
            _v.y = 0;
            if (controller.attacking || controller.megaAttacking)
            {
                return;
            }
            Vector3 _moveValue = new Vector3(0, 0, 0);
            if (!playerControl.GetButton("StickClick"))
            {
                _moveValue = new Vector3(playerControl.GetAxis("Horizontal"), 0, playerControl.GetAxis("Vertical")).normalized;
            }
            if (truckMode)
            {
                if (_moveValue.x > 0.07F || transform.position.y > 2.98f)
                {
                    _moveValue.x = truckSpeed;
                }
                else
                {
                    _moveValue.x = 0;
                }
                _moveValue.z *= Mathf.Clamp(_rigidbody.velocity.x, 0, 1) * 2.9f;
                if (_moveValue.z > 0.8F)
                {
                    BroadcastMessage("TurnLeft");
                }
                else if (_moveValue.z < -0.8f)
                {
                    BroadcastMessage("TurnRight");
                }
            }
            else if (passengerMode)
            {
                _moveValue.x = Mathf.Clamp(_moveValue.x, 0, 1) * 0.001f;
                _moveValue.z *= Mathf.Clamp(_rigidbody.velocity.x, 0, 1) * 0.001f;
            }
            else
            {
                _moveValue.x = _moveValue.x * 0.5f;
                _moveValue.z = _moveValue.z * 0.6f;
            }

            float _CamRotation = 360 - ((ObliqueProjection)Camera.main.GetComponent(typeof(ObliqueProjection))).Angle;
            _moveValue = Quaternion.AngleAxis(_CamRotation * 0.5f, Vector3.up) * new Vector3(0, 0, _moveValue.z) + new Vector3(_moveValue.x, 0, 0);
            if (grounded)
            {
                _rigidbody.AddForce(_moveValue * 1.5f * runSpeed, ForceMode.VelocityChange);
            }
            else
            {
                _rigidbody.AddForce(_moveValue * 20 * runSpeed, ForceMode.Impulse);
            }
            Vector2 _clampedValue;

            if (!truckMode)
            {
                if (Mathf.Abs(playerControl.GetAxis("Horizontal")) > 0.02f)
                {
                    float _axisDir = Mathf.Sign(playerControl.GetAxis("Horizontal"));
                    transform.localScale = new Vector3
                    (
                        _axisDir,
                        transform.localScale.y,
                        transform.localScale.z
                    );
                }
                else if (Mathf.Abs(playerControl.GetAxis("HorizontalTarget")) > 0.02f)
                {
                    float _axisDir = Mathf.Sign(playerControl.GetAxis("HorizontalTarget"));
                    transform.localScale = new Vector3
                    (
                        _axisDir,
                        transform.localScale.y,
                        transform.localScale.z
                    );
                }
            }
            else
            {
                if (_moveValue.z > 0.2f)
                {
                    transform.eulerAngles = new Vector3(0, vehicleRotation * -1, ClampAngle(transform.transform.localEulerAngles.z, -25, 40));
                }
                else if (_moveValue.z < -0.2f)
                {
                    transform.eulerAngles = new Vector3(0, vehicleRotation, ClampAngle(transform.transform.localEulerAngles.z, -25, 40));
                }
                else
                {
                    transform.eulerAngles = new Vector3(0, 0, ClampAngle(transform.transform.localEulerAngles.z, -25, 40));
                }
            }
            if (playerControl.GetButtonDown("Punch"))
            {
                controller.Punch();
            }

            if (!grounded)
            {
                if (_moveValue.sqrMagnitude < 0.2f)
                {
                    _rigidbody.velocity = new Vector3(
                        Mathf.Lerp(_rigidbody.velocity.x, 0, Time.fixedDeltaTime * 5),
                        _rigidbody.velocity.y,
                        _rigidbody.velocity.z);
                }
            }
            else
            {
                if (canCanJump)
                {
                    canJump = true;
                }
            }
            _clampedValue = new Vector2(_rigidbody.velocity.x, _rigidbody.velocity.z);
            if (truckMode)
            {
                _clampedValue = Vector2.ClampMagnitude(_clampedValue, truckSpeed);
            }
            else
            {
                _clampedValue = Vector2.ClampMagnitude(_clampedValue, runSpeed);
            }

            _rigidbody.velocity = new Vector3(_clampedValue.x, _rigidbody.velocity.y, _clampedValue.y);

            if (truckMode)
            {
                _rigidbody.AddForce(Vector3.down * 20);
            }
        }
    }

    public virtual float ClampAngle(float angle, float min, float max)
    {
        if (min < 0 && max > 0)
        {
            if (angle > max || angle < min)
            {
                angle -= 360;
                if (angle > max || angle < min)
                {
                    if (Mathf.Abs(Mathf.DeltaAngle(angle, min)) < Mathf.Abs(Mathf.DeltaAngle(angle, max)))
                        return min;
                    else
                        return max;
                }
            }
        }
        else if (min > 0)
        {
            if (angle > max || angle < min)
            {
                angle += 360;
                if (angle > max || angle < min)
                {
                    if (Mathf.Abs(Mathf.DeltaAngle(angle, min)) < Mathf.Abs(Mathf.DeltaAngle(angle, max)))
                        return min;
                    else
                        return max;
                }
            }
        }
        return angle < min ? min : angle > max ? max : angle;
    }

    public virtual void DisableBoth()
    {
        _rigidbody.velocity *= 0;
        canJump = false;
        grounded = false;
        canCanJump = false;
    }

    public virtual void SetTargetStatus(bool follow)
    {
        target.gameObject.transform.parent = transform;
        target.gameObject.transform.localPosition = new Vector3(0, 0.8f, 0);
        target.distance = 5;
        if (target.otherAnim != null)
        {
            target.otherAnim.Play("Blank");
        }
        if (!hasEmoted)
        {
            if (lastPos == GameManager.mousePosition)
            {
                hasEmoted = true;
            }
        }
        lastPos = Vector2.zero;
    }

    public virtual void PickedUpFlag()
    {
        poweringUp = true;
        powerUpTimer = 1f;
    }

    public virtual void SetTargetPositionController()
    {
        if (target.transform.position.z > -1.45f)
        {
            target.transform.position = new Vector3(target.transform.position.x, target.transform.position.y, -1.45f);
        }
        else if (target.transform.position.z < -9.41f)
        {
            target.transform.position = new Vector3(target.transform.position.x, target.transform.position.y, -9.41f);
        }
        if (target.otherAnim != null)
        {
        }
    }

    public virtual IEnumerator SetTargetPosition(bool follow)
    {
        yield return new WaitForFixedUpdate();

        target.distance = 2;
        if (target.otherAnim != null)
        {
        }
        if (Input.mousePosition.x <= w_2)//left
        {
            xpos = GameManager.mousePosition.x + ((1 - (GameManager.mousePosition.x / w_2)));
        }
        else//right
        {
            xpos = GameManager.mousePosition.x - ((GameManager.mousePosition.x - (w_2)) / w_2);
        }
        Ray ray = ((ObliqueProjection)Camera.main.GetComponent(typeof(ObliqueProjection))).ScreenPointToRay(new Vector2(xpos, GameManager.mousePosition.y));
        RaycastHit hit = new RaycastHit();
        if (Physics.Raycast(ray, out hit, Mathf.Infinity, floorMask))
        {
            target.transform.position = hit.point + Vector3.up * 1.8f;
        }
        GameObject[] _followers = GameObject.FindGameObjectsWithTag("follower1");
        foreach (GameObject go in _followers)
        {
            FollowLeader _follower = (FollowLeader)go.GetComponent(typeof(FollowLeader));
            if (follow)
            {
                _follower.pathFinder.UseReticle();
            }
            else
            {
                _follower.hitFire = true;
            }
        }
        if (!follow)
        {
            controller.hitFire = true;
        }
    }

    public virtual IEnumerator reload()
    {
        yield return new WaitForSeconds(0.5f);
        canFire = true;
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Armory")
        {
            IsLevelDone = true;
        }
    }

    public virtual void Main()
    {
    }
}

/*
 * Moves a CharacterController sideways from one touch pad and jumps from a second. Update takes
 * speed and facing from moveTouchPad's x: forward speed and normal scale at zero or above,
 * backward speed and an x-mirrored scale below zero. The parent's child particle emitter is aimed
 * the opposite way. It then applies the ground or air vertical rules and a jump, and moves with z
 * held at zero.
 */
using UnityEngine;
using UnityScript;
using System;
using UnityScript.Lang;

[Serializable]
[RequireComponent(typeof(CharacterController))]
public class SidescrollControl : MonoBehaviour
{
    public Joystick moveTouchPad;
    public Joystick jumpTouchPad;
    public float forwardSpeed;
    public float backwardSpeed;
    public float jumpSpeed;
    public float inAirMultiplier;
    private Transform thisTransform;
    private CharacterController character;
    private bool canJump;
    
    public virtual void Start()
    {
        thisTransform = transform;
        character = GetComponent<CharacterController>();
        canJump = true;
    }
    
    public virtual void OnEndGame()
    {
    }
    
    public virtual void Update()
    {
        Vector3 velocity;
        if (moveTouchPad.position.x >= 0)
        {
            // A negative x with a positive backwardSpeed still gives leftward velocity; x of -0.5
            // and backwardSpeed 4 give -2 along right.
            velocity = Vector3.right * moveTouchPad.position.x * forwardSpeed;
            thisTransform.localScale = Vector3.one;
            thisTransform.parent.GetComponentInChildren<ParticleEmitter>().localVelocity = new Vector3(-3, 0, 0);
        }
        else
        {
            velocity = Vector3.right * moveTouchPad.position.x * backwardSpeed;
            thisTransform.localScale = new Vector3(-1, 1, 1);
            thisTransform.parent.GetComponentInChildren<ParticleEmitter>().localVelocity = new Vector3(3, 0, 0);
        }
        if (character.isGrounded)
        {
            velocity.y = 0;
        }
        else
        {
            // In the air, vertical speed is the current vertical velocity plus one frame's
            // gravity, and horizontal speed is scaled by inAirMultiplier.
            velocity.y = character.velocity.y + Physics.gravity.y * Time.deltaTime;
            velocity.x *= inAirMultiplier;
        }
        if (jumpTouchPad.position.y > 0)
        {
            // canJump makes one press jump only once: it clears on the jump and is set again only
            // after jumpTouchPad's y drops to zero or below.
            if (canJump)
            {
                velocity.y = jumpSpeed;
                canJump = false;
            }
        }
        else
        {
            canJump = true;
        }
        // With z zeroed, this Move never shifts the character in depth.
        velocity.z = 0;
        character.Move(velocity * Time.deltaTime);
    }
    
    public virtual void Main()
    {
    }
}

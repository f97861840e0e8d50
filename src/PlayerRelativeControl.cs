/*
 * Drives a CharacterController from two Joystick inputs, relative to cameraPivot's axes. Update
 * builds a velocity from moveJoystick: x times sidestepSpeed along the pivot's right, and y times
 * forwardSpeed or backwardSpeed along its forward. It then applies the air or ground vertical
 * rules and a jump on a double tap of rotateJoystick, and moves the character by velocity times
 * deltaTime. Unless rotateJoystick is a touch pad, the character is then turned to face away from
 * the pivot on the horizontal plane.
 */
using UnityEngine;
using UnityScript;
using System;
using UnityScript.Lang;

[Serializable]
[RequireComponent(typeof(CharacterController))]
public class PlayerRelativeControl : MonoBehaviour
{
    public Joystick moveJoystick;
    public Joystick rotateJoystick;
    public Transform cameraPivot;
    public float forwardSpeed;
    public float backwardSpeed;
    public float sidestepSpeed;
    public float jumpSpeed;
    public float inAirMultiplier;
    private Transform thisTransform;
    private CharacterController character;
    
    public virtual void Start()
    {
        thisTransform = transform;
        character = GetComponent<CharacterController>();
    }
    
    public virtual void OnEndGame()
    {
    }
    
    public virtual void Update()
    {
        Vector3 relative;
        Vector3 relativeVelocity;
        relativeVelocity = moveJoystick.position.x * sidestepSpeed * cameraPivot.right;
        // Backward input has a negative y, so backwardSpeed stays positive and the product still
        // points backward; for example, y of -0.5 with backwardSpeed 4 gives -2 along forward.
        if (moveJoystick.position.y >= 0)
        {
            relativeVelocity += moveJoystick.position.y * forwardSpeed * cameraPivot.forward;
        }
        else
        {
            relativeVelocity += moveJoystick.position.y * backwardSpeed * cameraPivot.forward;
        }
        // In the air, horizontal speed is scaled by inAirMultiplier and vertical carries on
        // from the character's last move. On the ground, vertical is zeroed.
        if (character.isGrounded == false)
        {
            relativeVelocity *= inAirMultiplier;
            relativeVelocity.y = character.velocity.y;
        }
        else
        {
            relativeVelocity.y = 0;
        }
        if (character.isGrounded)
        {
            if (rotateJoystick.tapCount == 2)
            {
                relativeVelocity.y = jumpSpeed;
                // Lowering tapCount to 1 means the next frame's jump check passes only if tapCount
                // reaches 2 again.
                rotateJoystick.tapCount = 1;
            }
        }
        else
        {
            // One frame's gravity on the vertical speed carried from the last move.
            relativeVelocity.y += Physics.gravity.y * Time.deltaTime;
        }
        character.Move(relativeVelocity * Time.deltaTime);
        if (!rotateJoystick.touchPad)
        {
            relative = character.transform.position - cameraPivot.position;
            relative.y = 0;
            // FromToRotation turns the current forward onto the flattened pivot-to-character
            // direction, and that turn is applied on top of the existing rotation.
            character.transform.rotation = Quaternion.FromToRotation(thisTransform.forward, relative) * character.transform.rotation;
        }
    }
    
    public virtual void Main()
    {
    }
}

/*
 * Keeps one local Euler axis of this object between min and max degrees and leaves the other two
 * axes as they are. Start builds the start rotation with that axis set to min and to max. Each
 * LateUpdate maps the current angle to a 0-to-1 fraction, blends between the two stored rotations
 * and copies back the unconstrained axes.
 */
using UnityEngine;
using UnityScript;
using System;
using UnityScript.Lang;

[Serializable]
public class RotationConstraint : MonoBehaviour
{
    public ConstraintAxis axis;
    public float min;
    public float max;
    private Transform thisTransform;
    private Quaternion minQuaternion;
    private Quaternion maxQuaternion;
    private float range;
    
    public virtual void Start()
    {
        thisTransform = transform;
        // The start rotation with the constrained axis turned to min, and to max.
        Vector3 euler = thisTransform.localRotation.eulerAngles;
        euler[(int)axis] = min;
        minQuaternion = Quaternion.Euler(euler);
        euler[(int)axis] = max;
        maxQuaternion = Quaternion.Euler(euler);
        range = max - min;
    }
    
    public virtual void LateUpdate()
    {
        Quaternion quaternion;
        float clampedValue;
        Vector3 euler;
        quaternion = thisTransform.localRotation;
        // With min 0, max 90 and the axis at 200 degrees: Repeat gives 200, minus 180 is 20,
        // divided by the range of 90 is about 0.22, and the result is about 0.61 of the way from
        // min to max. Any offset beyond plus or minus range clamps to 0 or 1.
        clampedValue = Mathf.Clamp((Mathf.Repeat(quaternion.eulerAngles[(int)axis] - min, 360) - 180) / range, -1, 1) * 0.5f + 0.5f;
        euler = Quaternion.Lerp(minQuaternion, maxQuaternion, clampedValue).eulerAngles;
        euler.x = axis == ConstraintAxis.X ? euler.x : thisTransform.localRotation.eulerAngles.x;
        euler.y = axis == ConstraintAxis.Y ? euler.y : thisTransform.localRotation.eulerAngles.y;
        euler.z = axis == ConstraintAxis.Z ? euler.z : thisTransform.localRotation.eulerAngles.z;
        thisTransform.localRotation = Quaternion.Euler(euler);
    }
    
    public virtual void Main()
    {
    }
}

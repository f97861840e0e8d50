/*
 * Each physics step computes an intensity from the WheelCollider's forward friction curve, as
 * asymptote value over extremum value. When asymptoteSlip is below startSlipValue, it first sets
 * extremumSlip to startSlipValue, reads the ratio and then restores the original extremumSlip.
 */
using UnityEngine;
using UnityScript;
using System;
using UnityScript.Lang;

[Serializable]
[RequireComponent(typeof(WheelCollider))]
public class Wheelie : MonoBehaviour
{
    public GameObject skidCaller;
    public float startSlipValue;
    private Skidmarks skidmarks;
    private int lastSkidmark;
    private WheelCollider wheel_col;
    
    public virtual void Start()
    {
    }
    
    public virtual void FixedUpdate()
    {
        float intensity;
        float orgForwardExt;
        if (GetComponent<WheelCollider>().forwardFriction.asymptoteSlip >= startSlipValue)
        {
            intensity = GetComponent<WheelCollider>().forwardFriction.asymptoteValue / GetComponent<WheelCollider>().forwardFriction.extremumValue;
        }
        else
        {
            // WheelFrictionCurve is a struct, so the edited copy takes effect only when it is
            // assigned back to the collider.
            WheelFrictionCurve forwardFriction = GetComponent<WheelCollider>().forwardFriction;
            orgForwardExt = forwardFriction.extremumSlip;
            forwardFriction.extremumSlip = startSlipValue;
            GetComponent<WheelCollider>().forwardFriction = forwardFriction;
            intensity = GetComponent<WheelCollider>().forwardFriction.asymptoteValue / GetComponent<WheelCollider>().forwardFriction.extremumValue;
            forwardFriction.extremumSlip = orgForwardExt;
            GetComponent<WheelCollider>().forwardFriction = forwardFriction;
        }
    }
    
    public virtual void Main()
    {
    }
}

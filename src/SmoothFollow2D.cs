/*
 * Eases this object toward target in x and y with Mathf.SmoothDamp, arriving in roughly smoothTime
 * seconds. Start caches the Transform, so Update depends on Start having run.
 */
using UnityEngine;
using UnityScript;
using System;
using UnityScript.Lang;

[Serializable]
public class SmoothFollow2D : MonoBehaviour
{
    public Transform target;
    public float smoothTime;
    private Transform thisTransform;
    private Vector3 velocity;
    
    public virtual void Start()
    {
        thisTransform = transform;
    }
    
    public virtual void Update()
    {
        Vector3 thisTransformPosition;
        Vector3 targetTransformPosition;
        thisTransformPosition = thisTransform.position;
        targetTransformPosition = target.position;
        // velocity keeps SmoothDamp's speed from frame to frame. Only x and y follow the
        // target; z stays.
        thisTransformPosition.x = Mathf.SmoothDamp(thisTransformPosition.x, targetTransformPosition.x, ref velocity.x, smoothTime);
        thisTransformPosition.y = Mathf.SmoothDamp(thisTransformPosition.y, targetTransformPosition.y, ref velocity.y, smoothTime);
        // Assigning the edited copy back is what moves the object, because a component of
        // transform.position can't be set in place.
        thisTransform.position = thisTransformPosition;
    }
    
    public virtual void Main()
    {
    }
}

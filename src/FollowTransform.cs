/*
 * Copies targetTransform's position onto this object each frame, and its rotation too when
 * faceForward is set. Start caches this object's Transform, which Update needs.
 */
using UnityEngine;
using UnityScript;
using System;
using UnityScript.Lang;

[Serializable]
public class FollowTransform : MonoBehaviour
{
    public Transform targetTransform;
    public bool faceForward;
    private Transform thisTransform;
    
    public virtual void Start()
    {
        thisTransform = transform;
    }
    
    public virtual void Update()
    {
        thisTransform.position = targetTransform.position;
        if (faceForward)
        {
            thisTransform.rotation = targetTransform.rotation;
        }
    }
    
    public virtual void Main()
    {
    }
}

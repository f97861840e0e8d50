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
    
    public virtual void Start()
    {
        thisTransform = transform;
    }
    
    public virtual void Update()
    {
        {
            Vector3 thisTransformPosition = default(Vector3);
            Vector3 targetTransformPosition = default(Vector3);
            Vector3 velocity = default(Vector3);
            thisTransformPosition = thisTransform.position;
            targetTransformPosition = target.position;
            // velocity is reset every frame, so SmoothDamp carries no speed between frames. Only x
            // and y follow the target; z stays.
            velocity = new Vector3(0, 0, 0);
            thisTransformPosition.x = Mathf.SmoothDamp(thisTransformPosition.x, targetTransformPosition.x, ref velocity.x, smoothTime);
            thisTransformPosition.y = Mathf.SmoothDamp(thisTransformPosition.y, targetTransformPosition.y, ref velocity.y, smoothTime);
            thisTransform.position = thisTransformPosition;
        }
    }
    
    public virtual void Main()
    {
    }
}

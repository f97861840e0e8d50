using UnityEngine;
using UnityScript;
using System;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public partial class ObliqueNear : MonoBehaviour
{
    public Transform plane;
    
    public virtual void OnPreCull()
    {
        // Replaces the camera projection before each cull, using a clip plane.
        GetComponent<Camera>().projectionMatrix = CalculateObliqueMatrix(CalculateClipPlane());
    }
    
    public virtual void Main()
    {
    }
}

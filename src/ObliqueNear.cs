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
    
    public virtual Vector4 CalculateClipPlane()
    {
        // The plane through plane's position with its up as normal, in this camera's space.
        Matrix4x4 worldToCamera = GetComponent<Camera>().worldToCameraMatrix;
        Vector3 normal = worldToCamera.MultiplyVector(plane.up).normalized;
        Vector3 position = worldToCamera.MultiplyPoint(plane.position);
        return new Vector4(normal.x, normal.y, normal.z, -Vector3.Dot(position, normal));
    }
    
    public virtual Matrix4x4 CalculateObliqueMatrix(Vector4 clipPlane)
    {
        // Starts from the camera's own projection, not from the oblique one set last frame. The
        // third row becomes the clip plane, scaled so that the far plane still bounds the view,
        // less the fourth row.
        GetComponent<Camera>().ResetProjectionMatrix();
        Matrix4x4 projection = GetComponent<Camera>().projectionMatrix;
        Vector4 q = projection.inverse * new Vector4(Mathf.Sign(clipPlane.x), Mathf.Sign(clipPlane.y), 1, 1);
        Vector4 c = clipPlane * (2.0f / Vector4.Dot(clipPlane, q));
        projection[2] = c.x - projection[3];
        projection[6] = c.y - projection[7];
        projection[10] = c.z - projection[11];
        projection[14] = c.w - projection[15];
        return projection;
    }
    
    public virtual void Main()
    {
    }
}

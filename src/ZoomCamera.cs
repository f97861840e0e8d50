/*
 * Keeps this camera currentZoom away from origin and rolls it about z by how far origin sits from
 * the viewport centre. Start sets both currentZoom and targetZoom from zoom. Update eases
 * currentZoom toward targetZoom with SmoothDamp over seekTime when smoothZoomIn is set, and
 * otherwise jumps to it.
 */
using Boo.Lang;
using UnityEngine;
using UnityScript;
using System;
using UnityScript.Lang;

[Serializable]
public class ZoomCamera : MonoBehaviour
{
    public Transform origin;
    public float zoom;
    public float zoomMin;
    public float zoomMax;
    public float seekTime;
    public bool smoothZoomIn;
    private Transform thisTransform;
    private float currentZoom;
    private float targetZoom;
    private float zoomVelocity;
    
    public virtual void Start()
    {
        thisTransform = transform;
        currentZoom = zoom;
        targetZoom = zoom;
    }
    
    public virtual void Update()
    {
        Vector2 viewportPosition;
        Vector3 centered;
        Vector3 offset;
        float rotation;
        Vector3 angles;
        if (smoothZoomIn == true)
        {
            currentZoom = Mathf.SmoothDamp(currentZoom, targetZoom, ref zoomVelocity, seekTime);
        }
        else
        {
            currentZoom = targetZoom;
        }
        // origin's place in this camera's viewport.
        viewportPosition = GetComponent<Camera>().WorldToViewportPoint(origin.position);
        centered = origin.position - thisTransform.position;
        offset = centered.normalized * currentZoom;
        Debug.DrawRay(thisTransform.position, centered, Color.red);
        Debug.DrawRay(thisTransform.position, offset, Color.yellow);
        // offset becomes currentZoom along the direction minus the full distance. With origin 10
        // away and a zoom of 6, it is -4 along the direction, so subtracting it moves the camera 4
        // toward origin, leaving it 6 away.
        offset -= centered;
        Debug.DrawRay(thisTransform.position, offset, Color.green);
        thisTransform.position -= offset;
        rotation = Vector2.Angle(viewportPosition - new Vector2(0.5f, 0.5f), new Vector2(0, 0.49f));
        angles = thisTransform.eulerAngles;
        // Origin left of centre rolls by +rotation and right of centre by -rotation, since
        // Vector2.Angle is never negative.
        angles.z = viewportPosition.x < 0.5f ? rotation : -rotation;
        thisTransform.eulerAngles = angles;
    }
    
    public virtual void Main()
    {
    }
}

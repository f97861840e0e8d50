/*
 * Rolls a Rigidbody along its own horizontal heading. Start stores the collider's height times pi.
 * Update pushes the body with a force one unit below its position and with a torque, then spins it
 * about y. LateUpdate keeps only the body's x and z Euler angles and zeroes the y angle.
 */
using UnityEngine;
using UnityScript;
using System;
using UnityScript.Lang;

[Serializable]
[RequireComponent(typeof(Rigidbody))]
public class RollABall : MonoBehaviour
{
    public float speed;
    private float circ;
    
    public virtual void Start()
    {
        circ = GetComponent<Collider>().bounds.size.y * Mathf.PI;
    }
    
    public virtual void Update()
    {
        Vector3 direction;
        Quaternion rotation;
        int rot;
        rotation = GetComponent<Rigidbody>().transform.rotation;
        rotation.z = 0;
        rotation.x = 0;
        direction = rotation * Vector3.forward;
        direction.y = 0;
        // Vector3.Angle is unsigned, so rot is 360 minus 0 to 180, truncated; a 30-degree heading
        // gives 330.
        rot = (int)(360 - Vector3.Angle(direction, Vector3.forward));
        GetComponent<Rigidbody>().AddForceAtPosition(direction * speed * Time.deltaTime, transform.position - Vector3.up);
        GetComponent<Rigidbody>().AddTorque(direction * speed);
        transform.Rotate(0, rot, 0);
    }
    
    public virtual void LateUpdate()
    {
        transform.localEulerAngles = new Vector3(GetComponent<Rigidbody>().rotation.eulerAngles.x, 0, GetComponent<Rigidbody>().rotation.eulerAngles.z);
    }
    
    public virtual void Main()
    {
    }
}

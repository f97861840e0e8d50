/*
 * Moves the object up or down by height each frame while floating is allowed. Start decides that
 * flag: it is on when there is no ContextCollection, and otherwise it is switched by callbacks for
 * that component's autofloating context. Update draws a random whole number and picks the
 * direction from it.
 */
using UnityEngine;
using UnityScript;
using System;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class FloatingEffect : MonoBehaviour
{
    public float frequMin;
    public bool allowfloating;
    public float frequMax;
    public float height;
    private float randomInterval;
    
    public virtual void Start()
    {
        ContextCollection contextCollection = transform.GetComponent<ContextCollection>();
        if (contextCollection == null)
        {
            allowfloating = true;
        }
        else
        {
            // The first callback clears allowfloating and the second sets it.
            contextCollection.Context("autofloating", delegate()
            {
                allowfloating = false;
            }, delegate()
            {
                allowfloating = true;
            });
        }
    }
    
    public virtual void Update()
    {
        float randomPercent;
        if (!allowfloating)
        {
            return;
        }
        randomPercent = UnityEngine.Random.Range(0, 100);
        // Range with integer arguments gives 0 to 99, so the object rises on 4 of 100 values and
        // sinks on the other 96, which makes it drift down on average.
        if (randomPercent > 95)
        {
            Vector3 position = transform.position;
            position.y += height;
            transform.position = position;
        }
        else
        {
            Vector3 position = transform.position;
            position.y -= height;
            transform.position = position;
        }
    }
    
    public virtual void Main()
    {
    }
}

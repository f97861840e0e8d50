using UnityEngine;
using UnityScript;
using System;
using System.Collections.Generic;
using UnityScript.Lang;

/// <summary>
/// Named contexts, each with a callback for entering it and one for leaving it.
/// </summary>
[Serializable]
public class ContextCollection : MonoBehaviour
{
    private Dictionary<string, Action[]> contexts = new Dictionary<string, Action[]>();
    
    public virtual void Context(string name, Action enter, Action leave)
    {
        contexts[name] = new Action[] { enter, leave };
    }
    
    public virtual void Enter(string name)
    {
        contexts[name][0]();
    }
    
    public virtual void Leave(string name)
    {
        contexts[name][1]();
    }
    
    public virtual void Main()
    {
    }
}

/*
 * An empty serializable class with no fields and no methods.
 */
using UnityEngine;
using UnityScript;
using System;
using UnityScript.Lang;

[Serializable]
public class Boundary
{
}

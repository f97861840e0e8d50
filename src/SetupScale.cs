/*
 * On Awake, puts its GameObject, which must carry a GUITexture, on layer 9. It also holds an
 * editor aspect ratio, a device aspect ratio and a scaling mode.
 */
using UnityEngine;
using UnityScript;
using System;
using UnityScript.Lang;

[Serializable]
[RequireComponent(typeof(GUITexture))]
public class SetupScale : MonoBehaviour
{
    public AspectRatioExtended aspectRatioTypeInEditorMode;
    private AspectRatioExtended aspectRatioTypeInCurrentDevice;
    public ScaleModeExtended scalingMode;
    
    public virtual void Awake()
    {
        scaleTheTextureWithScreen();
    }
    
    public virtual void scaleTheTextureWithScreen()
    {
        gameObject.layer = 9;
    }
    
    public virtual void Main()
    {
    }
}

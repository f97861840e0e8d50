/*
 * Keeps skid sections in one mesh and fades them by age. Awake runs first and builds the mesh with
 * zeroed vertices, fixed UVs and triangles. Start fills skidmarks with maxMarks sections and
 * replaces the vertex and UV arrays with zeroed ones of the same size. LateUpdate acts only when
 * updated is set: it gives each of the first numMarks sections four vertex colours whose alpha
 * falls with real time since the section's stamp.
 */
using UnityEngine;
using UnityScript;
using System;
using UnityScript.Lang;

/// <summary>
/// LateUpdate reads intensity as a time on the Time.realtimeSinceStartup clock.
/// </summary>
[Serializable]
public class markSection
{
    public float intensity;
    public int lastIndex;
}

[Serializable]
[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
public class Skidmarks : MonoBehaviour
{
    public int maxMarks;
    public float markWidth;
    public float groundOffset;
    public float minDistance;
    private int indexShift;
    private int numMarks;
    private markSection[] skidmarks;
    private bool updated;
    
    public virtual void Start()
    {
        // With indexShift at the last slot, section i reads slot (i + maxMarks - 1) % maxMarks;
        // with maxMarks 4, i 0 reads slot 3 and i 1 reads slot 0.
        indexShift = maxMarks - 1;
        numMarks = 1;
        
        skidmarks = new markSection[maxMarks];
        for (int i = 0; i < maxMarks; i++)
        {
            markSection m = new markSection();
            skidmarks[i] = m;
            m.intensity = 0;
        }
        
        GetComponent<MeshFilter>().mesh.vertices = new Vector3[2 * maxMarks * 2];
        GetComponent<MeshFilter>().mesh.uv = new Vector2[2 * maxMarks * 2];
    }
    
    public virtual void Awake()
    {
        // Four vertices and UVs per section, which is 4 * maxMarks in all.
        var allVertices = new Vector3[2 * maxMarks * 2];
        var allUVs = new Vector2[2 * maxMarks * 2];
        var allTriangles = new int[2 * 2 * 3 * maxMarks * 2];
        var counter = 0;
        while (counter < 2 * maxMarks * 2)
        {
            var lineCounter = 0;
            while (lineCounter < 2)
            {
                // For the group at counter 4, the pair at lineCounter 0 fills triangle slots 24 to
                // 26 with vertices 4, 6 and 5.
                var triangleIndex = counter * 2 * 3 + lineCounter * 3;
                allTriangles[triangleIndex + 0] = counter + lineCounter + 0;
                allTriangles[triangleIndex + 1] = counter + lineCounter + 2;
                allTriangles[triangleIndex + 2] = counter + lineCounter + 1;
                allUVs[counter + lineCounter + 0] = new Vector2(0, 0);
                allUVs[counter + lineCounter + 1] = new Vector2(0, 1);
                allUVs[counter + lineCounter + 2] = new Vector2(1, 0);
                allUVs[counter + lineCounter + 3] = new Vector2(1, 1);
                allVertices[counter + lineCounter + 0] = Vector3.zero;
                allVertices[counter + lineCounter + 1] = Vector3.zero;
                allVertices[counter + lineCounter + 2] = Vector3.zero;
                allVertices[counter + lineCounter + 3] = Vector3.zero;
                lineCounter += 2;
            }
            counter += 4;
        }
        GetComponent<MeshFilter>().mesh.vertices = allVertices;
        GetComponent<MeshFilter>().mesh.uv = allUVs;
        GetComponent<MeshFilter>().mesh.triangles = allTriangles;
    }
    
    public virtual void LateUpdate()
    {
        if (updated)
        {
            float colorRatio;
            int triCount;
            int i;
            // A fresh array starts every colour at zero in r, g, b and a, and only alpha is set
            // below, so sections from numMarks onward stay fully transparent.
            var colors = new Color[2 * maxMarks * 2];
            triCount = numMarks - 1;
            if (triCount < 0)
            {
                triCount = 0;
            }
            for (i = 0; i < numMarks; i++)
            {
                // Alpha is 1 minus the age in seconds, floored at 0: a section stamped 0.25 s ago
                // gets 0.75, and one older than a second gets 0.
                colorRatio = 1 - (Time.realtimeSinceStartup - skidmarks[(i + indexShift) % maxMarks].intensity);
                if (colorRatio < 0) { colorRatio = 0; }
                colors[4*i+0].a = colorRatio;
                colors[4*i+1].a = colorRatio;
                colors[4*i+2].a = colorRatio;
                colors[4*i+3].a = colorRatio;
            }
            GetComponent<MeshFilter>().mesh.colors = colors;
            GetComponent<MeshFilter>().mesh.RecalculateBounds();
            // Clearing updated means the colours are rebuilt only after something sets it again.
            updated = false;
        }
    }
    
    public virtual void Main()
    {
    }
}

/*
 * Stand-in for the iTween plug-in: only the smooth path that UIParticleTool asks for.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class iTween
{
    /// <summary>
    /// A Catmull-Rom curve through the points, with `smooth` points between each pair.
    /// </summary>
    public static List<Vector3> GetSmoothPath(Vector3[] path, int smooth)
    {
        List<Vector3> result = new List<Vector3>();
        for (int i = 0; i < path.Length - 1; i++)
        {
            Vector3 p0 = path[Math.Max(i - 1, 0)];
            Vector3 p1 = path[i];
            Vector3 p2 = path[i + 1];
            Vector3 p3 = path[Math.Min(i + 2, path.Length - 1)];
            result.Add(p1);
            for (int s = 1; s <= smooth; s++)
            {
                float t = s / (float)(smooth + 1);
                result.Add(new Vector3(CatmullRom(p0.x, p1.x, p2.x, p3.x, t), CatmullRom(p0.y, p1.y, p2.y, p3.y, t), CatmullRom(p0.z, p1.z, p2.z, p3.z, t)));
            }
        }
        result.Add(path[path.Length - 1]);
        return result;
    }

    private static float CatmullRom(float p0, float p1, float p2, float p3, float t)
    {
        return 0.5f * (2f * p1 + (p2 - p0) * t + (2f * p0 - 5f * p1 + 4f * p2 - p3) * t * t + (3f * p1 - p0 - 3f * p2 + p3) * t * t * t);
    }
}

/*
 * Gives the seconds since this class was first used, read from DateTime.Now, so changing the
 * device clock shifts the value.
 */
using System;
using UnityEngine;

public class TimeHelper : MonoBehaviour
{
    static TimeHelper()
    {
        m_StartTime = DateTime.Now;
    }

    private static DateTime m_StartTime;
    public static float realtimeSinceStartup
    {
        get
        {
            TimeSpan ts = DateTime.Now.Subtract(m_StartTime);
            return (float)ts.TotalSeconds;
        }
    }
}

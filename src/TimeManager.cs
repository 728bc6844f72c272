/*
 * Timers by id on FairyGUI's timer service, which runs them in real time once a frame: a one-shot
 * timer is forgotten after it fires, a repeating one runs until it is removed.
 */
using System;
using System.Collections.Generic;
using FairyGUI;

public static class TimeManager
{
    private static uint _lastId;
    private static Dictionary<uint, Action> _dicCallback = new Dictionary<uint, Action>();
    private static Dictionary<uint, TimerCallback> _dicTimer = new Dictionary<uint, TimerCallback>();

    public static uint Add(float seconds, Action callback, bool repeat = false)
    {
        uint id = ++_lastId;
        TimerCallback timer = delegate(object param)
        {
            if (!repeat)
            {
                Remove(id);
            }
            callback();
        };
        _dicCallback[id] = callback;
        _dicTimer[id] = timer;
        Timers.inst.Add(seconds, repeat ? 0 : 1, timer);
        return id;
    }

    public static void Remove(uint id)
    {
        TimerCallback timer;
        if (_dicTimer.TryGetValue(id, out timer))
        {
            Timers.inst.Remove(timer);
            _dicTimer.Remove(id);
            _dicCallback.Remove(id);
        }
    }

    /// <summary>
    /// Removes the timers of this callback: all of them, or only the first when removeAll is false.
    /// </summary>
    public static void Remove(Action callback, bool removeAll)
    {
        foreach (uint id in new List<uint>(_dicCallback.Keys))
        {
            if (_dicCallback[id] == callback)
            {
                Remove(id);
                if (!removeAll)
                {
                    return;
                }
            }
        }
    }
}

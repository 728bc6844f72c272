/*
 * Game-wide message bus keyed by MsgType: Send hands its parameter (or null) to every listener
 * of that type.
 */
using System;

public static class Message
{
    private static readonly ModelBase _bus = new ModelBase();

    public static void AddListener(MsgType type, Action<object> handler)
    {
        _bus.AddListener(type, handler);
    }

    public static void RemoveListener(MsgType type, Action<object> handler)
    {
        _bus.RemoveListener(type, handler);
    }

    public static void Send(MsgType type, object param = null)
    {
        _bus.SendEvent(type, param);
    }
}

/*
 * Base of the data models: listeners subscribe to an event key of any enum type and get the
 * parameter that SendEvent passes, or null.
 */
using System;
using System.Collections.Generic;

public class ModelBase
{
    private Dictionary<Enum, Action<object>> _dicListener = new Dictionary<Enum, Action<object>>();

    public void AddListener(Enum evt, Action<object> handler)
    {
        Action<object> handlers;
        _dicListener.TryGetValue(evt, out handlers);
        _dicListener[evt] = handlers + handler;
    }

    public void RemoveListener(Enum evt, Action<object> handler)
    {
        Action<object> handlers;
        if (_dicListener.TryGetValue(evt, out handlers))
        {
            _dicListener[evt] = handlers - handler;
        }
    }

    public void SendEvent(Enum evt, object param = null)
    {
        Action<object> handlers;
        if (_dicListener.TryGetValue(evt, out handlers) && handlers != null)
        {
            handlers(param);
        }
    }
}

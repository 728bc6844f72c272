// Stand-in for part of FairyGUI: the event types (EventDispatcher, EventListener, EventContext)
// and the callback delegates the game's code converts its lambdas and methods to.
using System;
using System.Collections.Generic;

namespace FairyGUI
{
    public delegate void EventCallback0();
    public delegate void EventCallback1(EventContext context);
    public delegate void TimerCallback(object param);
    public delegate void ListItemRenderer(int index, GObject item);
    public delegate void PlayCompleteCallback();
    public delegate void TransitionHook();
    public delegate void GTweenCallback();
    public delegate void UILoadCallback();

    // Base of every object that owns event listeners.
    public class EventDispatcher
    {
    }

    public class EventContext
    {
        public object data;
    }

    public class EventListener
    {
        // EventCallback0 and EventCallback1 delegates, in the order added
        private readonly List<Delegate> _callbacks = new List<Delegate>();

        // owner and type name are not needed here
        public EventListener(EventDispatcher owner, string type)
        {
        }

        public void Add(EventCallback1 callback)
        {
            AddDelegate(callback);
        }

        public void Add(EventCallback0 callback)
        {
            AddDelegate(callback);
        }

        public void Remove(EventCallback1 callback)
        {
            _callbacks.Remove(callback);
        }

        public void Clear()
        {
            _callbacks.Clear();
        }

        // Calls every listener with no data; returns whether the default was prevented (never here).
        public bool Call()
        {
            return Call(null);
        }

        internal bool Call(object data)
        {
            if (_callbacks.Count == 0)
            {
                return false;
            }
            EventContext context = new EventContext();
            context.data = data;
            // a copy, so a listener may add, remove or clear while this runs
            foreach (Delegate d in _callbacks.ToArray())
            {
                EventCallback1 c1 = d as EventCallback1;
                if (c1 != null)
                {
                    c1(context);
                }
                else
                {
                    ((EventCallback0)d)();
                }
            }
            return false;
        }

        private void AddDelegate(Delegate callback)
        {
            if (callback == null)
            {
                return;
            }
            // the same callback is kept once, as in FairyGUI
            _callbacks.Remove(callback);
            _callbacks.Add(callback);
        }
    }
}

// Stand-in for part of FairyGUI: GComponent (children, controllers, transitions, building from a
// package item), Controller, Transition and ScrollPane.
using System;
using System.Collections.Generic;
using FairyGUI.Utils;
using UnityEngine;

namespace FairyGUI
{
    public class GComponent : GObject
    {
        private readonly List<GObject> _children = new List<GObject>();
        private readonly List<Controller> _controllers = new List<Controller>();
        private readonly List<Transition> _transitions = new List<Transition>();

        internal ScrollPane _scrollPane;
        // index of the first item in view, moved by ScrollToView
        internal int _firstInView;

        public int apexIndex { get; set; }

        public GComponent()
        {
        }

        // stand-in extra: the controllers of this component, in order (for the host's screen print)
        public List<Controller> Controllers
        {
            get { return _controllers; }
        }

        public ScrollPane scrollPane
        {
            get { return _scrollPane; }
        }

        internal int numChildren
        {
            get { return _children.Count; }
        }

        // ---- children ----

        public GObject AddChild(GObject child)
        {
            return AddChildAt(child, _children.Count);
        }

        public GObject AddChildAt(GObject child, int index)
        {
            if (child._parent == this)
            {
                // already here: move it
                _children.Remove(child);
                // An index past the end is clamped, so moving a child that is already here never
                // throws, whereas FairyGUI rejects any index above the child count.
                _children.Insert(Math.Min(index, _children.Count), child);
                return child;
            }
            if (child._parent != null)
            {
                child._parent.RemoveChild(child, false);
            }
            _children.Insert(index, child);
            child._parent = this;
            child.displayObject.SetParent(displayObject);
            if (onStage)
            {
                child.HandleStageChanged(true);
            }
            return child;
        }

        internal void RemoveChild(GObject child, bool dispose)
        {
            if (child._parent != this)
            {
                return;
            }
            bool wasOnStage = onStage;
            _children.Remove(child);
            child._parent = null;
            child.displayObject.SetParent(null);
            if (wasOnStage)
            {
                child.HandleStageChanged(false);
            }
            if (dispose)
            {
                child.Dispose();
            }
        }

        public GObject GetChild(string name)
        {
            foreach (GObject child in _children)
            {
                if (child.name == name)
                {
                    return child;
                }
            }
            return null;
        }

        /// <summary>
        /// An index out of range throws the list's ArgumentOutOfRangeException, whereas FairyGUI
        /// throws its own "Invalid child index" exception.
        /// </summary>
        public GObject GetChildAt(int index)
        {
            return _children[index];
        }

        public int GetChildIndex(GObject child)
        {
            return _children.IndexOf(child);
        }

        public GObject[] GetChildren()
        {
            return _children.ToArray();
        }

        /// <summary>
        /// The stored index is returned as it is, whereas FairyGUI works out the first child that
        /// lies inside the scroll pane's view.
        /// </summary>
        public int GetFirstChildInView()
        {
            return _firstInView;
        }

        public Controller GetController(string name)
        {
            foreach (Controller c in _controllers)
            {
                if (c.name == name)
                {
                    return c;
                }
            }
            return null;
        }

        public Transition GetTransition(string name)
        {
            foreach (Transition t in _transitions)
            {
                if (t.name == name)
                {
                    return t;
                }
            }
            return null;
        }

        public Transition GetTransitionAt(int index)
        {
            return _transitions[index];
        }

        internal override void HandleStageChanged(bool added)
        {
            base.HandleStageChanged(added);
            foreach (GObject child in _children.ToArray())
            {
                if (child._parent == this)
                {
                    child.HandleStageChanged(added);
                }
            }
        }

        // ---- construction ----

        // Builds controllers, children and transitions from the package item, then ConstructFromXML.
        public override void ConstructFromResource()
        {
            if (_packageItem == null)
            {
                return;
            }
            PackageItem item = _packageItem;
            foreach (XML cx in item.xml.Elements("controller"))
            {
                _controllers.Add(new Controller(cx.GetAttribute("name"), cx.GetAttribute("pages")));
            }
            foreach (XML cx in item.xml.Elements("child"))
            {
                GObject child = item.owner.CreateChild(item, cx);
                if (child != null)
                {
                    AddChild(child);
                }
            }
            foreach (XML tx in item.xml.Elements("transition"))
            {
                _transitions.Add(new Transition(this, tx));
            }
            ConstructFromXML(item.xml);
        }

        public virtual void ConstructFromXML(XML xml)
        {
        }

        // ---- update and disposal ----

        protected virtual void OnUpdate()
        {
        }

        internal void InternalUpdate()
        {
            OnUpdate();
        }

        public override void Dispose()
        {
            if (_disposed)
            {
                return;
            }
            foreach (Transition t in _transitions)
            {
                t.Stop();
            }
            GObject[] children = _children.ToArray();
            _children.Clear();
            for (int i = children.Length - 1; i >= 0; i--)
            {
                children[i]._parent = null;
                children[i].Dispose();
            }
            base.Dispose();
        }
    }

    public class Controller : EventDispatcher
    {
        private readonly List<string> _pages = new List<string>();
        private int _selectedIndex;

        // stand-in extra: public read access for the host
        public readonly string name;

        internal Controller(string name, string pages)
        {
            this.name = name;
            if (!string.IsNullOrEmpty(pages))
            {
                foreach (string p in pages.Split(','))
                {
                    _pages.Add(p.Trim());
                }
            }
            _selectedIndex = _pages.Count > 0 ? 0 : -1;
        }

        public int selectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                if (value < -1 || value >= _pages.Count)
                {
                    throw new IndexOutOfRangeException("" + value);
                }
                // Only the index is stored: no change event is sent and no gear is applied here,
                // whereas in FairyGUI a changed selection notifies listeners and updates the
                // parent's gears.
                _selectedIndex = value;
            }
        }

        public void SetSelectedIndex(int value)
        {
            selectedIndex = value;
        }

        // an unknown page name selects the first page, as in FairyGUI
        public void SetSelectedPage(string value)
        {
            int i = _pages.IndexOf(value);
            selectedIndex = i == -1 ? 0 : i;
        }

        // stand-in extra: the selected page name (null when none)
        public string selectedPage
        {
            get { return _selectedIndex >= 0 ? _pages[_selectedIndex] : null; }
        }
    }

    // Plays for duration x times after a delay, runs its hooks and sets its pages at their times, then
    // the callback.
    public class Transition
    {
        private class Hook
        {
            public string label;
            public float time;
            public TransitionHook callback;
            public bool done;
        }

        private static readonly List<Transition> _playing = new List<Transition>();

        private readonly GComponent _owner;
        private readonly float _duration;
        private readonly List<Hook> _hooks = new List<Hook>();
        private bool _isPlaying;
        private int _times;
        private float _delay;
        private float _elapsed;
        private PlayCompleteCallback _onComplete;

        internal readonly string name;

        internal Transition(GComponent owner, XML xml)
        {
            _owner = owner;
            name = xml.GetAttribute("name");
            string d = xml.GetAttribute("duration");
            _duration = string.IsNullOrEmpty(d) ? 0.3f : XML.ParseFloat(d);
            foreach (XML hx in xml.Elements("hook"))
            {
                Hook h = new Hook();
                h.label = hx.GetAttribute("label");
                h.time = XML.ParseFloat(hx.GetAttribute("time"));
                _hooks.Add(h);
            }
            // a page set at a time: a hook of its own
            foreach (XML sx in xml.Elements("set"))
            {
                Hook h = new Hook();
                string controller = sx.GetAttribute("controller");
                string page = sx.GetAttribute("page");
                h.time = XML.ParseFloat(sx.GetAttribute("time"));
                h.callback = () => _owner.GetController(controller).SetSelectedPage(page);
                _hooks.Add(h);
            }
        }

        public void Play()
        {
            Play(1, 0f, null);
        }

        public void Play(PlayCompleteCallback onComplete)
        {
            Play(1, 0f, onComplete);
        }

        // times -1 loops until Stop and never completes
        public void Play(int times, float delay, PlayCompleteCallback onComplete)
        {
            Stop();
            _times = times == 0 ? 1 : times;
            _delay = delay;
            _elapsed = 0f;
            _onComplete = onComplete;
            ResetHooks();
            _isPlaying = true;
            _playing.Add(this);
            // the stage drives playing transitions
            _ = Stage.inst;
            if (_delay <= 0f && _duration <= 0f && _times > 0)
            {
                // nothing to wait for
                Advance(0f);
            }
        }

        public void Stop()
        {
            if (!_isPlaying)
            {
                return;
            }
            _isPlaying = false;
            _playing.Remove(this);
        }

        public void SetHook(string label, TransitionHook callback)
        {
            bool found = false;
            foreach (Hook h in _hooks)
            {
                if (h.label == label)
                {
                    h.callback = callback;
                    found = true;
                }
            }
            if (!found)
            {
                Debug.LogWarning("FairyGUI: label '" + label + "' not found in transition '" + name + "'");
            }
        }

        internal static void UpdateAll(float dt)
        {
            foreach (Transition t in _playing.ToArray())
            {
                if (!t._isPlaying)
                {
                    continue;
                }
                try
                {
                    t.Advance(dt);
                }
                catch (Exception e)
                {
                    Debug.LogError(e.ToString());
                }
            }
        }

        private void ResetHooks()
        {
            foreach (Hook h in _hooks)
            {
                h.done = false;
            }
        }

        /// <summary>
        /// Only hooks and page sets take effect over time, whereas a FairyGUI transition also
        /// animates properties of children such as position, size and alpha.
        /// </summary>
        private void Advance(float dt)
        {
            if (_owner._disposed)
            {
                Stop();
                return;
            }
            if (_delay > 0f)
            {
                _delay -= dt;
                if (_delay > 0f)
                {
                    return;
                }
                dt = -_delay;
                _delay = 0f;
            }
            _elapsed += dt;
            while (_isPlaying)
            {
                RunHooks(Math.Min(_elapsed, _duration));
                if (_elapsed < _duration)
                {
                    return;
                }
                if (_times < 0)
                {
                    if (_duration <= 0f)
                    {
                        return;
                    }
                    _elapsed -= _duration;
                    ResetHooks();
                    continue;
                }
                _times--;
                if (_times > 0)
                {
                    _elapsed = _duration > 0f ? _elapsed - _duration : 0f;
                    ResetHooks();
                    continue;
                }
                Stop();
                if (_onComplete != null)
                {
                    PlayCompleteCallback cb = _onComplete;
                    _onComplete = null;
                    cb();
                }
            }
        }

        private void RunHooks(float time)
        {
            foreach (Hook h in _hooks)
            {
                if (!h.done && h.time <= time)
                {
                    h.done = true;
                    if (h.callback != null)
                    {
                        h.callback();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Nothing scrolls here, whereas FairyGUI's ScrollPane tracks and moves the view of its owner.
    /// </summary>
    public class ScrollPane : EventDispatcher
    {
        public EventListener onScroll { get; private set; }
        public EventListener onScrollEnd { get; private set; }

        internal ScrollPane()
        {
            onScroll = new EventListener(this, "onScroll");
            onScrollEnd = new EventListener(this, "onScrollEnd");
        }
    }
}

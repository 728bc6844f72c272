// Stand-in for part of FairyGUI: GObject, the base of every UI object (geometry, state, events,
// tweens, disposal), and RelationType.
using System;
using UnityEngine;

namespace FairyGUI
{
    public enum RelationType
    {
        Size
    }

    public class GObject : EventDispatcher
    {
        private float _x;
        private float _y;
        private float _z;
        private float _width;
        private float _height;
        private float _scaleX = 1f;
        private float _scaleY = 1f;
        private float _pivotX;
        private float _pivotY;
        private float _alpha = 1f;
        private bool _visible = true;
        private bool _touchable = true;
        private bool _enabled = true;
        private string _text;
        private DisplayObject _displayObject;

        internal GComponent _parent;
        internal PackageItem _packageItem;
        internal bool _disposed;
        // display gear from the view: shown only while this controller of the parent is on one of the pages
        internal string _gearController;
        internal string[] _gearPages;

        public string name = "";
        public int initWidth;
        public int initHeight;

        public EventListener onClick { get; private set; }
        public EventListener onAddedToStage { get; private set; }
        public EventListener onRollOver { get; private set; }
        public EventListener onSizeChanged { get; private set; }

        public GObject()
        {
            onClick = new EventListener(this, "onClick");
            onAddedToStage = new EventListener(this, "onAddedToStage");
            onRollOver = new EventListener(this, "onRollOver");
            onSizeChanged = new EventListener(this, "onSizeChanged");
            _displayObject = new DisplayObject(GetType().Name);
        }

        internal GComponent parent
        {
            get { return _parent; }
        }

        public DisplayObject displayObject
        {
            get { return _displayObject; }
        }

        public string gameObjectName
        {
            get { return _displayObject.gameObject != null ? _displayObject.gameObject.name : null; }
            set
            {
                if (_displayObject.gameObject != null)
                {
                    _displayObject.gameObject.name = value;
                }
            }
        }

        // ---- geometry ----

        public float x
        {
            get { return _x; }
            set { SetPosition(value, _y, _z); }
        }

        public float y
        {
            get { return _y; }
            set { SetPosition(_x, value, _z); }
        }

        public Vector2 xy
        {
            get { return new Vector2(_x, _y); }
            set { SetPosition(value.x, value.y, _z); }
        }

        public Vector3 position
        {
            get { return new Vector3(_x, _y, _z); }
            set { SetPosition(value.x, value.y, value.z); }
        }

        public void SetXY(float xv, float yv)
        {
            SetPosition(xv, yv, _z);
        }

        /// <summary>
        /// Only the numbers are stored: the GameObject's transform does not move and no position
        /// event fires, whereas FairyGUI moves the display object.
        /// </summary>
        public void SetPosition(float xv, float yv, float zv)
        {
            _x = xv;
            _y = yv;
            _z = zv;
        }

        public float width
        {
            get { return _width; }
            set { SetSize(value, _height); }
        }

        public float height
        {
            get { return _height; }
            set { SetSize(_width, value); }
        }

        public void SetSize(float wv, float hv)
        {
            if (wv == _width && hv == _height)
            {
                return;
            }
            _width = wv;
            _height = hv;
            HandleSizeChanged();
            onSizeChanged.Call();
        }

        // after a size change; a window keeps its content pane the same size
        internal virtual void HandleSizeChanged()
        {
        }

        public Vector2 scale
        {
            get { return new Vector2(_scaleX, _scaleY); }
            set
            {
                _scaleX = value.x;
                _scaleY = value.y;
            }
        }

        public void SetPivot(float xv, float yv)
        {
            _pivotX = xv;
            _pivotY = yv;
        }

        // centres the object in its parent, or in the root when it has none
        public void Center(bool restraint)
        {
            // restraint is ignored here, whereas in FairyGUI true also adds relations that keep
            // the object centred when the parent is resized.
            GComponent r = _parent != null ? _parent : GRoot.inst;
            SetXY((int)((r.width - _width) / 2), (int)((r.height - _height) / 2));
        }

        public void MakeFullScreen()
        {
            SetSize(GRoot.inst.width, GRoot.inst.height);
        }

        // relations are not kept; a window's content pane follows the window (see Window)
        public void AddRelation(GObject target, RelationType relationType)
        {
        }

        public void SetHome(GObject obj)
        {
        }

        // adds the offsets of this object and its parents (scale is not applied)
        public Vector2 LocalToGlobal(Vector2 pt)
        {
            GObject obj = this;
            while (obj != null)
            {
                pt.x += obj._x;
                pt.y += obj._y;
                obj = obj._parent;
            }
            return pt;
        }

        public Vector2 LocalToRoot(Vector2 pt, GRoot r)
        {
            // r is ignored and the plain sum of offsets is returned, whereas FairyGUI converts the
            // point into the root's coordinates.
            return LocalToGlobal(pt);
        }

        // ---- state ----

        public float alpha
        {
            get { return _alpha; }
            // Alpha, visible and touchable are only stored and have no effect on the GameObject,
            // whereas FairyGUI passes them on to the display object.
            set { _alpha = value; }
        }

        public bool visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        public bool touchable
        {
            get { return _touchable; }
            set { _touchable = value; }
        }

        public bool enabled
        {
            get { return _enabled; }
            // This is stored apart from touchable, whereas in FairyGUI enabled sets grayed and
            // touchable together and is read back from them.
            set { _enabled = value; }
        }

        public virtual string text
        {
            get { return _text; }
            set { _text = value; }
        }

        public bool onStage
        {
            get
            {
                GObject obj = this;
                while (obj._parent != null)
                {
                    obj = obj._parent;
                }
                return obj is GRoot;
            }
        }

        public GRoot root
        {
            get
            {
                GObject obj = this;
                while (obj != null)
                {
                    GRoot r = obj as GRoot;
                    if (r != null)
                    {
                        return r;
                    }
                    obj = obj._parent;
                }
                return GRoot.inst;
            }
        }

        // called when this object joins (true) or leaves (false) the stage through a parent
        internal virtual void HandleStageChanged(bool added)
        {
            if (added)
            {
                onAddedToStage.Call();
            }
        }

        // ---- construction and disposal ----

        public virtual void ConstructFromResource()
        {
        }

        public bool isDisposed
        {
            get { return _disposed; }
        }

        public virtual void Dispose()
        {
            if (_disposed)
            {
                return;
            }
            _disposed = true;
            if (_parent != null)
            {
                _parent.RemoveChild(this, false);
            }
            _displayObject.Dispose();
        }

        // ---- tweens ----

        public GTweener TweenFade(float endValue, float duration)
        {
            float start = _alpha;
            return GTween.Start(this, duration, t => alpha = start + (endValue - start) * t);
        }

        public GTweener TweenMove(Vector2 endValue, float duration)
        {
            Vector2 start = xy;
            return GTween.Start(this, duration, t => SetXY(start.x + (endValue.x - start.x) * t, start.y + (endValue.y - start.y) * t));
        }

        public GTweener TweenMoveY(float endValue, float duration)
        {
            float start = _y;
            return GTween.Start(this, duration, t => y = start + (endValue - start) * t);
        }

        public GTweener TweenScale(Vector2 endValue, float duration)
        {
            Vector2 start = scale;
            return GTween.Start(this, duration, t => scale = new Vector2(start.x + (endValue.x - start.x) * t, start.y + (endValue.y - start.y) * t));
        }
    }
}

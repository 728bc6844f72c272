// Stand-in for part of FairyGUI: GRoot (the screen-sized root), Window and IUISource.
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
    public interface IUISource
    {
        string fileName { get; set; }
        bool loaded { get; }
        void Load(UILoadCallback callback);
    }

    public class GRoot : GComponent
    {
        private static GRoot _inst;

        public static GRoot inst
        {
            get
            {
                if (_inst == null)
                {
                    Stage stage = Stage.inst;
                    _inst = new GRoot();
                    _inst.name = "GRoot";
                    _inst.gameObjectName = "GRoot";
                    _inst.displayObject.SetParent(stage);
                    _inst.SetSize(Screen.width, Screen.height);
                }
                return _inst;
            }
        }

        // adds the window on top (or brings it there); a newly added window is then shown
        internal void ShowWindow(Window win)
        {
            AddChild(win);
        }

        public void HideWindowImmediately(Window win, bool dispose)
        {
            if (win.parent == this)
            {
                RemoveChild(win, dispose);
            }
            else if (dispose)
            {
                win.Dispose();
            }
        }

        // the topmost window
        public Window GetTopWindow()
        {
            GObject[] children = GetChildren();
            for (int i = children.Length - 1; i >= 0; i--)
            {
                Window win = children[i] as Window;
                if (win != null)
                {
                    return win;
                }
            }
            return null;
        }
    }

    // Show: on top of the root, loads its UI sources, OnInit once, then DoShowAnimation (OnShown).
    // Hide: DoHideAnimation (HideImmediately), which removes it from the root and calls OnHide.
    public class Window : GComponent
    {
        private readonly List<IUISource> _uiSources = new List<IUISource>();
        private GComponent _contentPane;
        private GComponent _frame;
        private bool _inited;
        private bool _loading;

        /// <summary>
        /// Nothing reads this flag here, so no modal layer is put behind the window; in FairyGUI
        /// the root keeps one under the topmost modal window.
        /// </summary>
        public bool modal { get; set; }
        public bool bringToFontOnClick { get; set; }

        public Window()
        {
            // The flag is stored but never read, so a touch never brings a window forward here; in
            // FairyGUI a touch on the window does while this is true.
            bringToFontOnClick = true;
            gameObjectName = "Window";
        }

        public GComponent contentPane
        {
            get { return _contentPane; }
            set
            {
                if (_contentPane == value)
                {
                    return;
                }
                if (_contentPane != null)
                {
                    RemoveChild(_contentPane, false);
                }
                _contentPane = value;
                _frame = null;
                if (_contentPane != null)
                {
                    AddChild(_contentPane);
                    SetSize(_contentPane.width, _contentPane.height);
                    // Only the frame is kept; FairyGUI also takes the close button, drag area and
                    // content area from it.
                    _frame = _contentPane.GetChild("frame") as GComponent;
                }
            }
        }

        public GComponent frame
        {
            get { return _frame; }
        }

        public void AddUISource(IUISource source)
        {
            _uiSources.Add(source);
        }

        public bool isShowing
        {
            get { return parent != null; }
        }

        public bool isTop
        {
            get { return parent != null && parent.GetChildIndex(this) == parent.numChildren - 1; }
        }

        public void Show()
        {
            GRoot.inst.ShowWindow(this);
        }

        public void Hide()
        {
            if (isShowing)
            {
                DoHideAnimation();
            }
        }

        public void HideImmediately()
        {
            root.HideWindowImmediately(this, false);
        }

        protected virtual void OnInit()
        {
        }

        protected virtual void OnShown()
        {
        }

        protected virtual void OnHide()
        {
        }

        protected virtual void DoShowAnimation()
        {
            OnShown();
        }

        protected virtual void DoHideAnimation()
        {
            HideImmediately();
        }

        // the content pane keeps the window's size (FairyGUI's size relation)
        internal override void HandleSizeChanged()
        {
            if (_contentPane != null)
            {
                _contentPane.SetSize(width, height);
            }
        }

        internal override void HandleStageChanged(bool added)
        {
            base.HandleStageChanged(added);
            if (added)
            {
                if (!_inited)
                {
                    Init();
                }
                else
                {
                    DoShowAnimation();
                }
            }
            else
            {
                OnHide();
            }
        }

        private void Init()
        {
            if (_inited || _loading)
            {
                return;
            }
            _loading = true;
            foreach (IUISource source in _uiSources.ToArray())
            {
                if (!source.loaded)
                {
                    source.Load(OnSourceLoaded);
                }
            }
            _loading = false;
            OnSourceLoaded();
        }

        private void OnSourceLoaded()
        {
            if (_inited || _loading)
            {
                return;
            }
            foreach (IUISource source in _uiSources)
            {
                if (!source.loaded)
                {
                    return;
                }
            }
            _inited = true;
            OnInit();
            if (isShowing)
            {
                DoShowAnimation();
            }
        }

        public override void Dispose()
        {
            if (_disposed)
            {
                return;
            }
            if (isShowing)
            {
                HideImmediately();
            }
            base.Dispose();
        }
    }
}

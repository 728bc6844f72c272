// Stand-in for part of FairyGUI: the leaf objects (GImage, GTextField, GRichTextField, GLoader,
// GGraph, GGroup) and the component kinds (GButton, label, GProgressBar, GList).
using System;
using FairyGUI.Utils;
using UnityEngine;

namespace FairyGUI
{
    public class GImage : GObject
    {
        public Color color { get; set; } = Color.white;
        public float fillAmount { get; set; } = 1f;
    }

    public class GTextField : GObject
    {
        public Color color { get; set; } = Color.black;
    }

    // Renders its text as FairyGUI's rich text does: through UBBParser.inst.
    public class GRichTextField : GTextField
    {
        // stand-in extra: the text as rendered (for the host's screen print)
        public string htmlText
        {
            get { return text != null ? UBBParser.inst.Parse(text) : null; }
        }
    }

    public class GLoader : GObject
    {
        public string url { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class GGroup : GObject
    {
    }

    public class GGraph : GObject
    {
        private DisplayObject _nativeObject;

        public Color color { get; set; } = Color.white;

        public GGraph()
        {
        }

        public void DrawRect(float aWidth, float aHeight, int lineSize, Color lineColor, Color fillColor)
        {
            SetSize(aWidth, aHeight);
            color = fillColor;
        }

        // puts a display object (a GoWrapper) inside this graph; it goes with the graph
        public void SetNativeObject(DisplayObject obj)
        {
            if (_nativeObject != null && _nativeObject != obj)
            {
                _nativeObject.Dispose();
            }
            _nativeObject = obj;
            if (obj != null)
            {
                obj.SetParent(displayObject);
            }
        }

        public override void Dispose()
        {
            if (_disposed)
            {
                return;
            }
            if (_nativeObject != null)
            {
                _nativeObject.Dispose();
                _nativeObject = null;
            }
            base.Dispose();
        }
    }

    // title: the text of the child "title" when there is one, else its own text
    public class GButton : GComponent
    {
        private string _title;

        public bool selected { get; set; }

        public string title
        {
            get
            {
                GObject t = GetChild("title");
                return t != null ? t.text : _title;
            }
            set
            {
                GObject t = GetChild("title");
                if (t != null)
                {
                    t.text = value;
                }
                else
                {
                    _title = value;
                }
            }
        }

        public override string text
        {
            get { return title; }
            set { title = value; }
        }
    }

    // A label item: a component whose text is that of its "title" child.
    internal class GLabel : GComponent
    {
        public override string text
        {
            get
            {
                GObject t = GetChild("title");
                return t != null ? t.text : base.text;
            }
            set
            {
                GObject t = GetChild("title");
                if (t != null)
                {
                    t.text = value;
                }
                else
                {
                    base.text = value;
                }
            }
        }
    }

    public class GProgressBar : GComponent
    {
        public double value { get; set; }
    }

    // A plain list: numItems makes that many items from the default item and renders each by
    // index; virtual and looping lists are plain lists here, so item index = child index.
    public class GList : GComponent
    {
        private int _selectedIndex = -1;

        // the default item, as named in the view ("ItemName" or "Package/ItemName")
        internal string defaultItem;
        // the package item that holds the list, to resolve the default item
        internal PackageItem ownerItem;

        public ListItemRenderer itemRenderer;

        public EventListener onClickItem { get; private set; }

        public GList()
        {
            onClickItem = new EventListener(this, "onClickItem");
            _scrollPane = new ScrollPane();
        }

        public int numItems
        {
            get { return numChildren; }
            set
            {
                while (numChildren > value)
                {
                    RemoveChild(GetChildAt(numChildren - 1), true);
                }
                while (numChildren < value)
                {
                    GObject item = UIPackage.CreateListItem(ownerItem, defaultItem);
                    if (item == null)
                    {
                        Debug.LogError("FairyGUI: list '" + name + "' has no default item");
                        break;
                    }
                    AddChild(item);
                }
                if (_selectedIndex >= numChildren)
                {
                    _selectedIndex = -1;
                }
                if (itemRenderer != null)
                {
                    for (int i = 0; i < numChildren; i++)
                    {
                        itemRenderer(i, GetChildAt(i));
                    }
                }
                if (_firstInView >= numChildren)
                {
                    _firstInView = Math.Max(0, numChildren - 1);
                }
                LayoutItems();
            }
        }

        public int selectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                _selectedIndex = value;
                for (int i = 0; i < numChildren; i++)
                {
                    GButton button = GetChildAt(i) as GButton;
                    if (button != null)
                    {
                        button.selected = i == value;
                    }
                }
            }
        }

        public int ChildIndexToItemIndex(int index)
        {
            return index;
        }

        public void SetVirtualAndLoop()
        {
        }

        public void ScrollToView(int index)
        {
            ScrollToView(index, false);
        }

        // Scrolls so that the item is the first in view; the scroll events fire when it moved.
        public void ScrollToView(int index, bool ani)
        {
            int target = Math.Max(0, Math.Min(index, numChildren - 1));
            if (target == _firstInView)
            {
                return;
            }
            _firstInView = target;
            LayoutItems();
            _scrollPane.onScroll.Call();
            _scrollPane.onScrollEnd.Call();
        }

        // Items one after another, in a row when the list is wider than tall, else in a column,
        // shifted so that the first item in view sits at the list's origin.
        private void LayoutItems()
        {
            bool row = width > height;
            float pos = 0f;
            float offset = 0f;
            for (int i = 0; i < numChildren; i++)
            {
                GObject item = GetChildAt(i);
                if (i == _firstInView)
                {
                    offset = pos;
                }
                pos += row ? item.width : item.height;
            }
            pos = 0f;
            for (int i = 0; i < numChildren; i++)
            {
                GObject item = GetChildAt(i);
                if (row)
                {
                    item.SetXY(pos - offset, 0f);
                    pos += item.width;
                }
                else
                {
                    item.SetXY(0f, pos - offset);
                    pos += item.height;
                }
            }
        }
    }
}

// Stand-in only (not part of FairyGUI's API): input for the host and the tests, in place of touches
// on the screen.
using System;

namespace FairyGUI
{
    public static class HostInput
    {
        // Whether the object shows: visible and, with a display gear, its parent's controller on one
        // of the gear's pages.
        public static bool Shown(GObject obj)
        {
            return obj.visible && (obj._gearController == null
                || Array.IndexOf(obj._gearPages, obj.parent.GetController(obj._gearController).selectedPage) >= 0);
        }

        // A click as a touch on the object would give: nothing when the object or one of its parents
        // is hidden, untouchable or disabled, or when a shown modal window lies above it (its modal
        // layer takes the touch); else a window with bringToFontOnClick comes to the
        // front, the object's onClick fires, and when it lies inside an item of a list, that list
        // selects the item and fires onClickItem with the item as data.
        public static void Click(GObject obj)
        {
            for (GObject p = obj; p != null; p = p.parent)
            {
                if (!Shown(p) || !p.touchable || !p.enabled)
                {
                    return;
                }
            }

            if (UnderModalWindow(obj))
            {
                return;
            }

            for (GObject p = obj; p != null; p = p.parent)
            {
                Window win = p as Window;
                if (win != null && win.bringToFontOnClick && win.parent != null)
                {
                    win.parent.AddChild(win);
                    break;
                }
            }

            obj.onClick.Call();

            GObject item = obj;
            for (GComponent p = obj.parent; p != null; p = p.parent)
            {
                GList list = p as GList;
                if (list != null)
                {
                    list.selectedIndex = list.GetChildIndex(item);
                    list.onClickItem.Call(item);
                    break;
                }
                item = p;
            }
        }

        // whether a modal window above the object's top-level ancestor covers it
        private static bool UnderModalWindow(GObject obj)
        {
            GObject top = obj;
            while (top.parent != null && !(top.parent is GRoot))
            {
                top = top.parent;
            }
            GRoot root = top.parent as GRoot;
            if (root == null)
            {
                return false;
            }
            GObject[] children = root.GetChildren();
            for (int i = root.GetChildIndex(top) + 1; i < children.Length; i++)
            {
                Window win = children[i] as Window;
                if (win != null && win.modal && win.visible)
                {
                    return true;
                }
            }
            return false;
        }
    }
}

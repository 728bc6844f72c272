// Stand-in only (not part of FairyGUI's API): input for the host and the tests, in place of touches
// on the screen.
namespace FairyGUI
{
    public static class HostInput
    {
        // A click as a touch on the object would give: nothing when the object or one of its parents
        // is hidden, untouchable or disabled; else a window with bringToFontOnClick comes to the
        // front, the object's onClick fires, and when it lies inside an item of a list, that list
        // selects the item and fires onClickItem with the item as data.
        public static void Click(GObject obj)
        {
            for (GObject p = obj; p != null; p = p.parent)
            {
                if (!p.visible || !p.touchable || !p.enabled)
                {
                    return;
                }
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
    }
}

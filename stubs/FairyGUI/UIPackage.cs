// Stand-in for part of FairyGUI: UIPackage and UIObjectFactory, which read and build the views.
//
// View format. UIPackage.AddPackage("UI/Lobby") reads the text asset Resources.Load<TextAsset>("UI/Lobby")
// (the file Resources/UI/Lobby.xml), a plain XML description written for this project:
//
//   <package id="6vx6hl8j" name="Lobby">
//     <item id="ne1x2p" name="ShopFrame" kind="component" width="1136" height="640">
//       <controller name="cState" pages="lock,unplay,played"/>
//       <transition name="t0" duration="0.3">
//         <hook label="soundTag" time="0.1"/>
//         <set controller="cState" page="played" time="0.3"/>
//       </transition>
//       <child name="btnBack" kind="button"/>
//       <child name="btnPlay" kind="button" controller="cState" pages="unplay,played"/>
//       <child name="comGoldVal" kind="component" src="Common/GoldValCom"/>
//       <child name="lstGoods" kind="list" default="ShopGoodsRender"/>
//       <child name="title" kind="text" text="Shop" visible="false" x="0" y="0" width="100" height="30"/>
//     </item>
//   </package>
//
// - package: id and name. Item URL = "ui://" + package id + item id, as in the generated binders.
// - item: id, name, kind, width, height. Kinds: component (GComponent), button (GButton),
//   label (a component whose text is that of its "title" child), progressbar (GProgressBar).
//   An item is built as the class UIObjectFactory.SetPackageItemExtension registered for its URL,
//   else as its kind; then its controllers, children and transitions are added and
//   ConstructFromXML runs (all inside ConstructFromResource).
// - controller: name and its page names in order; selectedIndex is 0 at start.
// - transition: name and an optional duration in seconds (default 0.3); hooks give a label and a
//   time, and SetHook(label, callback) runs the callback at that time; a set gives a controller of
//   the item and a page of it, selected at that time (a transition that ends on a page sets it at
//   its duration).
// - child: name and kind: image (GImage), text (GTextField), richtext (GRichTextField, its text
//   rendered through UBBParser.inst), loader (GLoader), graph (GGraph), group (GGroup), button
//   (GButton), label, component (GComponent), list (GList), progressbar (GProgressBar). Optional: src (build the child from
//   that item: "ItemName" of this package or "Package/ItemName"), default (a list's default item,
//   same naming), text, visible ("false" hides it), x, y, width, height (else the src item's size),
//   controller and pages (display gear: the child shows only while that controller of the item is on
//   one of those pages, given by name and separated by commas; on the others it is hidden).
// - Strings: UIPackage.SetStringsSource(xml) with
//   <resources><string name="Package/ItemName/childName">text</string>...</resources>
//   gives that child that text in every object built afterwards from that item.
using System;
using System.Collections.Generic;
using FairyGUI.Utils;
using UnityEngine;

namespace FairyGUI
{
    internal class PackageItem
    {
        public UIPackage owner;
        public string id;
        public string name;
        public string kind;
        public float width;
        public float height;
        public XML xml;

        public string url
        {
            get { return "ui://" + owner.id + id; }
        }
    }

    public class UIObjectFactory
    {
        private static readonly Dictionary<string, Type> _extensions = new Dictionary<string, Type>();

        public static void SetPackageItemExtension(string url, Type type)
        {
            _extensions[url] = type;
        }

        internal static Type GetExtension(string url)
        {
            Type type;
            return _extensions.TryGetValue(url, out type) ? type : null;
        }
    }

    public class UIPackage
    {
        private static readonly Dictionary<string, UIPackage> _packagesById = new Dictionary<string, UIPackage>();
        private static readonly Dictionary<string, UIPackage> _packagesByName = new Dictionary<string, UIPackage>();
        private static Dictionary<string, string> _strings = new Dictionary<string, string>();

        private readonly Dictionary<string, PackageItem> _itemsByName = new Dictionary<string, PackageItem>();

        internal string id;
        internal string name;

        public static UIPackage AddPackage(string assetPath)
        {
            TextAsset asset = Resources.Load<TextAsset>(assetPath);
            if (asset == null)
            {
                throw new Exception("FairyGUI: Cannot load ui package in '" + assetPath + "'");
            }
            XML xml = new XML(asset.text);
            UIPackage existing;
            if (_packagesById.TryGetValue(xml.GetAttribute("id"), out existing))
            {
                return existing;
            }
            UIPackage pkg = new UIPackage();
            pkg.id = xml.GetAttribute("id");
            pkg.name = xml.GetAttribute("name");
            foreach (XML ix in xml.Elements("item"))
            {
                PackageItem item = new PackageItem();
                item.owner = pkg;
                item.id = ix.GetAttribute("id");
                item.name = ix.GetAttribute("name");
                item.kind = ix.GetAttribute("kind");
                item.width = XML.ParseFloat(ix.GetAttribute("width"));
                item.height = XML.ParseFloat(ix.GetAttribute("height"));
                item.xml = ix;
                pkg._itemsByName[item.name] = item;
            }
            _packagesById[pkg.id] = pkg;
            _packagesByName[pkg.name] = pkg;
            return pkg;
        }

        // by name or id
        public static void RemovePackage(string packageIdOrName)
        {
            UIPackage pkg;
            if (!_packagesByName.TryGetValue(packageIdOrName, out pkg) && !_packagesById.TryGetValue(packageIdOrName, out pkg))
            {
                throw new Exception("FairyGUI: '" + packageIdOrName + "' is not a valid package id or name.");
            }
            _packagesById.Remove(pkg.id);
            _packagesByName.Remove(pkg.name);
        }

        public static GObject CreateObject(string pkgName, string resName)
        {
            UIPackage pkg;
            PackageItem item = null;
            if (_packagesByName.TryGetValue(pkgName, out pkg))
            {
                pkg._itemsByName.TryGetValue(resName, out item);
            }
            if (item == null)
            {
                Debug.LogError("FairyGUI: resource not found - " + resName + " in " + pkgName);
                return null;
            }
            return Build(item);
        }

        public static void SetStringsSource(XML source)
        {
            Dictionary<string, string> strings = new Dictionary<string, string>();
            foreach (XML sx in source.Elements("string"))
            {
                strings[sx.GetAttribute("name")] = sx.text;
            }
            _strings = strings;
        }

        // ---- building ----

        // the item as its registered extension class (else its kind), constructed from its view
        private static GObject Build(PackageItem item)
        {
            Type type = UIObjectFactory.GetExtension(item.url);
            GObject obj;
            if (type != null)
            {
                obj = (GObject)Activator.CreateInstance(type);
            }
            else
            {
                switch (item.kind)
                {
                    case "button":
                        obj = new GButton();
                        break;
                    case "label":
                        obj = new GLabel();
                        break;
                    case "progressbar":
                        obj = new GProgressBar();
                        break;
                    default:
                        obj = new GComponent();
                        break;
                }
            }
            obj._packageItem = item;
            obj.name = item.name;
            obj.gameObjectName = item.name;
            obj.SetSize(item.width, item.height);
            obj.initWidth = (int)item.width;
            obj.initHeight = (int)item.height;
            obj.ConstructFromResource();
            return obj;
        }

        // "ItemName" in the package of context, or "Package/ItemName"
        private static PackageItem Resolve(PackageItem context, string reference)
        {
            UIPackage pkg = context != null ? context.owner : null;
            string itemName = reference;
            int slash = reference.IndexOf('/');
            if (slash >= 0)
            {
                _packagesByName.TryGetValue(reference.Substring(0, slash), out pkg);
                itemName = reference.Substring(slash + 1);
            }
            PackageItem item = null;
            if (pkg != null)
            {
                pkg._itemsByName.TryGetValue(itemName, out item);
            }
            if (item == null)
            {
                Debug.LogError("FairyGUI: resource not found - " + reference);
            }
            return item;
        }

        internal static GObject CreateListItem(PackageItem listOwner, string defaultItem)
        {
            if (string.IsNullOrEmpty(defaultItem))
            {
                return null;
            }
            PackageItem item = Resolve(listOwner, defaultItem);
            return item != null ? Build(item) : null;
        }

        // one <child> of an item
        internal GObject CreateChild(PackageItem parentItem, XML cx)
        {
            string kind = cx.GetAttribute("kind");
            string src = cx.GetAttribute("src");
            GObject child = null;
            if (!string.IsNullOrEmpty(src))
            {
                PackageItem srcItem = Resolve(parentItem, src);
                if (srcItem != null)
                {
                    child = Build(srcItem);
                }
            }
            if (child == null)
            {
                child = CreateByKind(kind);
                if (child == null)
                {
                    Debug.LogError("FairyGUI: unknown kind '" + kind + "' of " + parentItem.name + "/" + cx.GetAttribute("name"));
                    return null;
                }
            }
            child.name = cx.GetAttribute("name");
            child.gameObjectName = child.name;
            GList list = child as GList;
            if (list != null)
            {
                list.defaultItem = cx.GetAttribute("default");
                list.ownerItem = parentItem;
            }
            child.SetXY(XML.ParseFloat(cx.GetAttribute("x")), XML.ParseFloat(cx.GetAttribute("y")));
            string w = cx.GetAttribute("width");
            string h = cx.GetAttribute("height");
            child.SetSize(w != null ? XML.ParseFloat(w) : child.width, h != null ? XML.ParseFloat(h) : child.height);
            child.initWidth = (int)child.width;
            child.initHeight = (int)child.height;
            if (cx.GetAttribute("visible") == "false")
            {
                child.visible = false;
            }
            if (cx.GetAttribute("controller") != null)
            {
                child._gearController = cx.GetAttribute("controller");
                child._gearPages = cx.GetAttribute("pages").Split(',');
            }
            string text = cx.GetAttribute("text");
            string translated;
            if (_strings.TryGetValue(name + "/" + parentItem.name + "/" + child.name, out translated))
            {
                text = translated;
            }
            if (text != null)
            {
                child.text = text;
            }
            return child;
        }

        private static GObject CreateByKind(string kind)
        {
            switch (kind)
            {
                case "image":
                    return new GImage();
                case "text":
                    return new GTextField();
                case "richtext":
                    return new GRichTextField();
                case "loader":
                    return new GLoader();
                case "graph":
                    return new GGraph();
                case "group":
                    return new GGroup();
                case "button":
                    return new GButton();
                case "label":
                    return new GLabel();
                case "component":
                    return new GComponent();
                case "list":
                    return new GList();
                case "progressbar":
                    return new GProgressBar();
                default:
                    return null;
            }
        }
    }
}

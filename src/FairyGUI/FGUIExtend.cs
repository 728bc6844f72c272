/*
 * Tints interface images, text fields, graphs and loaders from a packed RGB integer through
 * ToolSet.ColorFromRGB. Only the GImage overload is an extension method; the others are called as
 * FGUIExtend.SetColor(x, color).
 */
using FairyGUI;
using UnityEngine;

namespace FairyGUI
{
	public static class FGUIExtend
	{
        const float COLOR_MAX = 255f;
        public static void SetColor(this GImage image, int color)
        {
            image.color = FairyGUI.Utils.ToolSet.ColorFromRGB(color);
        }

        public static void SetColor(GTextField text, int color)
        {
            text.color = FairyGUI.Utils.ToolSet.ColorFromRGB(color);
        }

        public static void SetColor(GGraph graph, int color)
        {
            graph.color = FairyGUI.Utils.ToolSet.ColorFromRGB(color);
        }

        public static void SetColor(GLoader loader, int color)
        {
            loader.color = FairyGUI.Utils.ToolSet.ColorFromRGB(color);
        }
    }
}

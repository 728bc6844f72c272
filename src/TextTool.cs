/// <summary>
/// Extends the UBB parser so that an opening br tag passes through as a literal &lt;br&gt; tag.
/// Also builds UBB colour markup: a single colour wraps text in [color=c], and a gradient lists
/// four comma-separated colours.
/// </summary>
public class MyUBBParser : FairyGUI.Utils.UBBParser
{
    public MyUBBParser()
    {
        handlers["br"] = onTag_Br;
    }
    protected string onTag_Br(string tagName, bool end, string attr)
    {
        // The closing tag yields nothing, so only the opening tag emits a break.
        return end ? string.Empty : ("<" + tagName + ">");
    }
}

public static class TextTool
{
    /// <summary>
    /// Format颜色string
    /// </summary>
    /// <param name="text">格式内容string</param>
    /// <param name="color">color参数</param>
    /// <returns></returns>
    public static string FormatUbbColorText(string text, string color)
    {
        return string.Format("[color={1}]{0}[/color]", text, color);
    }

    /// <summary>
    /// Format渐变色string
    /// </summary>
    /// <param name="text">格式内容string</param>
    /// <param name="color">color参数</param>
    /// <returns></returns>
    public static string FormatUbbGradientText(string text, string color1, string color2)
    {
        // The pair is repeated, so ("Hi", "#f00", "#00f") gives
        // [color=#f00,#00f,#f00,#00f]Hi[/color].
        return FormatUbbGradientText(text,color1,color2,color1,color2);
    }

    public static string FormatUbbGradientText(string text, string color1, string color2,string color3,string color4)
    {
        return string.Format("[color={1},{2},{3},{4}]{0}[/color]",text,color1,color2,color3,color4);
    }
}

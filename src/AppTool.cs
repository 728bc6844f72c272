/*
 * Opens the game's store listing through Application.OpenURL with a market link.
 */
using UnityEngine;

public class AppTool
{
    public AppTool()
    {
    }

    public static void OpenScorePage()
    {
        Application.OpenURL("market://details?id=com.example.color.run");
    }
}

/*
 * The start: registers the scenes, loads the lobby scene "jiemian" and runs frames, reading the
 * typed commands from standard input, one a line.
 */
using System;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadSceneAsync(SceneName.LOBBY);
        HostCommands.Wait(2f);
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Console.Write(HostCommands.Execute(line));
        }
    }
}

// Test setup: the game's singletons start once per process, so before any model is touched
// PlayerPrefs is pointed at a fresh temp folder, then the game starts as the host starts it (a
// first run, which goes straight into guide stage 1), and the tests run one at a time.
using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class TestSetup
{
    // what the first run showed once the lobby had decided where to go
    public static bool firstRunBlackCameraOn;
    public static bool firstRunMainCameraOn;
    public static string firstRunScene;

    [ModuleInitializer]
    internal static void Init()
    {
        string dir = Path.Combine(Path.GetTempPath(), "runner-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dir);

        Scenes.Register();
        SceneManager.LoadSceneAsync(SceneName.LOBBY);
        EngineHost.RunFrame();
        EngineHost.RunFrame();
        firstRunBlackCameraOn = EngineHost.Find("BlackCamera") != null;
        firstRunMainCameraOn = EngineHost.Find("Main Camera") != null;
        HostCommands.Wait(2f);
        firstRunScene = SceneManager.GetActiveScene().name;
    }
}

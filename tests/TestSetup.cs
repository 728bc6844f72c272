// Test setup: the game's singletons start once per process, so before any model is touched
// PlayerPrefs is pointed at a fresh temp folder holding an earlier run's record, then the game
// starts as the host starts it (a first run, which goes straight into guide stage 1), and the
// tests run one at a time.
using System;
using System.Collections.Generic;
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
    // stages whose unlock animation the start had queued
    public static int unlocksAtStart;

    [ModuleInitializer]
    internal static void Init()
    {
        string dir = Path.Combine(Path.GetTempPath(), "runner-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dir);
        // an earlier run passed brazil-1 with two goals, which unlocked brazil-2 and brazil-3 then
        StageRecord earlier = new StageRecord { worldType = WorldType.BRAZIL, stageId = 21, bestTime = 25f, achieve1Complete = true, achieve2Complete = true };
        PlayerPrefs.SetString("record", JsonUtility.ToJson(new Serialization<StageRecord>(new List<StageRecord> { earlier })));

        Scenes.Register();
        SceneManager.LoadSceneAsync(SceneName.LOBBY);
        EngineHost.RunFrame();
        EngineHost.RunFrame();
        firstRunBlackCameraOn = EngineHost.Find("BlackCamera") != null;
        firstRunMainCameraOn = EngineHost.Find("Main Camera") != null;
        unlocksAtStart = StageModel.inst._unlockStage.Count;
        HostCommands.Wait(2f);
        firstRunScene = SceneManager.GetActiveScene().name;
    }
}

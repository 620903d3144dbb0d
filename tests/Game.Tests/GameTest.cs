using System;
using System.IO;
using UnityEngine;

// Each test starts on a fresh engine, a fresh PlayerPrefs folder and reset game singletons.
public abstract class GameTest : IDisposable
{
    /// <summary>
    /// A new GUID folder per test keeps saved PlayerPrefs from carrying over between tests.
    /// </summary>
    protected GameTest()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Application.persistentDataPath);
        Application.systemLanguage = SystemLanguage.English;
        // Language and converter go back to their defaults before ConfigManager.Reset, so the
        // tables load for them.
        ConfigManager.onLanguageConvert = null;
        EngineLoop.Reset();
        GameManager.Clear();
        ConfigManager.Reset();
    }

    // Does what the boot scene does: an object holding GameApplication.
    protected static GameApplication Boot()
    {
        return new GameObject("GameApplication").AddComponent<GameApplication>();
    }

    protected static void Run(float seconds, float step = 1f / 30f)
    {
        // Time accumulates in float, so the frame count can differ by one from seconds divided by
        // step.
        for (float t = 0; t < seconds; t += step)
        {
            EngineLoop.Frame(step);
        }
    }

    public void Dispose()
    {
        EngineLoop.Reset();
        // The recursive delete also removes the prefs files the test wrote.
        Directory.Delete(Application.persistentDataPath, true);
    }
}

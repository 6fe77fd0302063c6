// Shared set-up: one engine per process, so tests run one at a time on a fresh engine and a temp save folder.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class EngineTest : IDisposable
{
    protected readonly string DataPath = Path.Combine(Path.GetTempPath(), "towergame-tests-" + Guid.NewGuid().ToString("N"));

    protected EngineTest()
    {
        Environment.SetEnvironmentVariable("TOWERGAME_DATA_PATH", DataPath);
        Debug.WriteToConsole = false;
        EngineLoop.Reset();
        AssetStore.Clear();
        Debug.TakeNewLines();
    }

    public void Dispose()
    {
        EngineLoop.Reset();
        if (Directory.Exists(DataPath)) Directory.Delete(DataPath, true);
    }
}

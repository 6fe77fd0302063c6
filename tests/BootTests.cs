/*
 * Boots the game and checks that the init, splash and main-menu scenes load in that order. It then
 * checks that a second TG_AudioManager destroys itself while the first stays the instance, and
 * that replaying the current clip keeps its position while another clip restarts.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class BootTests : EngineTest
{
    [Fact]
    public void BootGoesThroughTheSplashToTheMainMenu()
    {
        var loaded = new List<string>();
        // The handler is removed in finally so that a failing boot leaves no handler on the static
        // event for later tests.
        SceneManager.sceneLoaded += Record;
        try { Program.Boot(); }
        finally { SceneManager.sceneLoaded -= Record; }

        Assert.Equal(new[] { TG_SceneNames.INITSCENE, TG_SceneNames.SPLASHSCENE, TG_SceneNames.MAINMENU }, loaded);
        Assert.NotNull(MyTools_GenericSingleton<TG_ChangeScreen>.Instance);
        void Record(Scene scene, LoadSceneMode mode) => loaded.Add(scene.name);
    }

    [Fact]
    public void SingletonKeepsItsInstanceAndASecondCopyDestroysItself()
    {
        var first = new GameObject("First").AddComponent<TG_AudioManager>();
        var second = new GameObject("Second").AddComponent<TG_AudioManager>();
        EngineLoop.Frame();

        Assert.Same(first, MyTools_GenericSingleton<TG_AudioManager>.Instance);
        // Compared with == because Unity's overloaded equality reports a destroyed object as null.
        Assert.True(second == null);
        Assert.True(first != null);
    }

    [Fact]
    public void AudioManagerDoesNotRestartTheClipAlreadyPlaying()
    {
        var audio = new GameObject("Audio").AddComponent<TG_AudioManager>();
        audio.BgmSource = audio.gameObject.AddComponent<AudioSource>();
        var theme = new AudioClip { name = "Theme", length = 60f };

        audio.PlayBgm(theme);
        EngineLoop.Run(2f);
        audio.PlayBgm(theme);
        Assert.True(audio.BgmSource.time >= 1.9f);

        audio.PlayBgm(new AudioClip { name = "Battle", length = 60f });
        Assert.True(audio.BgmSource.time < 0.1f);
    }
}

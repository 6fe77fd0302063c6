/*
 * Plays splash videos through the audio manager's music source and moves to the main menu once
 * they are all done, or at once if the player reports an error. FixedUpdate treats a prepared but
 * stopped player as a finished clip and advances through the list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;

public class TG_SplashManager : MonoBehaviour
{
    [SerializeField]
    private List<VideoClip> m_VideoClips = new List<VideoClip>();
    [SerializeField]
    private VideoPlayer m_VideoPlayer;

    private int m_VideoClipIndex;

    private bool m_ChangeScreenCalled;

    // Start is called before the first frame update
    void Start()
    {
        // If the video production fails
        m_VideoPlayer.errorReceived += delegate (VideoPlayer a, string b)
        {
            // Any playback error skips the rest of the splash.
            ChangeScreenToMainMenu();
        };

        m_VideoPlayer.audioOutputMode = VideoAudioOutputMode.AudioSource;
        // Video sound is routed into the shared music source rather than played directly.
        m_VideoPlayer.SetTargetAudioSource(0, MyTools_GenericSingleton<TG_AudioManager>.Instance.BgmSource);

        m_VideoPlayer.Prepare();
        // Plays whatever clip the player already holds; m_VideoClipIndex starts at 0, so the first
        // advance loads list entry 1.
        m_VideoPlayer.Play();
    }

    void FixedUpdate()
    {
        if (!m_VideoPlayer.isPlaying && m_VideoPlayer.isPrepared)
        {
            m_VideoClipIndex++;
            // After the last clip the index keeps rising each tick while the player is stopped;
            // m_ChangeScreenCalled keeps the scene change from this path to one call.
            if (m_VideoClipIndex >= m_VideoClips.Count)
            {
                if (!m_ChangeScreenCalled)
                {
                    ChangeScreenToMainMenu();
                }
            }
            else
            {
                m_VideoPlayer.clip = m_VideoClips[m_VideoClipIndex];

                m_VideoPlayer.Play();
            }
        }
    }

    public void ChangeScreenToMainMenu()
    {
        MyTools_GenericSingleton<TG_ChangeScreen>.Instance.ChangeScreen(TG_SceneNames.MAINMENU, true, true);

        m_ChangeScreenCalled = true;
    }
}

/*
 * Runs scene changes one at a time. ChangeScreen resets the time scale and audio snapshot, then
 * starts a waiter that polls each frame until no change is running. The change itself kills all
 * tweens, plays the optional transition in, loads the scene and waits until it reports loaded. It
 * then plays the optional transition out and clears the running handle so the next waiter may go
 * on.
 */
using System.Collections;
using System.Collections.Generic;
using DeltaDNA;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TG_ChangeScreen : MyTools_GenericSingleton<TG_ChangeScreen>
{
    public TG_TransitionController transitionController;
    
    public TG_SO_Persistents persistents;
    
    /// <summary>
    /// Non-null while DoChangeScreen runs; waiting requests poll it.
    /// </summary>
    private Coroutine ChangeScreenCoroutine;
    
    public void ChangeScreen(string sceneName, bool withTransitionIn = true, bool withTransitionOut = true)
    {
        Time.timeScale = 1;
        // TransitionTo(0f) switches the mixer to this snapshot at once.
        MyTools_GenericSingleton<TG_AudioManager>.Instance.InBattleSnapshot.TransitionTo(0f);
        
        StartCoroutine(WaitForFinishedChangingScreen(sceneName, withTransitionIn, withTransitionOut));
    }
    
    public IEnumerator WaitForFinishedChangingScreen(string sceneName, bool withTransitionIn = true, bool withTransitionOut = true)
    {
        while (ChangeScreenCoroutine != null)
        {
            yield return null;
        }
        
        ChangeScreenCoroutine = StartCoroutine(DoChangeScreen(sceneName, withTransitionIn, withTransitionOut));
    }

    private IEnumerator DoChangeScreen(string sceneName, bool withTransitionIn, bool withTransitionOut)
    {
        yield return new WaitForEndOfFrame(); // To make sure everything finish initialized before killing all tweens
        
        DOTween.KillAll();
        
        if (withTransitionIn)
        {
            yield return StartCoroutine(transitionController.StartTransitionIn());
        }
        LoadScene(sceneName);

        while (!SceneManager.GetSceneByName(sceneName).isLoaded)
        {
            yield return null;
        }

        if (withTransitionOut)
        {
            yield return StartCoroutine(transitionController.StartTransitionOut());
        }
        
        // Releases the queue; waiting requests check this each frame.
        ChangeScreenCoroutine = null;
    }
    
    private void LoadScene(string sceneName)
    {
        persistents.currentSceneName = sceneName;
        
        SceneManager.LoadScene(sceneName);
    }
}

/*
 * Boot step: waits each frame until SteamManager reports initialized, then applies the PC target
 * frame rate, initializes settings and opens the splash scene with both transitions off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TG_Initialize : MonoBehaviour
{
    [SerializeField] private TG_SO_Initializer initializer;
    [SerializeField] private TG_SO_Settings so_settings;
    
    private void Start()
    {
        StartCoroutine(WaitForInitialization());
    }

    public IEnumerator WaitForInitialization()
    {
        while (!SteamManager.Initialized) yield return null;
        
        Application.targetFrameRate = initializer.targetFrameRatePC;
        so_settings.InitSettings();
        MyTools_GenericSingleton<TG_ChangeScreen>.Instance.ChangeScreen(TG_SceneNames.SPLASHSCENE, false, false);
    }

}

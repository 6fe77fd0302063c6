/*
 * Singleton holding two static fields; its Start and Update do nothing.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TG_Instance : MyTools_GenericSingleton<TG_Instance>
{
    public static string map;
    public static int random;

    private void Start()
    {
    }

    private void Update()
    {
    }
}

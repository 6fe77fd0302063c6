/*
 * Opens the address set in the inspector through Application.OpenURL and plays the shared button
 * sound, each from its own hook.
 */
using UnityEngine;
using UnityEngine.UI;

public class TG_OpenLink : MonoBehaviour
{
    [SerializeField]
    private string m_LinkAddress;

    public void _OpenLink()
    {
        Application.OpenURL(m_LinkAddress);
    }

    public void PlayButtonAudio()
    {
        MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton();
    }
}

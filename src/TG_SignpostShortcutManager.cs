/*
 * Spawns one shortcut button under the holder for each signpost it is given. Clicking the button
 * moves the isometric camera to that signpost.
 */
using Rensarex.FFT.IsometricCamera;
using UnityEngine;
using UnityEngine.UI;

public class TG_SignpostShortcutManager : MonoBehaviour
{
    [SerializeField] GameObject m_ButtonPrefab;
    [SerializeField] Transform m_ButtonsHolder;
    [SerializeField] TG_IsometricCamera m_IsometricCamera;

    public void SpawnSignpostShortcut(TG_Signpost signpost)
    {
        GameObject btnShortcutGo = Instantiate(m_ButtonPrefab, m_ButtonsHolder);

        // The position is read once, when the button is made, and the click handler captures that
        // value.
        Vector3 signpostPos = signpost.GetPosition();

        btnShortcutGo.GetComponent<TG_SignpostShortcutButton>().ShortcutButton.onClick.AddListener(() =>
        {
            m_IsometricCamera.MoveCameraTo(signpostPos, true);
        });
    }
}

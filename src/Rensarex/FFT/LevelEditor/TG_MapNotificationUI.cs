/*
 * Shows a message in upper case inside a notification window for half a second, running as a
 * coroutine; TG_MapWindowUI opens and closes the window.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Rensarex.FFT.LevelEditor
{
    public class TG_MapNotificationUI : MonoBehaviour
    {
        [SerializeField] private GameObject m_NotificationWindow;
        [SerializeField] private Text m_NotifText;

        public void ShowNotification(string notif)
        {
            StartCoroutine(DoShowNotification(notif));
        }

        private IEnumerator DoShowNotification(string notif)
        {
            TG_MapWindowUI.OpenWindow(m_NotificationWindow);

            m_NotifText.text = notif.ToUpper();
            yield return new WaitForSeconds(0.5f);

            TG_MapWindowUI.CloseWindow();
        }
    }
}

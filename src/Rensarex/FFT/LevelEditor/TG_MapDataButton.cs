using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

namespace Rensarex.FFT.LevelEditor
{
    /// <summary>
    /// One saved map in the load window. Rebinding clears old listeners, as the buttons are pooled.
    /// </summary>
    public class TG_MapDataButton : MonoBehaviour
    {
        [SerializeField] private Button m_Button;
        [SerializeField] private Text m_MapNameText;

        public void Init(Action action, string mapName)
        {
            // The file name comes with its extension; only the name is shown.
            m_MapNameText.text = Path.GetFileNameWithoutExtension(mapName);
            m_Button.onClick.RemoveAllListeners();
            m_Button.onClick.AddListener(() => action.Invoke());
        }
    }
}

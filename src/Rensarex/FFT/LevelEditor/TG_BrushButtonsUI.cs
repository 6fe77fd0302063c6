/*
 * Registers its brush buttons with TG_MapWindowUI and shows itself on Init; Show and Hide only
 * switch this object's active state.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Rensarex.FFT.LevelEditor
{
    public class TG_BrushButtonsUI : MonoBehaviour
    {
        [SerializeField] private Button[] m_BrushButtons;

        public void Init()
        {
            TG_MapWindowUI.RegisterButtons(m_BrushButtons);
            Show();
        }

        public void Show()
        {
            this.gameObject.SetActive(true);
        }

        public void Hide()
        {
            this.gameObject.SetActive(false);
        }

 

    }

    
}

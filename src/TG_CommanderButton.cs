using System;
using UnityEngine;
using UnityEngine.UI;

public class TG_CommanderButton : MonoBehaviour {
    [SerializeField] private Toggle m_Togggle;
    [SerializeField] private Image m_MainImage;
    [SerializeField] private Image m_LockedOverlayImage;
    [SerializeField] private GameObject m_SelectedMarker;

    public void Init(ToggleGroup toggleGroup, Action buttonAction, Sprite buttonSprite, bool isUnlocked) {
        m_Togggle.group = toggleGroup;

        // Old listeners are removed so that calling Init again on a reused button does not fire
        // earlier actions. The action runs only when the toggle turns on.
        m_Togggle.onValueChanged.RemoveAllListeners();
        m_Togggle.onValueChanged.AddListener((v) => {
            if (v) buttonAction();
        });
        
        m_MainImage.sprite = buttonSprite;

        m_LockedOverlayImage.gameObject.SetActive(!isUnlocked);
    }

    public void InvokeButtonFunctions(){
        // If the toggle is already on, setting it again raises no value change, so the action does
        // not run.
        m_Togggle.isOn = true;
    }
}

/*
 * Selectable starter relic icon. InitRelic sets the sprite and clears the highlight, Select and
 * Deselect toggle the chosen background, and pointer enter and exit call whatever actions the
 * owner assigned.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TG_StarterRelicIconScript : MonoBehaviour, TG_ITooltipable, IPointerEnterHandler, IPointerExitHandler {
    public Image relicIcon;
    public Image chosenBGIcon;
    public Button relicButton;
    /// <summary>
    /// When left null, they are skipped.
    /// </summary>
    public System.Action _mouseEnterAction, _mouseExitAction;

    public void InitRelic(Sprite relicSprite) {
        relicIcon.sprite = relicSprite;
        chosenBGIcon.gameObject.SetActive(false);
    }

    public void SelectRelic() {
        chosenBGIcon.gameObject.SetActive(true);
    }

    public void DeselectRelic() {
        chosenBGIcon.gameObject.SetActive(false);
    }

    public void OnPointerEnter(PointerEventData eventData) {
        _mouseEnterAction?.Invoke();
    }

    public void OnPointerExit(PointerEventData eventData) {
        _mouseExitAction?.Invoke();
    }
}

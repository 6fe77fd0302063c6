/*
 * Holds references to a card's shared buttons and shop widgets, and on Start adds click sounds
 * from the audio manager singleton.
 */
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;

public class TG_ItemInventoryGeneralUI : MonoBehaviour
{
    [Header("General Item UI")]
    public Button cardButton;

    [Header("Drafting")]
    public Button draftButton;

    [Header("Info")]
    public Button infoButton;

    [Header("Inventory")]
    public Button discardButton;

    [Header("Shop")]
    public GameObject cardPricePanel;
    public Button buyButton;
    public Text buyPriceText;

    private void Start()
    {

        cardButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
        draftButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
        discardButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayDiscardSfx);
        // Only the info button is null-checked here, and the buy button gets no sound from this
        // class.
        if (infoButton != null)
        {
            infoButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
        }
    }

}

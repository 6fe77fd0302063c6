/*
 * Abstract base for inventory screens. It keeps one button list for each of squads, spells,
 * utilities and relics plus a combined itemButtonList. It offers show and hide by index or by
 * reference, click-handler clearing, index renumbering, language refresh, exit-button wiring and
 * whole-screen show and hide. Init must run before any list method, because it creates the lists
 * and they are null until then. No method here adds to the lists.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

public abstract class TG_InventoryBaseUI : MonoBehaviour
{
    public TG_SO_GameParameters gameParameters;

    [SerializeField] protected TG_SO_SquadDatabase squadDatabase;
    [SerializeField] protected TG_SO_SpellDatabase spellDatabase;
    [SerializeField] protected TG_SO_UtilityCardDatabase utilityDatabase;
    [SerializeField] protected TG_SO_RelicDatabase relicDatabase;

    public Canvas canvasMain;

    /// <summary>
    /// A shared detail panel, held for use by the screen.
    /// </summary>
    [SerializeField] protected TG_InfoPanel infoPanel;

    [SerializeField] protected TG_SlotPanel slotPanel;

    [HideInInspector] protected List<TG_SquadInventoryButton> squadButtonList;
    [HideInInspector] protected List<TG_SpellInventoryButton> spellButtonList;
    [HideInInspector] protected List<TG_UtilityInventoryButton> utilityButtonList;
    [HideInInspector] protected List<TG_RelicInventoryButton> relicButtonList;

    //List of all the buttons in the UI for easier access
    [HideInInspector] protected List<TG_ItemInventoryButton> itemButtonList;

    [Header("Button Prefabs")] public GameObject squadButtonPrefab;
    public GameObject spellButtonPrefab;
    public GameObject utilityButtonPrefab;
    public GameObject relicButtonPrefab;

    [Header("Unit Model Viewer Manager")] public TG_UnitModelViewerManager unitModelViewerManager;
    public Button exitButton;

    /// <summary>
    /// Each call creates new empty lists. An override should call this before touching any list,
    /// and calling it again drops the old references without hiding the buttons.
    /// </summary>
    public virtual void Init()
    {
        //Initialize lists
        squadButtonList = new List<TG_SquadInventoryButton>();
        spellButtonList = new List<TG_SpellInventoryButton>();
        utilityButtonList = new List<TG_UtilityInventoryButton>();
        relicButtonList = new List<TG_RelicInventoryButton>();
        itemButtonList = new List<TG_ItemInventoryButton>();
    }


    /// <summary>
    /// RemoveAllListeners clears only listeners added from script, so each call replaces the
    /// previous exit action. The sound plays first, and a null exitAction makes the click throw.
    /// </summary>
    public void DelegateOnQuitAction(Action exitAction)
    {
        exitButton.onClick.RemoveAllListeners();
        exitButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
        exitButton.onClick.AddListener(() => { exitAction(); });
    }

    /// <summary>
    /// Clears only the click handler; enter and exit handlers stay.
    /// </summary>
    public void CleanSquadButtonListAction()
    {
        foreach (var squadButton in squadButtonList)
        {
            squadButton._mouseClickAction = null;
        }
    }

    /// <summary>
    /// Renumbers buttons to their list positions. Example: after the button at position 1 of 3 is
    /// removed, the former third button gets index 1.
    /// </summary>
    public void RearrangeSquadButtonListIndex()
    {
        for (var i = 0; i < squadButtonList.Count; i++)
        {
            squadButtonList[i].SetIndex(i);
        }
    }

    public void ShowSquadButtonByIndex(int index)
    {
        if (squadButtonList.Count > index)
        {
            squadButtonList[index].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// An index past the list size is ignored.
    /// </summary>
    public void HideSquadButtonByIndex(int index)
    {
        if (squadButtonList.Count > index)
        {
            squadButtonList[index].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Scans the whole list, so a button listed twice is hidden at every position. A button not in
    /// the list is a no-op.
    /// </summary>
    public void HideSquadButtonByReference(TG_SquadInventoryButton button)
    {
        for (var i = 0; i < squadButtonList.Count; i++)
        {
            if (squadButtonList[i] == button)
            {
                squadButtonList[i].gameObject.SetActive(false);
            }
        }
    }

    public void HideAllSquadButton()
    {
        foreach (var squadButton in squadButtonList)
        {
            squadButton.gameObject.SetActive(false);
        }
    }

    public void CleanSpellButtonListAction()
    {
        foreach (var spellButton in spellButtonList)
        {
            spellButton._mouseClickAction = null;
        }
    }

    public void ShowSpellButtonByIndex(int index)
    {
        if (spellButtonList.Count > index)
        {
            spellButtonList[index].gameObject.SetActive(true);
        }
    }

    public void HideSpellButtonByIndex(int index)
    {
        if (spellButtonList.Count > index)
        {
            spellButtonList[index].gameObject.SetActive(false);
        }
    }

    public void HideSpellButtonByReference(TG_SpellInventoryButton button)
    {
        for (var i = 0; i < spellButtonList.Count; i++)
        {
            if (spellButtonList[i] == button)
            {
                spellButtonList[i].gameObject.SetActive(false);
            }
        }
    }

    public void HideAllSpellButton()
    {
        foreach (var spellButton in spellButtonList)
        {
            spellButton.gameObject.SetActive(false);
        }
    }

    public void CleanUtilityButtonListAction()
    {
        foreach (var utilityButton in utilityButtonList)
        {
            utilityButton._mouseClickAction = null;
        }
    }

    public void ShowUtilityButtonByIndex(int index)
    {
        if (utilityButtonList.Count > index)
        {
            utilityButtonList[index].gameObject.SetActive(true);
        }
    }

    public void HideUtilityButtonByIndex(int index)
    {
        if (utilityButtonList.Count > index)
        {
            utilityButtonList[index].gameObject.SetActive(false);
        }
    }

    public void HideUtilityButtonByReference(TG_UtilityInventoryButton button)
    {
        for (var i = 0; i < utilityButtonList.Count; i++)
        {
            if (utilityButtonList[i] == button)
            {
                utilityButtonList[i].gameObject.SetActive(false);
            }
        }
    }

    public void HideAllUtilityButton()
    {
        foreach (var utilityButton in utilityButtonList)
        {
            utilityButton.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Clears only the relic buttons' click handlers.
    /// </summary>
    public void CleanRelicButtonListAction()
    {
        foreach (var relicButton in relicButtonList)
        {
            relicButton._mouseClickAction = null;
        }
    }

    /// <summary>
    /// Gives every relic button its current list position, in the same way as the squad list.
    /// </summary>
    public void RearrangeRelicButtonListIndex()
    {
        for (var i = 0; i < relicButtonList.Count; i++)
        {
            relicButtonList[i].SetIndex(i);
        }
    }

    public void ShowRelicButtonByIndex(int index)
    {
        if (relicButtonList.Count > index)
        {
            relicButtonList[index].gameObject.SetActive(true);
        }
    }

    public void HideRelicButtonByIndex(int index)
    {
        if (relicButtonList.Count > index)
        {
            relicButtonList[index].gameObject.SetActive(false);
        }
    }

    public void HideRelicButtonByReference(TG_RelicInventoryButton button)
    {
        for (var i = 0; i < relicButtonList.Count; i++)
        {
            if (relicButtonList[i] == button)
            {
                relicButtonList[i].gameObject.SetActive(false);
            }
        }
    }

    public void HideAllRelicButton()
    {
        foreach (var relicButton in relicButtonList)
        {
            relicButton.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Example: a canvas 1920 wide gives a limit of 960. A card 400 wide at local X 700 gives 1100,
    /// which counts as out of screen.
    /// </summary>
    bool CheckIfFloatingCardInfoPositionIsOutOfScreen(GameObject cardInfoObject)
    {
        //outside of screen checking
        var screenWidth = canvasMain.GetComponent<RectTransform>().rect.width;
        var cardInfoWidth = cardInfoObject.GetComponent<RectTransform>().rect.width;
        var cardInfoLocationX = cardInfoObject.GetComponent<RectTransform>().localPosition.x;
        return cardInfoWidth + cardInfoLocationX > screenWidth / 2f;
    }

    /// <summary>
    /// Matches T exactly; any other T, including subclasses of the three listed types, does
    /// nothing. Relic buttons are refreshed by ChangeRelicLanguage instead.
    /// </summary>
    public virtual void ChangeCardLanguage<T>() where T : TG_SO_CardData
    {
        if (typeof(T) == typeof(TG_SO_SquadData))
        {
            foreach (var squadButton in squadButtonList)
            {
                squadButton.UpdateButtonNameAndDesc();
            }
        }
        else if (typeof(T) == typeof(TG_SO_SpellData))
        {
            foreach (var spellButton in spellButtonList)
            {
                spellButton.UpdateButtonNameAndDesc();
            }
        }
        else if (typeof(T) == typeof(TG_SO_UtilityCardData))
        {
            foreach (var utilityInventoryButton in utilityButtonList)
            {
                utilityInventoryButton.UpdateButtonNameAndDesc();
            }
        }
    }

    public virtual void ChangeRelicLanguage()
    {
        foreach (var relicButton in relicButtonList)
        {
            relicButton.UpdateButtonNameAndDesc();
        }
    }

    public virtual void ShowInventoryUI()
    {
        gameObject.SetActive(true);
    }

    /// <summary>
    /// The object is deactivated first, and then each squad button's model viewer is switched off.
    /// </summary>
    public virtual void HideInventoryUI()
    {
        gameObject.SetActive(false);
        HideUsedUnitModelViewers();
    }

    /// <summary>
    /// Every squad button must have a UnitModelViewer assigned, or this throws a
    /// NullReferenceException.
    /// </summary>
    public void HideUsedUnitModelViewers()
    {
        foreach (var squadButton in squadButtonList)
        {
            squadButton.UnitModelViewer.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Returns false while any parent is inactive, even if this object itself is active.
    /// </summary>
    public bool IsInventroyUIActive()
    {
        return gameObject.activeInHierarchy;
    }
}

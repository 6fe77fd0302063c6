/*
 * Builds the shop screen from lists of card and relic data, reusing pooled buttons per kind and
 * wiring each unsold button's click, hover and info callbacks to the matching Buy method. The
 * bought-ID lists are stored first in AssignShopInventory because each Assign method reads them to
 * mark items sold out. With room in the inventory, a purchase adds the item, pays and marks the
 * button sold out. With a full deck or relic inventory, it pays and destroys the button through
 * FinishTransaction, adds the item and asks the world map to start a discard. Showing the screen
 * also sets up the shopkeeper Spine render.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Shop screen. Buttons are pooled in per-type lists and reused across visits. A button's list
/// index must match its itemButtonIndex, which its buy delegate reads.
/// </summary>
public class TG_ShopUI : TG_InventoryBaseUI
{
    /// <summary>
    /// Holds the cost of a full-inventory purchase; FinishTransaction subtracts it from the saved
    /// souls.
    /// </summary>
    public int currentTransactionSoulsValue;
    /// <summary>
    /// Set to the button that FinishTransaction destroys, and cleared to null after removal; with
    /// no button set, a call only deducts the held value.
    /// </summary>
    private TG_ItemInventoryButton currentShopButton;
    private List<TG_SO_CardData> shopDeckDataList;
    private List<TG_SO_RelicData> shopRelicDataList;
    /// <summary>
    /// These lists are kept by reference, so IDs added on purchase also appear in the lists the
    /// caller passed in.
    /// </summary>
    private List<string> _boughtSquadCardIdList;
    private List<string> _boughtSpellCardIdList;
    private List<string> _boughtUtilityCardIdList;
    private List<string> _boughtRelicCardIdList;

    public override void Init()
    {
        base.Init();
    }

    //========================================= Show / Hide UI =========================

    public override void ShowInventoryUI()
    {
        // The base panel is shown first, then the shopkeeper render is built or re-enabled.
        base.ShowInventoryUI();
        InitShopSpine();
    }

    public override void HideInventoryUI()
    {
        base.HideInventoryUI();
        // Only the viewer is disabled; the render texture stays for the next show.
        m_SpineViewer.Disable();
    }

    //===================================== Assigning Shop Ramdom Seed

    private int currentRandomSeed = -1;

    /// <summary>
    /// Purchases reseed the generator with this value, so it should be set before buying; until
    /// then it stays -1.
    /// </summary>
    public void AssignShopRandomSeed(int randomSeed)
    {
        currentRandomSeed = randomSeed;
    }

    //========================================= Show / Hide UI =========================

    public void AssignShopInventory(List<TG_SO_CardData> cardDataList, List<TG_SO_RelicData> relicDataList, List<string> boughtSquadCardIdList, List<string> boughtSpellCardIdList, List<string> boughtUtilityCardIdList, List<string> boughtRelicCardIdList)
    {
        CleanSquadButtonListAction();
        CleanSpellButtonListAction();
        CleanRelicButtonListAction();

        // The data lists are also kept by reference, not copied.
        shopDeckDataList = cardDataList;
        shopRelicDataList = relicDataList;

        _boughtSquadCardIdList = boughtSquadCardIdList;
        _boughtSpellCardIdList = boughtSpellCardIdList;
        _boughtUtilityCardIdList = boughtUtilityCardIdList;
        _boughtRelicCardIdList = boughtRelicCardIdList;

        //Assign All card (squad and spells)
        int squadIndex = 0;
        // Each kind has its own counter, so its buttons fill list slots 0, 1, 2 in order, which
        // the Assign methods need in order to grow a pool one slot at a time. Example: a deck of
        // squad, spell, squad fills squad slots 0 and 1 and spell slot 0.
        int spellIndex = 0;
        int utilityIndex = 0;
        TG_ItemInventoryButton newButton = null; // temp reference, for only one button instead of multiple weapons

        for (int i = 0; i < shopDeckDataList.Count; i++)
        {
            // The exact-type test means a subclass of one of these data types matches none of the
            // three branches.
            if (shopDeckDataList[i].GetType() == typeof(TG_SO_SquadData))
            {
                newButton = AssignSquadToButton(squadIndex, (TG_SO_SquadData)shopDeckDataList[i]);
                squadIndex++;
            }
            if (shopDeckDataList[i].GetType() == typeof(TG_SO_SpellData))
            {
                newButton = AssignSpellToButton(spellIndex, (TG_SO_SpellData)shopDeckDataList[i]);
                spellIndex++;
            }
            if (shopDeckDataList[i].GetType() == typeof(TG_SO_UtilityCardData))
            {
                newButton = AssignUtilityToButton(utilityIndex, (TG_SO_UtilityCardData)shopDeckDataList[i]);
                utilityIndex++;
            }

            if (newButton != null)
            {
                itemButtonList.Add(newButton);
            }
        }

        //Automatically Hide Unused Buttons
        for (int i = squadIndex; i < squadButtonList.Count; i++)
        {
            // Pooled buttons left from a larger earlier stock are hidden, not destroyed: with four
            // pooled squad buttons and two squads now, slots 2 and 3 are hidden.
            HideSquadButtonByIndex(i);
        }
        for (int i = spellIndex; i < spellButtonList.Count; i++)
        {
            HideSpellButtonByIndex(i);
        }
        for (int i = utilityIndex; i < utilityButtonList.Count; i++)
        {
            HideUtilityButtonByIndex(i);
        }

        //Assign Relic
        for (int i = 0; i < shopRelicDataList.Count; i++)
        {
            // Relics use the data list index directly, since that list holds only relics.
            newButton = AssignRelicToButton(i, shopRelicDataList[i]);
            if (newButton != null)
            {
                itemButtonList.Add(newButton);
            }
        }
        // Relic slots at or past the current relic count are hidden the same way.
        for (int i = shopRelicDataList.Count; i < relicButtonList.Count; i++)
        {
            HideRelicButtonByIndex(i);
        }
    }

    public TG_ItemInventoryButton AssignSquadToButton(int buttonIndex, TG_SO_SquadData squadData)
    {
        // Assign Squad, if not existed instantiate new button
        if (squadButtonList.Count <= buttonIndex)
        {
            // When buttonIndex equals the pool size, the new button lands at exactly that slot.
            // This works only because indices arrive in order from 0, since one Add cannot reach
            // an index further ahead.
            TG_SquadInventoryButton newButton = Instantiate(squadButtonPrefab, slotPanel.deckGroup).GetComponent<TG_SquadInventoryButton>();
            squadButtonList.Add(newButton);
        }
        else
        {
            // A reused button may have been hidden on an earlier visit, so it is shown again.
            ShowSquadButtonByIndex(buttonIndex);
        }

        //Assigns data to the button and init the card
        TG_UnitModelViewer unitModelViewer = unitModelViewerManager.GetFreeModelViewer();
        // A model viewer is taken from the manager for every squad button and is also handed to
        // the info panel.
        squadButtonList[buttonIndex].Init(squadData, null, unitModelViewer, true);
        squadButtonList[buttonIndex].UpdateButtonWithAssignedData();
        squadButtonList[buttonIndex].SetIndex(buttonIndex);

        // A card already bought this run is shown sold out and gets no new callbacks, and
        // DisableSquadButton makes it non-interactable.
        if(_boughtSquadCardIdList.Contains(squadData.CardID))
        {
            DisableSquadButton(buttonIndex);
        }
        else
        {
            //Assign buyAction + other action on mouse enter + exit
            TG_SquadInventoryButton squadButton = squadButtonList[buttonIndex];
            // The lambda ignores its arguments and reads the captured button's itemButtonIndex at
            // click time, so the reindexing in FinishTransaction takes effect; capturing
            // buttonIndex would keep the slot number from assignment.
            squadButtonList[buttonIndex]._mouseClickAction = (clickedIndex, clickedData) => { BuySquad(squadButton.itemButtonIndex, squadData); };
            squadButtonList[buttonIndex]._mouseEnterAction = (clickedIndex, clickedData) => { MyTools_GenericSingleton<TG_TooltipManager>.Instance.ShowTooltipSquad(squadData, false); };
            squadButtonList[buttonIndex]._mouseExitAction = () => { MyTools_GenericSingleton<TG_TooltipManager>.Instance.HideTooltips(); };

            //Additional component Switches
            squadButtonList[buttonIndex].ItemInventoryUI.cardPricePanel.gameObject.SetActive(true);
            squadButtonList[buttonIndex].ShowInfoButton(() =>
            {
                OpenSquadInfoPanel(squadData, unitModelViewer, squadButton);
            });
            // A reused button may carry the sold-out state of an earlier visit, so the disabled
            // image is hidden and the button is made interactable again.
            squadButtonList[buttonIndex].HideDisabledImage();
            squadButtonList[buttonIndex].ItemInventoryUI.cardButton.interactable = true;
        }
        return squadButtonList[buttonIndex];
    }

    public TG_ItemInventoryButton AssignSpellToButton(int buttonIndex, TG_SO_SpellData spellData)
    {
        // Assign Spell, if not existed instantiate new button
        if (spellButtonList.Count <= buttonIndex)
        {
            // Spell buttons follow the same pooling and wiring as squad buttons, but without a
            // model viewer.
            TG_SpellInventoryButton newButton = Instantiate(spellButtonPrefab, slotPanel.deckGroup).GetComponent<TG_SpellInventoryButton>();
            spellButtonList.Add(newButton);
        }
        else
        {
            ShowSpellButtonByIndex(buttonIndex);
        }

        //Assigns data to the button and init the card
        spellButtonList[buttonIndex].Init(spellData, null);
        spellButtonList[buttonIndex].UpdateButtonWithAssignedData();
        spellButtonList[buttonIndex].SetIndex(buttonIndex);

        if (_boughtSpellCardIdList.Contains(spellData.CardID))
        {
            DisableSpellButton(buttonIndex);
        }
        else
        {
            //Assign buyAction + other action on mouse enter + exit
            TG_SpellInventoryButton spellButton = spellButtonList[buttonIndex];
            // As with squads, the captured button's current index is read when clicked.
            spellButtonList[buttonIndex]._mouseClickAction = (clickedIndex, clickedData) => { BuySpells(spellButton.itemButtonIndex, spellData); };
            spellButtonList[buttonIndex]._mouseEnterAction = (clickedIndex, clickedData) => { MyTools_GenericSingleton<TG_TooltipManager>.Instance.ShowTooltipSpell(spellData, false); };
            spellButtonList[buttonIndex]._mouseExitAction = () => { MyTools_GenericSingleton<TG_TooltipManager>.Instance.HideTooltips(); };

            spellButtonList[buttonIndex].ItemInventoryUI.cardPricePanel.gameObject.SetActive(true);
            spellButtonList[buttonIndex].ShowInfoButton(() =>
            {
                OpenSpellInfoPanel(spellData, spellButton);
            });
            spellButtonList[buttonIndex].HideDisabledImage();
            spellButtonList[buttonIndex].ItemInventoryUI.cardButton.interactable = true;
        }

        return spellButtonList[buttonIndex];
    }

    public TG_ItemInventoryButton AssignUtilityToButton(int buttonIndex, TG_SO_UtilityCardData utilityData)
    {
        // Assign Utility, if not existed instantiate new button
        if (utilityButtonList.Count <= buttonIndex)
        {
            TG_UtilityInventoryButton newButton = Instantiate(utilityButtonPrefab, slotPanel.deckGroup).GetComponent<TG_UtilityInventoryButton>();
            utilityButtonList.Add(newButton);
        }
        else
        {
            ShowUtilityButtonByIndex(buttonIndex);
        }

        //Assigns data to the button and init the card
        utilityButtonList[buttonIndex].Init(utilityData, null);
        utilityButtonList[buttonIndex].UpdateButtonWithAssignedData();
        utilityButtonList[buttonIndex].SetIndex(buttonIndex);

        // Utility cards use the same bought-ID check by CardID.
        if (_boughtUtilityCardIdList.Contains(utilityData.CardID))
        {
            DisableUtilityButton(buttonIndex);
        }
        else
        {
            //Assign buyAction + other action on mouse enter + exit
            TG_UtilityInventoryButton utilityButton = utilityButtonList[buttonIndex];
            utilityButtonList[buttonIndex]._mouseClickAction = (clickedIndex, clickedData) => { BuyUtility(utilityButton.itemButtonIndex, utilityData); };
            utilityButtonList[buttonIndex]._mouseEnterAction = (clickedIndex, clickedData) => { MyTools_GenericSingleton<TG_TooltipManager>.Instance.ShowTooltipUtility(utilityData, false); };
            utilityButtonList[buttonIndex]._mouseExitAction = () => { MyTools_GenericSingleton<TG_TooltipManager>.Instance.HideTooltips(); };

            utilityButtonList[buttonIndex].ItemInventoryUI.cardPricePanel.gameObject.SetActive(true);
            utilityButtonList[buttonIndex].ShowInfoButton(() =>
            {
                OpenUtilityInfoPanel(utilityData, utilityButton);
            });
            utilityButtonList[buttonIndex].HideDisabledImage();
            utilityButtonList[buttonIndex].ItemInventoryUI.cardButton.interactable = true;
        }

        return utilityButtonList[buttonIndex];
    }

    public TG_ItemInventoryButton AssignRelicToButton(int buttonIndex, TG_SO_RelicData relicData)
    {
        // Assign Relic, if not existed instantiate new button
        if (relicButtonList.Count <= buttonIndex)
        {
            TG_RelicInventoryButton newButton = Instantiate(relicButtonPrefab, slotPanel.deckGroup).GetComponent<TG_RelicInventoryButton>();
            relicButtonList.Add(newButton);
        }
        else
        {
            ShowRelicButtonByIndex(buttonIndex);
        }

        //Assigns data to the button and init the card
        relicButtonList[buttonIndex].Init(relicData, null);
        relicButtonList[buttonIndex].UpdateButtonWithAssignedData();
        relicButtonList[buttonIndex].SetIndex(buttonIndex);

        // Relics are matched by RelicID rather than CardID.
        if (_boughtRelicCardIdList.Contains(relicData.RelicID))
        {
            DisableRelicButton(buttonIndex);
        }
        else
        {
            //Assign buyAction + other action on mouse enter + exit
            TG_RelicInventoryButton relicButton = relicButtonList[buttonIndex];
            relicButtonList[buttonIndex]._mouseClickAction = (clickedIndex, clickedData) => { BuyRelic(relicButton.itemButtonIndex, relicData); };
            relicButtonList[buttonIndex]._mouseEnterAction = (clickedIndex, clickedData) => { MyTools_GenericSingleton<TG_TooltipManager>.Instance.ShowTooltipRelic(relicData, false); };
            relicButtonList[buttonIndex]._mouseExitAction = () => { MyTools_GenericSingleton<TG_TooltipManager>.Instance.HideTooltips(); };

            //Additional component Switches
            relicButtonList[buttonIndex].HideDisabledImage();
            // Unlike card buttons, relic buttons get no price panel or info button here.
            relicButtonList[buttonIndex].ItemInventoryUI.cardButton.interactable = true;
        }

        return relicButtonList[buttonIndex];
    }

    //======================================== Click Functions ==========================

    public void OpenSquadInfoPanel(TG_SO_SquadData squadData, TG_UnitModelViewer unitModelViewer, TG_SquadInventoryButton selectedSquadInventoryButton)
    {
        // The info panel's command button runs the same BuySquad path as a card click, also
        // reading the button's index when invoked.
        infoPanel.ShowBaseSquadInfo(squadData, unitModelViewer, selectedSquadInventoryButton, false, true, () => { BuySquad(selectedSquadInventoryButton.itemButtonIndex, squadData); });
        infoPanel.baseDetailInfoUI.ChangeCommandButtonText("BUY");
    }

    public void OpenSpellInfoPanel(TG_SO_SpellData spellData, TG_SpellInventoryButton selectedSpellInventoryButton)
    {
        // The spell info panel's command button follows the same pattern, calling BuySpells.
        infoPanel.ShowBaseSpellInfo(spellData, false, true, () => { BuySpells(selectedSpellInventoryButton.itemButtonIndex, spellData); });
        infoPanel.baseDetailInfoUI.ChangeCommandButtonText("BUY");
    }

    public void OpenUtilityInfoPanel(TG_SO_UtilityCardData utilityData, TG_UtilityInventoryButton selectedUtilityInventoryButton)
    {
        infoPanel.ShowBaseUtilityInfo(utilityData, false, true, () => { BuyUtility(selectedUtilityInventoryButton.itemButtonIndex, utilityData); });
        infoPanel.baseDetailInfoUI.ChangeCommandButtonText("BUY");
    }

    //======================================== Button Functions ==========================

    public void FinishTransaction()
    {
        // Negating the held cost turns AddSouls into a deduction; for example, a cost of 40 calls
        // AddSouls(-40).
        MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.AddSouls(-(currentTransactionSoulsValue));
        MyTools_GenericSingleton<TG_WorldMap>.Instance.worldMapUI.ModifySoulsText(MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Souls);

        if (currentShopButton != null)
        {
            // Unity's Destroy takes effect at the end of the frame, so the removal and reindexing
            // below still work on a live reference.
            Destroy(currentShopButton.gameObject);

            // An exact type match is used, so subclasses are not removed.
            if (currentShopButton.GetType() == typeof(TG_SquadInventoryButton))
                squadButtonList.Remove((TG_SquadInventoryButton)currentShopButton);
            if (currentShopButton.GetType() == typeof(TG_RelicInventoryButton))
                relicButtonList.Remove((TG_RelicInventoryButton)currentShopButton);
            if (currentShopButton.GetType() == typeof(TG_SpellInventoryButton))
                spellButtonList.Remove((TG_SpellInventoryButton)currentShopButton);
            if (currentShopButton.GetType() == typeof(TG_UtilityInventoryButton))
                utilityButtonList.Remove((TG_UtilityInventoryButton)currentShopButton);

            // All button lists are reindexed after a removal.
            RearrangeSquadButtonListIndex();
            // Reindexing keeps list position and index equal. If spell slot 1 of A, B, C is
            // removed, C moves to slot 1 and SetIndex(1) is called on it, so its click now buys
            // slot 1.
            for (int i = 0; i < spellButtonList.Count; i++)
                spellButtonList[i].SetIndex(i);
            for (int i = 0; i < relicButtonList.Count; i++)
                relicButtonList[i].SetIndex(i);
            for (int i = 0; i < utilityButtonList.Count; i++)
                utilityButtonList[i].SetIndex(i);

            // Clearing the reference keeps a later call from destroying or removing the same
            // button again.
            currentShopButton = null;
        }
    }

    public void BuySquad(int index, TG_SO_SquadData squadData)
    {
        // Souls are compared against the cost as a float; on a buy, the cost is cast to int before
        // it is subtracted.
        int currentSoul = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Souls;
        float buyCost = squadData.ShopCost; //The cost of buying a squad is from its card shop cost
        // index must be valid in squadButtonList at call time; the click handlers pass the
        // button's current itemButtonIndex.
        TG_SquadInventoryButton boughtButton = squadButtonList[index];

        if (currentSoul >= buyCost)
        {
            MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayBuySfx();
            // The global generator state is saved, reseeded with currentRandomSeed, sampled once
            // and restored, so other users of UnityEngine.Random keep their sequence. Every draw
            // under the same seed yields the same value in 0 to 999.
            Random.State savedState = Random.state;
            Random.InitState(currentRandomSeed);
            int randomLevel = UnityEngine.Random.Range(0, 1000);
            Random.state = savedState;
            // Temp: back from info
            infoPanel.HideAllInfoPanel();

            //If Inventory has space
            if (MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.GetDeckCardAmount() < MyTools_GenericSingleton<TG_WorldMap>.Instance.gameParameters.STARTING_MAX_INVENTORY_DECK)
            {
                // GetDeckCardAmount is compared against STARTING_MAX_INVENTORY_DECK for squads,
                // spells and utilities alike, so all three share one limit.
                MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.AddSquad(squadData, randomLevel);
                MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.AddSouls(-((int)buyCost));
                MyTools_GenericSingleton<TG_WorldMap>.Instance.worldMapUI.ModifySoulsText(MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Souls);
                _boughtSquadCardIdList.Add(squadData.CardID);
                DisableSquadButton(index);
            }
            //Else if no space
            else
            {
                // On the full-deck path the button is destroyed and removed from the list.
                currentTransactionSoulsValue = (int)buyCost;
                currentShopButton = squadButtonList[index];
                // FinishTransaction pays the cost and removes the button, so index must not be
                // used on squadButtonList after this call; the squad is then added and the world
                // map starts the discard.
                FinishTransaction();
                MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.AddSquad(squadData, randomLevel);
                MyTools_GenericSingleton<TG_WorldMap>.Instance.StartSquadDiscard();
                _boughtSquadCardIdList.Add(squadData.CardID);
            }
            // This reads the position from the button fetched before a possible removal.
            m_CardDraftingVfx.PlayDraftCardVfx(boughtButton.transform.position, Vector3.one, Vector3.zero, 1f);
        }
        else
        {
            // When souls are short nothing else happens, and the button stays purchasable.
            Debug.Log("NOT ENOUGH MONEY");
        }
    }

    public void BuySpells(int index, TG_SO_SpellData spellData)
    {
        int currentSoul = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Souls;
        float buyCost = spellData.ShopCost; //The cost of buying a spell is from its card shop cost
        TG_SpellInventoryButton boughtButton = spellButtonList[index];

        if (currentSoul >= buyCost)
        {
            MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayBuySfx();
            Random.State savedState = Random.state;
            Random.InitState(currentRandomSeed);
            int randomLevel = UnityEngine.Random.Range(0, 1000);
            Random.state = savedState;

            // Temp: back from info
            infoPanel.HideAllInfoPanel();

            //If Inventory has space
            if (MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.GetDeckCardAmount() < MyTools_GenericSingleton<TG_WorldMap>.Instance.gameParameters.STARTING_MAX_INVENTORY_DECK)
            {
                // Spells are added with a fixed 1 rather than the drawn level.
                MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.AddSpell(spellData, 1);
                MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.AddSouls(-((int)buyCost));
                MyTools_GenericSingleton<TG_WorldMap>.Instance.worldMapUI.ModifySoulsText(MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Souls);
                _boughtSpellCardIdList.Add(spellData.CardID);
                DisableSpellButton(index);
            }
            //Else if no space
            else
            {
                Debug.Log("Spell inventory full, starts replacing");
                currentTransactionSoulsValue = (int)buyCost;
                currentShopButton = spellButtonList[index];
                // As with squads, the button is charged and removed before the spell is added, and
                // the discard starts last.
                FinishTransaction();
                MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.AddSpell(spellData, 1);
                _boughtSpellCardIdList.Add(spellData.CardID);
                MyTools_GenericSingleton<TG_WorldMap>.Instance.StartSpellDiscard();
            }
            // This reads the position from the button fetched before a possible removal.
            m_CardDraftingVfx.PlayDraftCardVfx(boughtButton.transform.position, Vector3.one, Vector3.zero, 1f);
        }
        else
        {
            Debug.Log("NOT ENOUGH MONEY");
        }
    }

    public void BuyUtility(int index, TG_SO_UtilityCardData utilityData)
    {
        int currentSoul = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Souls;
        float buyCost = utilityData.ShopCost; //The cost of buying a utility is from its card shop cost
        TG_UtilityInventoryButton boughtButton = utilityButtonList[index];

        if (currentSoul >= buyCost)
        {
            MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayBuySfx();
            Random.State savedState = Random.state;
            Random.InitState(currentRandomSeed);
            int randomLevel = UnityEngine.Random.Range(0, 1000);
            Random.state = savedState;

            // Temp: back from info
            infoPanel.HideAllInfoPanel();

            //If Inventory has space
            if (MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.GetDeckCardAmount() < MyTools_GenericSingleton<TG_WorldMap>.Instance.gameParameters.STARTING_MAX_INVENTORY_DECK)
            {
                // Utilities are also added with a fixed 1.
                MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.AddUtility(utilityData, 1);
                MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.AddSouls(-((int)buyCost));
                MyTools_GenericSingleton<TG_WorldMap>.Instance.worldMapUI.ModifySoulsText(MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Souls);
                _boughtUtilityCardIdList.Add(utilityData.CardID); 
                DisableUtilityButton(index);
            }
            //Else if no space
            else
            {
                Debug.Log("Utility inventory full, starts replacing");
                currentTransactionSoulsValue = (int)buyCost;
                // currentShopButton is set while index still names this button; after
                // FinishTransaction the same index would address the next utility or run past the
                // end.
                currentShopButton = utilityButtonList[index];
                // The button is marked sold out before FinishTransaction removes it from the list.
                DisableUtilityButton(index);
                FinishTransaction();
                MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.AddUtility(utilityData, 1);
                _boughtUtilityCardIdList.Add(utilityData.CardID);
                MyTools_GenericSingleton<TG_WorldMap>.Instance.StartUtilityDiscard();
            }
            // boughtButton was fetched before FinishTransaction, and because Destroy is deferred
            // to the end of the frame its position can still be read.
            m_CardDraftingVfx.PlayDraftCardVfx(boughtButton.transform.position, Vector3.one, Vector3.zero, 1f);
        }
        else
        {
            Debug.Log("NOT ENOUGH MONEY");
        }
    }

    public void BuyRelic(int index, TG_SO_RelicData relicData)
    {
        int currentSoul = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Souls;
        // Relic purchases play no sound, hide no info panel and spawn no VFX.
        float buyCost = relicData.RelicShopCost; //The cost of buying relic is from his relic card shop cost

        if (currentSoul >= buyCost)
        {
            //If Inventory has space
            if (MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.RelicSaveData.Count < MyTools_GenericSingleton<TG_WorldMap>.Instance.gameParameters.STARTING_MAX_INVENTORY_RELIC)
            {
                // Ownership is checked only when there is room; an owned relic is neither charged
                // nor recorded, and the button stays available.
                bool alreadyOwnsRelic = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.CheckIfOwnRelic(relicData.RelicID);

                if (!alreadyOwnsRelic)
                {
                    MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.AddRelic(relicData);
                    // The relic is added both to the save data and to the m_RelicPersistents
                    // asset.
                    m_RelicPersistents.AddRelic(relicData);
                    MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.AddSouls(-((int)buyCost));
                    MyTools_GenericSingleton<TG_WorldMap>.Instance.worldMapUI.ModifySoulsText(MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Souls);
                    _boughtRelicCardIdList.Add(relicData.RelicID);
                    DisableRelicButton(index);
                }
                else
                {
                    Debug.Log("Relic Already Owned");
                }
                // Both the owned and not-owned outcomes end the method here.
                return;
            }
            //Else if no space
            else
            {
                Debug.Log("Relic inventory full, starts replacing");
                currentTransactionSoulsValue = (int)buyCost;
                currentShopButton = relicButtonList[index];
                // With a full relic inventory, the button is paid for and removed first; then the
                // relic is added to persistents and save data, and the world map starts the relic
                // discard.
                FinishTransaction();
                m_RelicPersistents.AddRelic(relicData);
                MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.AddRelic(relicData);
                _boughtRelicCardIdList.Add(relicData.RelicID);
                MyTools_GenericSingleton<TG_WorldMap>.Instance.StartRelicDiscard();
            }
        }
        else
        {
            Debug.Log("NOT ENOUGH MONEY");
        }
    }

    //======================================== Disable Card Functions ==========================

    public void DisableSquadButton(int index)
    {
        // Tooltips are hidden first because the exit handler, as in
        // TG_RelicInventoryButton.OnExit, forwards only while the button is interactable. Once the
        // button is disabled, moving the cursor away would no longer hide the tooltip.
        MyTools_GenericSingleton<TG_TooltipManager>.Instance.HideTooltips();

        squadButtonList[index].ItemInventoryUI.cardButton.interactable = false;
        squadButtonList[index].ItemInventoryUI.infoButton.gameObject.SetActive(false);
        squadButtonList[index].ShowSoldOutImage();
    }

    public void DisableSpellButton(int index)
    {
        MyTools_GenericSingleton<TG_TooltipManager>.Instance.HideTooltips();

        spellButtonList[index].ItemInventoryUI.cardButton.interactable = false;
        spellButtonList[index].ItemInventoryUI.infoButton.gameObject.SetActive(false);
        spellButtonList[index].ShowSoldOutImage();
    }

    public void DisableUtilityButton(int index)
    {
        MyTools_GenericSingleton<TG_TooltipManager>.Instance.HideTooltips();

        utilityButtonList[index].ItemInventoryUI.cardButton.interactable = false;
        utilityButtonList[index].ItemInventoryUI.infoButton.gameObject.SetActive(false);
        utilityButtonList[index].ShowSoldOutImage();
    }

    public void DisableRelicButton(int index)
    {
        MyTools_GenericSingleton<TG_TooltipManager>.Instance.HideTooltips();

        relicButtonList[index].ItemInventoryUI.cardButton.interactable = false;
        relicButtonList[index].ItemInventoryUI.infoButton.gameObject.SetActive(false);
        relicButtonList[index].ShowSoldOutImage();
    }

    //======================================== Spine Setup ==========================

    [Header("Spine Animations")]
    [SerializeField]
    private int m_RenderTextureDepth = 16;
    /// <summary>
    /// Renders the shopkeeper skeleton through its camera into m_RenderTexture, and is disabled
    /// when the shop hides.
    /// </summary>
    [SerializeField]
    private TG_SpineViewer m_SpineViewer;
    /// <summary>
    /// Set once the render texture exists; later shows only swap the skeleton asset and re-enable
    /// the viewer.
    /// </summary>
    private bool spineIsInitialized;
    public Spine.Unity.SkeletonDataAsset shopSkeletonDataAsset;

    public void InitShopSpine()
    {
        // The skeleton asset is reassigned on every show, including the first, before the
        // coroutine builds the texture.
        m_SpineViewer.ChangeSkeletonDataAsset(shopSkeletonDataAsset);

        if (spineIsInitialized)
        {
            m_SpineViewer.Enable();
            return;
        }

        // The first show builds the render texture one frame later in InitSpineViewer.
        StartCoroutine(InitSpineViewer());
    }

    public IEnumerator InitSpineViewer()
    {
        // Waiting for the end of the frame lets the newly shown UI lay out, so the RawImage rect
        // has its final size when it is read.
        yield return new WaitForEndOfFrame();

        if (m_RenderTexture != null)
        {
            // Any earlier texture is released before a new one replaces it.
            m_RenderTexture.Release();
        }
        // Width and height are truncated to whole pixels; for example, a 300.6 by 420.2 rect gives
        // a 300 by 420 texture. m_RenderTextureDepth sets the depth buffer bits.
        m_RenderTexture = new RenderTexture((int)shopkeeperImage.rectTransform.rect.width, (int)shopkeeperImage.rectTransform.rect.height, m_RenderTextureDepth, RenderTextureFormat.ARGB32);
        // Point filtering keeps pixels unsmoothed when the RawImage scales the texture.
        m_RenderTexture.filterMode = FilterMode.Point;
        m_RenderTexture.Create();
        shopkeeperImage.texture = m_RenderTexture;
        // The same texture is both the Spine camera's target and the RawImage's content, which is
        // how the shopkeeper appears in the UI.
        m_SpineViewer.Camera.targetTexture = m_RenderTexture;

        spineIsInitialized = true;
    }

    //======================================== Spine Setup ==========================
    [Header("Persistents")]
    [SerializeField]
    private TG_SO_RelicPersistents m_RelicPersistents;

    [Header("Portrait")]
    [SerializeField]
    private RawImage shopkeeperImage;

    [Header("Vfx")]
    [SerializeField]
    private TG_CardDraftingVfx m_CardDraftingVfx;

    /// <summary>
    /// Created in InitSpineViewer and kept until a later call releases it.
    /// </summary>
    private RenderTexture m_RenderTexture;
}

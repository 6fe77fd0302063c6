/*
 * Runs the reward panel shown on the world map. Callers reset the panel, add reward buttons one at
 * a time, and show it with a callback that runs once the rewards are settled. Buttons are pooled:
 * each Add method takes the next slot index, and GetRewardButton reuses or creates the button at
 * that slot and wires its click to OnClickRewardButton. CheckRemainingOptions either auto-runs a
 * forced reward or closes the panel once every spawned button has been picked. SkipReward runs the
 * callback, converts the soul values of unpicked buttons into souls on the world map, and hides
 * everything.
 */
using System;
using System.Collections.Generic;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TG_WorldMapRewardUI : MonoBehaviour
{
    [Header("Navigation Buttons")]
    public TG_SO_GameParameters gameParameters;

    [Header("Icon")]
    public Sprite draftIcon;

    public Sprite levelUpIcon;
    public Sprite soulsIcon;

    [Header("UI")]
    public Button skipButton;

    public GameObject rewardButtonPrefab;

    public List<TG_RewardButton> rewardButtonList;

    public Transform rewardButtonContainer;

    /// <summary>
    /// Next free slot in rewardButtonList, which is also the number of buttons added since the last
    /// reset.
    /// </summary>
    [SerializeField, ReadOnly] int m_CurrentSpawnedButtonIndex;
    /// <summary>
    /// Counts buttons clicked since the last reset. CheckRemainingOptions compares it with the
    /// spawned count to decide when the panel can close.
    /// </summary>
    [SerializeField, ReadOnly] int m_PickedRewards;
    public int CurrentSpawnedButtonIndex
    {
        get => m_CurrentSpawnedButtonIndex;
        set => m_CurrentSpawnedButtonIndex = value;
    }

    [Header("Vfx")]
    [SerializeField] private GameObject m_RewardSoulsVfx;

    private void Start()
    {
        // Only the click sound is attached here; the skip behaviour is attached in Init.
        skipButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
    }

    public void Init()
    {
        // Each call adds another SkipReward listener, so calling Init twice would run SkipReward
        // twice per click.
        skipButton.onClick.AddListener(SkipReward);
    }

    public void RunFirstButtonInList()
    {
        RunButtonInListByIndex(0);
    }

    public void RunButtonInListByIndex(int buttonIndex)
    {
        // Invokes the button's own onClick, so a programmatic pick runs the same listeners as a
        // player click.
        rewardButtonList[buttonIndex].rewardButton.onClick.Invoke();
    }

    Action _actionAfterTakingReward;

    public void ShowRewardUI(Action actionAfterTakingReward)
    {
        gameObject.SetActive(true);
        // Stores the callback until SkipReward, which invokes it once and then clears it.
        _actionAfterTakingReward = actionAfterTakingReward;
    }

    public void ResetRewardUI()
    {
        CurrentSpawnedButtonIndex = 0;
        m_PickedRewards = 0;

        // Buttons are hidden, not destroyed, so later Add calls can reuse them through
        // GetRewardButton.
        foreach (TG_RewardButton button in rewardButtonList)
        {
            button.gameObject.SetActive(false);
        }
    }

    #region AddReward

    public void AddCardReward(TG_SO_CardData cardData, bool forced, Action buttonAction)
    {
        string cardName = "";

        // Uses an exact type comparison, so a subclass of these card types matches no branch and
        // the name stays empty.
        if (cardData.GetType() == typeof(TG_SO_SquadData))
        {
            cardName = TG_Localizer.GetSquadName(cardData.CardID);
        }

        if (cardData.GetType() == typeof(TG_SO_SpellData))
        {
            cardName = TG_Localizer.GetSpellName(cardData.CardID);
        }

        if (cardData.GetType() == typeof(TG_SO_UtilityCardData))
        {
            cardName = TG_Localizer.GetUtilityName(cardData.CardID);
        }



        TG_RewardButton rewardButton = GetRewardButton(CurrentSpawnedButtonIndex);

        var text = $"{cardName}";

        // Passes ShopCost unscaled, whereas the other Add methods multiply it by
        // DRAFTING_SKIP_SOULREWARD_MULTIPLIER.
        var itemCost = cardData.ShopCost;

        rewardButtonList[CurrentSpawnedButtonIndex]
            .AssignDataToButton(text, cardData.CardIcon, itemCost, buttonAction);
        rewardButtonList[CurrentSpawnedButtonIndex].SetForced(forced);
        CurrentSpawnedButtonIndex++;
    }

    public void AddCardDrafting(int soulReward, Action buttonAction)
    {
        String text = TG_Localizer.GetTranslation("GeneralUI/draftacard");
        TG_RewardButton rewardButton = GetRewardButton(CurrentSpawnedButtonIndex);

        // No SetForced call follows, so this button keeps the non-forced state set by
        // GetRewardButton.
        rewardButtonList[CurrentSpawnedButtonIndex].AssignDataToButton(text, draftIcon, soulReward, buttonAction);
        CurrentSpawnedButtonIndex++;
    }

    public void AddSquadReward(TG_SO_SquadData squadData, bool forced, Action buttonAction)
    {
        string text = TG_Localizer.GetSquadName(squadData.CardID);

        TG_RewardButton rewardButton = GetRewardButton(CurrentSpawnedButtonIndex);

        // The cast truncates toward zero. For example, a cost of 75 with a multiplier of 0.5 gives
        // 37.5, which becomes 37.
        var soulReward = (int)(squadData.ShopCost * gameParameters.DRAFTING_SKIP_SOULREWARD_MULTIPLIER);
        rewardButtonList[CurrentSpawnedButtonIndex]
            .AssignDataToButton(text, squadData.CardIcon, soulReward, buttonAction);
        rewardButtonList[CurrentSpawnedButtonIndex].SetForced(forced);
        CurrentSpawnedButtonIndex++;
    }

    public void AddSquadDrafting(List<TG_SO_CardData> cardDataList, bool forced, Action buttonAction)
    {
        String text = "Draft 1 Squad";
        TG_RewardButton rewardButton = GetRewardButton(CurrentSpawnedButtonIndex);
        int cardMedianPrice = 0;


        // Each card's scaled cost is truncated before summing, and the sum is then integer-divided
        // by the count. This is a truncated mean. For example, costs of 100 and 150 with a
        // multiplier of 0.5 give 50 + 75 = 125, and 125 / 2 = 62.
        for (int i = 0; i < cardDataList.Count; i++)
        {
            cardMedianPrice += (int)(cardDataList[i].ShopCost * gameParameters.DRAFTING_SKIP_SOULREWARD_MULTIPLIER);
        }

        // An empty cardDataList makes this an integer division by zero, which throws.
        cardMedianPrice /= cardDataList.Count;


        rewardButtonList[CurrentSpawnedButtonIndex]
            .AssignDataToButton(text, draftIcon, cardMedianPrice, buttonAction);
        rewardButtonList[CurrentSpawnedButtonIndex].SetForced(forced);
        CurrentSpawnedButtonIndex++;
    }

    public void AddSpellReward(TG_SO_SpellData spellData, bool forced, Action buttonAction)
    {
        string text = TG_Localizer.GetSpellName(spellData.CardID);
        TG_RewardButton rewardButton = GetRewardButton(CurrentSpawnedButtonIndex);

        var soulReward = (int)(spellData.ShopCost * gameParameters.DRAFTING_SKIP_SOULREWARD_MULTIPLIER);

        rewardButtonList[CurrentSpawnedButtonIndex]
            .AssignDataToButton(text, spellData.CardIcon, soulReward, buttonAction);

        rewardButtonList[CurrentSpawnedButtonIndex].SetForced(forced);
        CurrentSpawnedButtonIndex++;
    }

    public void AddSpellDrafting(List<TG_SO_CardData> cardDataList, bool forced, Action buttonAction)
    {
        String text = "Draft 1 Spell";
        TG_RewardButton rewardButton = GetRewardButton(CurrentSpawnedButtonIndex);
        int cardMedianPrice = 0;


        for (int i = 0; i < cardDataList.Count; i++)
        {
            cardMedianPrice += (int)(cardDataList[i].ShopCost * gameParameters.DRAFTING_SKIP_SOULREWARD_MULTIPLIER);
        }

        // Same truncated mean as AddSquadDrafting, and likewise requires a non-empty list.
        cardMedianPrice /= cardDataList.Count;


        rewardButtonList[CurrentSpawnedButtonIndex]
            .AssignDataToButton(text, draftIcon, cardMedianPrice, buttonAction);

        rewardButtonList[CurrentSpawnedButtonIndex].SetForced(forced);
        CurrentSpawnedButtonIndex++;
    }

    public void AddUtilityReward(TG_SO_UtilityCardData utilityData, bool forced, Action buttonAction)
    {
        string text = TG_Localizer.GetUtilityName(utilityData.CardID);
        TG_RewardButton rewardButton = GetRewardButton(CurrentSpawnedButtonIndex);

        var soulReward = (int)(utilityData.ShopCost * gameParameters.DRAFTING_SKIP_SOULREWARD_MULTIPLIER);
        rewardButtonList[CurrentSpawnedButtonIndex]
            .AssignDataToButton(text, utilityData.CardIcon, soulReward, buttonAction);
        rewardButtonList[CurrentSpawnedButtonIndex].SetForced(forced);
        CurrentSpawnedButtonIndex++;
    }

    public void AddUtilityDrafting(List<TG_SO_CardData> cardDataList, bool forced, Action buttonAction)
    {
        String text = "Draft 1 Utility";
        TG_RewardButton rewardButton = GetRewardButton(CurrentSpawnedButtonIndex);
        int cardMedianPrice = 0;


        for (int i = 0; i < cardDataList.Count; i++)
        {
            cardMedianPrice += (int)(cardDataList[i].ShopCost * gameParameters.DRAFTING_SKIP_SOULREWARD_MULTIPLIER);
        }

        // Same truncated mean as AddSquadDrafting, and likewise requires a non-empty list.
        cardMedianPrice /= cardDataList.Count;


        rewardButtonList[CurrentSpawnedButtonIndex]
            .AssignDataToButton(text, draftIcon, cardMedianPrice, buttonAction);
        rewardButtonList[CurrentSpawnedButtonIndex].SetForced(forced);
        CurrentSpawnedButtonIndex++;
    }


    public void AddRelicReward(TG_SO_RelicData relicData, bool forced, Action buttonAction)
    {
        string text = TG_Localizer.GetRelicName(relicData.RelicID);
        TG_RewardButton rewardButton = GetRewardButton(CurrentSpawnedButtonIndex);

        // Relics use RelicShopCost with the same multiplier and truncation as the card rewards.
        var soulReward = (int)(relicData.RelicShopCost * gameParameters.DRAFTING_SKIP_SOULREWARD_MULTIPLIER);
        rewardButtonList[CurrentSpawnedButtonIndex]
            .AssignDataToButton(text, relicData.RelicIcon, soulReward, buttonAction);
        rewardButtonList[CurrentSpawnedButtonIndex].SetForced(forced);
        CurrentSpawnedButtonIndex++;
    }

    public void AddSoulsReward(int soulsAmount, bool forced, Action buttonAction)
    {
        // Appends a log call to the caller's delegate, so the caller's action runs first and the
        // log runs after it.
        buttonAction += () => { Debug.Log("AddSoulsReward : " + soulsAmount); };
        var text = "+" + soulsAmount + " " + TG_Localizer.GetTranslation("Glossary/soul");

        var rewardButton = GetRewardButton(CurrentSpawnedButtonIndex);

        // Souls use the amount itself as the button value and pass the souls VFX object, which the
        // other Add methods do not.
        rewardButton.AssignDataToButton(text, soulsIcon, soulsAmount, buttonAction, m_RewardSoulsVfx);
        rewardButton.SetForced(forced);
        CurrentSpawnedButtonIndex++;
    }


    public void AddChosenSquadLevelup(Action buttonAction)
    {
        String text = "Level Up 1 Squad(Pick)";
        TG_RewardButton rewardButton = GetRewardButton(CurrentSpawnedButtonIndex);


        // Level-up rewards pass a value of 0 and never call SetForced, so they stay non-forced.
        rewardButtonList[CurrentSpawnedButtonIndex].AssignDataToButton(text, levelUpIcon, 0, buttonAction);
        CurrentSpawnedButtonIndex++;
    }

    public void AddRandomSquadLevelup(Action buttonAction)
    {
        String text = "Level Up 1 Squad(Random)";

        TG_RewardButton rewardButton = GetRewardButton(CurrentSpawnedButtonIndex);
        rewardButtonList[CurrentSpawnedButtonIndex].AssignDataToButton(text, levelUpIcon, 0, buttonAction);
        CurrentSpawnedButtonIndex++;
    }

    public void AddChosenCardLevelup(Action buttonAction)
    {
        String text = "Level Up 1 Card";
        TG_RewardButton rewardButton = GetRewardButton(CurrentSpawnedButtonIndex);


        rewardButtonList[CurrentSpawnedButtonIndex].AssignDataToButton(text, levelUpIcon, 0, buttonAction);
        CurrentSpawnedButtonIndex++;
    }


    public TG_RewardButton GetRewardButton(int buttonIndex)
    {
        // Slots are filled in order from CurrentSpawnedButtonIndex, so an index at or past the end
        // creates exactly one button and appends it at that index. An index more than one past the
        // end would leave rewardButtonList[buttonIndex] out of range.
        if (buttonIndex >= rewardButtonList.Count)
        {
            TG_RewardButton rewardButton =
                Instantiate(rewardButtonPrefab, rewardButtonContainer).GetComponent<TG_RewardButton>();

            rewardButton.Init();
            rewardButtonList.Add(rewardButton);
        }
        else
        {
            rewardButtonList[buttonIndex].gameObject.SetActive(true);
        }

        // Clears any soul value and forced flag left from the button's previous use before the Add
        // method assigns new ones.
        rewardButtonList[buttonIndex].potentialSoulRewards = 0;
        rewardButtonList[buttonIndex].SetForced(false);
        // The lambda captures this slot's index, so a click on this button hides it and counts one
        // pick.
        rewardButtonList[buttonIndex]._buttonClickAction = () => OnClickRewardButton(buttonIndex);

        return rewardButtonList[buttonIndex];
    }

    public void OnClickRewardButton(int buttonIndex)
    {
        // A picked button is hidden, so SkipReward skips it when summing unpicked soul values.
        rewardButtonList[buttonIndex].gameObject.SetActive(false);
        m_PickedRewards++;
    }

    public void CheckRemainingOptions()
    {
        // Only the first active forced button is run, and the method returns after it. Whether the
        // panel then closes depends on CheckRemainingOptions being called again.
        for (var i = 0; i < rewardButtonList.Count; i++)
        {
            var button = rewardButtonList[i];

            if (!button.gameObject.activeSelf) continue;
            if (!button.forcedDraft) continue;
            RunButtonInListByIndex(i);
            return;
        }

        // For example, with 3 buttons spawned and all 3 clicked, the counts match and the panel
        // closes.
        if (m_PickedRewards == CurrentSpawnedButtonIndex)
        {
            SkipReward();
        }
    }

    void SkipReward()
    {
        // The callback is cleared right after it runs, so a second SkipReward call does not repeat
        // it.
        _actionAfterTakingReward?.Invoke();
        _actionAfterTakingReward = null;
        int soulsGained = 0;
        foreach (var rewardButton in rewardButtonList)
        {
            // Only unpicked, still-active buttons add their potentialSoulRewards. Clearing
            // _buttonClickAction detaches them from this round.
            if (!rewardButton.gameObject.activeSelf) continue;
            soulsGained += rewardButton.potentialSoulRewards;
            rewardButton.gameObject.SetActive(false);
            rewardButton._buttonClickAction = null;
        }

        if (soulsGained > 0)
        {
            // Souls are granted only when the sum is positive, after the callback has already run.
            MyTools_GenericSingleton<TG_WorldMap>.Instance.AddSoulsFlat(soulsGained, false);
        }

        gameObject.SetActive(false);
    }


    #endregion
}

/*
 * Shows a base card with up to two upgrade choices, plays a timed selection animation for the
 * picked side and records the upgrade in the save data. ShowUpgradePanel must run first because it
 * records the detail panels' resting positions, which HideUpgradePanel restores.
 * ShowUpgradeChoices stores the target ID and an optional callback, fills the top inventory button
 * with the base card and hands off to the squad, spell or utility method. Each of those wires a
 * DOTween sequence to both buttons on each side. When the sequence ends it calls ChooseUpgrade,
 * which writes save data, runs the stored callback and then calls HideUpgradePanel to undo every
 * change the sequence made.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class TG_UpgradePanel : MonoBehaviour
{
    //SQUAD
    public TG_SquadInventoryButton squadInventoryButton;

    //SPELL
    public TG_SpellInventoryButton spellInventoryButton;

    //UTILITY 
    public TG_UtilityInventoryButton utilityInventoryButton;

    //Left Unit/Spell/Utility
    public TG_ItemDetailInfoUI leftDetailInfoUI;

    //Right Unit/Spell/Utility
    public TG_ItemDetailInfoUI rightDetailInfoUI;

    [Header("Unit Model Viewer Manager")]
    public TG_UnitModelViewerManager unitModelViewerManager;

    [Header("Squad Model Viewer Manager")]
    public TG_SquadModelViewerManager squadModelViewerManager;

    [SerializeField] private Button backButton;

    [SerializeField] private GameObject particleSystemGO;
    [SerializeField] private ParticleSystem particleSystemComp;
    [SerializeField] private GameObject leftArrow;
    [SerializeField] private GameObject rightArrow;

    /// <summary>
    /// Set by ShowUpgradePanel and restored by HideUpgradePanel. If the panel is hidden before it
    /// was ever shown, these are still Vector3.zero, so both detail panels would be moved to the
    /// world origin.
    /// </summary>
    private Vector3 leftUpgradeDefaultPosition;
    private Vector3 rightUpgradeDefaultPosition;

    /// <summary>
    /// Written by ShowUpgradeChoices and only read by ChooseUpgrade, which runs seconds later at
    /// the end of a sequence. A second ShowUpgradeChoices call in between changes which entry gets
    /// upgraded.
    /// </summary>
    private string currentUniqueID;
    /// <summary>
    /// May be null. It runs at most once per ChooseUpgrade, after the save data changes and before
    /// the panel hides.
    /// </summary>
    private Action _afterUpgradeAction;

    /// <summary>
    /// Positions are read on every show, so if the panels were still moved when this runs, the
    /// moved positions become the new resting ones. Particles are switched off so a leftover effect
    /// from an earlier selection is not visible when the panel opens.
    /// </summary>
    public void ShowUpgradePanel()
    {
        particleSystemGO.SetActive(false);

        leftUpgradeDefaultPosition = leftDetailInfoUI.transform.position;            
        rightUpgradeDefaultPosition = rightDetailInfoUI.transform.position;

        gameObject.SetActive(true);   
    }

    /// <summary>
    /// Undoes what a selection sequence changed: world positions, interactability, the hidden
    /// detail object of the chosen side and the arrows it turned off. It also releases the squad
    /// model viewers through their manager.
    /// </summary>
    public void HideUpgradePanel()
    {
        gameObject.SetActive(false);

        squadModelViewerManager.HideAllSquadModelViewer();

        //Set back to starting postion and interactable
        leftDetailInfoUI.transform.position = leftUpgradeDefaultPosition;
        rightDetailInfoUI.transform.position = rightUpgradeDefaultPosition;

        leftDetailInfoUI.SetInteractable(true);
        rightDetailInfoUI.SetInteractable(true);

        leftDetailInfoUI.gameObject.SetActive(true);
        rightDetailInfoUI.gameObject.SetActive(true);

        leftArrow.SetActive(true);
        rightArrow.SetActive(true);

        leftDetailInfoUI.DeactivateUnitPreviewButtonModel();
        rightDetailInfoUI.DeactivateUnitPreviewButtonModel();
    }

    /// <summary>
    /// Dispatch uses exact GetType equality, so a subclass of a data type matches no branch. In
    /// that case nothing is shown, although the ID and callback are still stored. A null baseData
    /// throws before any branch. Both choices are cast to baseData's type: a null choice passes the
    /// cast, but a choice of another card type throws InvalidCastException.
    /// </summary>
    public void ShowUpgradeChoices(string uniqueID, TG_SO_CardData baseData, TG_SO_CardData upgradeChoiceLeft, TG_SO_CardData upgradeChoiceRight, Action afterUpgradeAction = null)
    {
        currentUniqueID = uniqueID;
        _afterUpgradeAction = afterUpgradeAction;
        if (baseData.GetType() == typeof(TG_SO_SquadData))
        {
            spellInventoryButton.gameObject.SetActive(false);
            squadInventoryButton.gameObject.SetActive(true);
            utilityInventoryButton.gameObject.SetActive(false);

            // The squad button is the only one that also takes a free model viewer from the unit
            // model viewer manager.
            squadInventoryButton.Init((TG_SO_SquadData)baseData, null, unitModelViewerManager.GetFreeModelViewer(), true);
            squadInventoryButton.UpdateButtonWithAssignedData();

            // Only the squad path passes baseData on, where AssignStats receives it next to each
            // upgrade choice.
            ShowSquadUpgrade((TG_SO_SquadData)baseData, (TG_SO_SquadData)upgradeChoiceLeft, (TG_SO_SquadData)upgradeChoiceRight);
        }
        else if (baseData.GetType() == typeof(TG_SO_SpellData))
        {
            squadInventoryButton.gameObject.SetActive(false);
            spellInventoryButton.gameObject.SetActive(true);
            utilityInventoryButton.gameObject.SetActive(false);

            spellInventoryButton.Init((TG_SO_SpellData)baseData, null);
            spellInventoryButton.UpdateButtonWithAssignedData();

            ShowSpellUpgrade((TG_SO_SpellData)upgradeChoiceLeft, (TG_SO_SpellData)upgradeChoiceRight);
        }
        else if (baseData.GetType() == typeof(TG_SO_UtilityCardData))
        {
            squadInventoryButton.gameObject.SetActive(false);
            spellInventoryButton.gameObject.SetActive(false);
            utilityInventoryButton.gameObject.SetActive(true);

            utilityInventoryButton.Init((TG_SO_UtilityCardData)baseData, null);
            utilityInventoryButton.UpdateButtonWithAssignedData();

            ShowUtilityUpgrade((TG_SO_UtilityCardData)upgradeChoiceLeft, (TG_SO_UtilityCardData)upgradeChoiceRight);
        }
    }

    /// <summary>
    /// The upgrade counter rises before the type check, so it counts a card whose type matches no
    /// branch. A null card throws only after the count has already risen. The callback runs while
    /// the panel is still active, because HideUpgradePanel is only called after it.
    /// </summary>
    public void ChooseUpgrade(TG_SO_CardData newCardData)
    {        
        // Each Upgrade call receives currentUniqueID, the ID stored by the latest
        // ShowUpgradeChoices.
        MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.UpgradesDone_Count++;

        if (newCardData.GetType() == typeof(TG_SO_SquadData))
        {
            MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.UpgradeSquad(currentUniqueID, (TG_SO_SquadData)newCardData);
        }
        else if(newCardData.GetType() == typeof(TG_SO_SpellData))
        {
            MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.UpgradeSpell(currentUniqueID, (TG_SO_SpellData)newCardData);
        }
        else if(newCardData.GetType() == typeof(TG_SO_UtilityCardData))
        {
            MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.UpgradeUtility(currentUniqueID, (TG_SO_UtilityCardData)newCardData);
        }

        if (_afterUpgradeAction != null)
            _afterUpgradeAction();

        // Tooltips are hidden before the panel so that none stays open over the restored layout.
        MyTools_GenericSingleton<TG_TooltipManager>.Instance.HideTooltips();
        HideUpgradePanel();
        MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayUpdgradeSfx();
    }

    //SQUAD

    public void ShowSquadUpgrade(TG_SO_SquadData baseData, TG_SO_SquadData upgradeChoiceLeft, TG_SO_SquadData upgradeChoiceRight)
    {
        // Turns off the spell and utility detail objects and all preview images left over from an
        // earlier choice of another kind, so only squad details can show.
        HideSpellDetailInfo();
        HideUtilityDetailInfo();
        HideAllImages();

        // Timeline, in seconds from the click. At 0 the right panel leaves and the left one
        // centres. At 1 the particles appear and the left panel hides. At 2 the top button shows
        // the left upgrade and both arrows hide. At 5 ChooseUpgrade runs, followed at once by
        // turning the particles off.
        Action showLeftUnit = () =>
        {
            Sequence sequence = DOTween.Sequence();

            //Move right detail out screen
            //Move left detail to center
            sequence.AppendCallback(() =>
            {
                rightDetailInfoUI.MoveOutsideScreen();
                leftDetailInfoUI.MoveToCenter();
            });

            //wait
            sequence.AppendInterval(1f);

            //Deactivate at leftInfo and Enable Particle
            sequence.AppendCallback(() =>
            {
                particleSystemGO.SetActive(true);
                leftDetailInfoUI.gameObject.SetActive(false);
            });

            sequence.AppendInterval(1f);

            sequence.AppendCallback(() =>
            {
                // The top button is re-initialised with the upgrade, so during the wait it shows
                // the card the base will become, with a new free model viewer.
                squadInventoryButton.Init(upgradeChoiceLeft, null, unitModelViewerManager.GetFreeModelViewer(),true);
                squadInventoryButton.UpdateButtonWithAssignedData();

                leftArrow.SetActive(false);
                rightArrow.SetActive(false);
            });

            sequence.AppendInterval(3f);

            sequence.AppendCallback(() =>
            {
                // ChooseUpgrade hides the whole panel, so the next callback switches off particles
                // on an object that is already inactive.
                ChooseUpgrade(upgradeChoiceLeft);
            });

            sequence.AppendCallback(() =>
            {
                particleSystemGO.SetActive(false);
            });

            sequence.Play();
        };

        // This mirrors showLeftUnit with the sides swapped: the left panel leaves, the right one
        // centres and the right choice is applied at 5 seconds.
        Action showRightUnit = () =>
        {
            Sequence sequence = DOTween.Sequence();

            //Move left detail out screen
            //Move right detail to center
            sequence.AppendCallback(() =>
            {
                leftDetailInfoUI.MoveOutsideScreen();
                rightDetailInfoUI.MoveToCenter();
            });

            //wait
            sequence.AppendInterval(1f);

            //Deactivate at rightInfo and Enable Particle
            sequence.AppendCallback(() =>
            {
                particleSystemGO.SetActive(true);
                rightDetailInfoUI.gameObject.SetActive(false);
            });

            sequence.AppendInterval(1f);

            sequence.AppendCallback(() =>
            {
                squadInventoryButton.Init(upgradeChoiceRight, null, unitModelViewerManager.GetFreeModelViewer(),true);
                squadInventoryButton.UpdateButtonWithAssignedData();

                leftArrow.SetActive(false);
                rightArrow.SetActive(false);
            });

            sequence.AppendInterval(3f);

            sequence.AppendCallback(() =>
            {
                ChooseUpgrade(upgradeChoiceRight);
            });

            sequence.AppendCallback(() =>
            {
                particleSystemGO.SetActive(false);
            });

            sequence.Play();
        };

        /// If the upgrade is null then remove the detail ui
        if (upgradeChoiceLeft != null)
        {
            leftDetailInfoUI.SquadCardDetailUI.gameObject.SetActive(true);
            leftDetailInfoUI.SquadCardDetailUI.AssignStats(upgradeChoiceLeft, baseData);
            leftDetailInfoUI.SquadCardDetailUI.AssignSquadDetailModel(squadModelViewerManager.GetFreeSquadModelViewer(),upgradeChoiceLeft);
            // The same showLeftUnit action goes to both the preview and the full-detail button, so
            // either one starts the left selection. The command button receives null, leaving it
            // with no action.
            leftDetailInfoUI.AssignSquadToPreview(upgradeChoiceLeft, unitModelViewerManager.GetFreeModelViewer(), true, showLeftUnit);
            leftDetailInfoUI.AssignActionToCommandButton(null);
            leftDetailInfoUI.AssignActionToFullDetailButton(showLeftUnit);
        }
        else
        {
            // Only the squad detail object turns off. The side's panel and arrow stay active, so
            // the side shows no card to pick.
            leftDetailInfoUI.SquadCardDetailUI.gameObject.SetActive(false);
        }

        /// If the upgrade is null then remove the detail ui
        if (upgradeChoiceRight != null)
        {
            rightDetailInfoUI.SquadCardDetailUI.gameObject.SetActive(true);
            rightDetailInfoUI.SquadCardDetailUI.AssignStats(upgradeChoiceRight, baseData);
            rightDetailInfoUI.SquadCardDetailUI.AssignSquadDetailModel(squadModelViewerManager.GetFreeSquadModelViewer(), upgradeChoiceRight);
            rightDetailInfoUI.AssignSquadToPreview(upgradeChoiceRight, unitModelViewerManager.GetFreeModelViewer(), true, showRightUnit);
            rightDetailInfoUI.AssignActionToCommandButton(null);
            rightDetailInfoUI.AssignActionToFullDetailButton(showRightUnit);
        }
        else
        {
            rightDetailInfoUI.SquadCardDetailUI.gameObject.SetActive(false);
        }        
    }

    /// <summary>
    /// Turns off squad details on both sides. Spell and utility upgrades call this so squad stats
    /// from an earlier choice do not show.
    /// </summary>
    public void HideSquadDetailInfo()
    {
        leftDetailInfoUI.SquadCardDetailUI.gameObject.SetActive(false);
        rightDetailInfoUI.SquadCardDetailUI.gameObject.SetActive(false);
    }

    //SPELL

    public void ShowSpellUpgrade(TG_SO_SpellData upgradeChoiceLeft, TG_SO_SpellData upgradeChoiceRight)
    {
        // Clears the squad and utility details and all preview images, so only the spell details
        // can show.
        HideSquadDetailInfo();
        HideUtilityDetailInfo();
        HideAllImages();

        // Spell timeline, in seconds from the click. At 0 the panels move. At 2 the particles
        // appear and the left panel hides. At 3 the button shows the upgrade and the arrows hide.
        // At 4 the particles stop. At 6 ChooseUpgrade runs. The whole sequence lasts 6 seconds,
        // one more than the squad sequence.
        Action showLeftUnit = () =>
        {
            Sequence sequence = DOTween.Sequence();

            //Move right detail out screen
            //Move left detail to center
            sequence.AppendCallback(() =>
            {
                rightDetailInfoUI.MoveOutsideScreen();
                leftDetailInfoUI.MoveToCenter();
            });

            //wait
            sequence.AppendInterval(2f);

            //Deactivate at leftInfo and Enable Particle
            sequence.AppendCallback(() =>
            {
                particleSystemGO.SetActive(true);
                leftDetailInfoUI.gameObject.SetActive(false);
            });

            sequence.AppendInterval(1f);

            sequence.AppendCallback(() =>
            {
                // Spell and utility buttons take no model viewer, so Init receives only the card
                // and null for the misc data.
                spellInventoryButton.Init(upgradeChoiceLeft, null);
                spellInventoryButton.UpdateButtonWithAssignedData();

                leftArrow.SetActive(false);
                rightArrow.SetActive(false);
            });

            sequence.AppendInterval(1f);

            sequence.AppendCallback(() =>
            {

                particleSystemGO.SetActive(false);
            });

            sequence.AppendInterval(2f);

            sequence.AppendCallback(() =>
            {
                ChooseUpgrade(upgradeChoiceLeft);
            });

            sequence.Play();
        };

        // This mirrors showLeftUnit for the right choice, with the same 6-second timing.
        Action showRightUnit = () =>
        {
            Sequence sequence = DOTween.Sequence();

            //Move left detail out screen
            //Move right detail to center
            sequence.AppendCallback(() =>
            {
                leftDetailInfoUI.MoveOutsideScreen();
                rightDetailInfoUI.MoveToCenter();
            });

            //wait
            sequence.AppendInterval(2f);

            //Deactivate at rightInfo and Enable Particle
            sequence.AppendCallback(() =>
            {
                particleSystemGO.SetActive(true);
                rightDetailInfoUI.gameObject.SetActive(false);
            });

            sequence.AppendInterval(1f);

            sequence.AppendCallback(() =>
            {
                spellInventoryButton.Init(upgradeChoiceRight, null);
                spellInventoryButton.UpdateButtonWithAssignedData();

                leftArrow.SetActive(false);
                rightArrow.SetActive(false);
            });

            sequence.AppendInterval(1f);

            sequence.AppendCallback(() =>
            {

                particleSystemGO.SetActive(false);
            });

            sequence.AppendInterval(2f);

            sequence.AppendCallback(() =>
            {
                ChooseUpgrade(upgradeChoiceRight);
            });

            sequence.Play();
        };

        /// If the upgrade is null then remove the detail ui
        if (upgradeChoiceLeft != null)
        {
            leftDetailInfoUI.SpellCardDetailUI.gameObject.SetActive(true);
            leftDetailInfoUI.SpellCardDetailUI.AssignStats(upgradeChoiceLeft);
            // Unlike the squad path, AssignStats receives no base card here, so only the upgrade's
            // own stats are shown.
            leftDetailInfoUI.AssignSpellToPreview(upgradeChoiceLeft, showLeftUnit);
            leftDetailInfoUI.AssignActionToCommandButton(null);
            leftDetailInfoUI.AssignActionToFullDetailButton(showLeftUnit);
        }
        else
        {
            // A null choice hides only the spell detail object. That side's panel and arrow stay
            // as they were.
            leftDetailInfoUI.SpellCardDetailUI.gameObject.SetActive(false);
        }

        /// If the upgrade is null then remove the detail ui
        if (upgradeChoiceRight != null)
        {
            rightDetailInfoUI.SpellCardDetailUI.gameObject.SetActive(true);
            rightDetailInfoUI.SpellCardDetailUI.AssignStats(upgradeChoiceRight);
            rightDetailInfoUI.AssignSpellToPreview(upgradeChoiceRight, showRightUnit);
            rightDetailInfoUI.AssignActionToCommandButton(null);
            rightDetailInfoUI.AssignActionToFullDetailButton(showRightUnit);
        }
        else
        {
            rightDetailInfoUI.SpellCardDetailUI.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Turns off spell details on both sides. Squad and utility upgrades call this before filling
    /// their own.
    /// </summary>
    public void HideSpellDetailInfo()
    {
        leftDetailInfoUI.SpellCardDetailUI.gameObject.SetActive(false);
        rightDetailInfoUI.SpellCardDetailUI.gameObject.SetActive(false);
    }

    //UTILITY

    public void ShowUtilityUpgrade(TG_SO_UtilityCardData upgradeChoiceLeft, TG_SO_UtilityCardData upgradeChoiceRight)
    {
        // Clears the squad and spell details and the preview images before the utility ones are
        // filled.
        HideSquadDetailInfo();
        HideSpellDetailInfo();
        HideAllImages();

        // Same timing as the spell sequence: move at 0, particles and hide at 2, button update at
        // 3, particles off at 4, ChooseUpgrade at 6.
        Action showLeftUnit = () =>
        {
            Sequence sequence = DOTween.Sequence();

            //Move right detail out screen
            //Move left detail to center
            sequence.AppendCallback(() =>
            {
                rightDetailInfoUI.MoveOutsideScreen();
                leftDetailInfoUI.MoveToCenter();
            });

            //wait
            sequence.AppendInterval(2f);

            //Deactivate at leftInfo and Enable Particle
            sequence.AppendCallback(() =>
            {
                particleSystemGO.SetActive(true);
                leftDetailInfoUI.gameObject.SetActive(false);
            });

            sequence.AppendInterval(1f);

            sequence.AppendCallback(() =>
            {
                // Utility Init only stores the data. The next line is what refreshes the visuals.
                utilityInventoryButton.Init(upgradeChoiceLeft, null);
                utilityInventoryButton.UpdateButtonWithAssignedData();

                leftArrow.SetActive(false);
                rightArrow.SetActive(false);
            });

            sequence.AppendInterval(1f);

            sequence.AppendCallback(() =>
            {

                particleSystemGO.SetActive(false);
            });

            sequence.AppendInterval(2f);

            sequence.AppendCallback(() =>
            {
                ChooseUpgrade(upgradeChoiceLeft);
            });


            sequence.Play();
        };

        // This mirrors showLeftUnit for the right choice, ending with
        // ChooseUpgrade(upgradeChoiceRight) at 6 seconds.
        Action showRightUnit = () =>
        {
            Sequence sequence = DOTween.Sequence();

            //Move left detail out screen
            //Move right detail to center
            sequence.AppendCallback(() =>
            {
                leftDetailInfoUI.MoveOutsideScreen();
                rightDetailInfoUI.MoveToCenter();
            });

            //wait
            sequence.AppendInterval(2f);

            //Deactivate at rightInfo and Enable Particle
            sequence.AppendCallback(() =>
            {
                particleSystemGO.SetActive(true);
                rightDetailInfoUI.gameObject.SetActive(false);
            });

            sequence.AppendInterval(1f);

            sequence.AppendCallback(() =>
            {
                utilityInventoryButton.Init(upgradeChoiceRight, null);
                utilityInventoryButton.UpdateButtonWithAssignedData();

                leftArrow.SetActive(false);
                rightArrow.SetActive(false);
            });

            sequence.AppendInterval(1f);

            sequence.AppendCallback(() =>
            {

                particleSystemGO.SetActive(false);
            });

            sequence.AppendInterval(2f);

            sequence.AppendCallback(() =>
            {
                ChooseUpgrade(upgradeChoiceRight);
            });

            sequence.Play();
        };

        /// If the upgrade is null then remove the detail ui
        if (upgradeChoiceLeft != null)
        {
            leftDetailInfoUI.UtilityCardDetailUI.gameObject.SetActive(true);
            leftDetailInfoUI.UtilityCardDetailUI.AssignStats(upgradeChoiceLeft);
            // The left action goes to both the preview and the full-detail button, so either one
            // starts the same sequence.
            leftDetailInfoUI.AssignUtilityToPreview(upgradeChoiceLeft, showLeftUnit);
            leftDetailInfoUI.AssignActionToCommandButton(null);
            leftDetailInfoUI.AssignActionToFullDetailButton(showLeftUnit);
        }
        else
        {
            // A null choice leaves only the utility detail object hidden on that side.
            leftDetailInfoUI.UtilityCardDetailUI.gameObject.SetActive(false);
        }

        /// If the upgrade is null then remove the detail ui
        if (upgradeChoiceRight != null)
        {
            rightDetailInfoUI.UtilityCardDetailUI.gameObject.SetActive(true);
            rightDetailInfoUI.UtilityCardDetailUI.AssignStats(upgradeChoiceRight);
            rightDetailInfoUI.AssignUtilityToPreview(upgradeChoiceRight, showRightUnit);
            rightDetailInfoUI.AssignActionToCommandButton(null);
            rightDetailInfoUI.AssignActionToFullDetailButton(showRightUnit);
        }
        else
        {
            rightDetailInfoUI.UtilityCardDetailUI.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Turns off utility details on both sides. Squad and spell upgrades call this first.
    /// </summary>
    public void HideUtilityDetailInfo()
    {
        leftDetailInfoUI.UtilityCardDetailUI.gameObject.SetActive(false);
        rightDetailInfoUI.UtilityCardDetailUI.gameObject.SetActive(false);
    }

    /// <summary>
    /// Turns off both raw and normal image objects on both sides. Each Show*Upgrade calls this
    /// before any preview is assigned.
    /// </summary>
    public void HideAllImages()
    {
        leftDetailInfoUI.RawImageObject.gameObject.SetActive(false);
        leftDetailInfoUI.NormalImageObject.gameObject.SetActive(false);
        rightDetailInfoUI.RawImageObject.gameObject.SetActive(false);
        rightDetailInfoUI.NormalImageObject.gameObject.SetActive(false);

    }
}

/*
 * Displays a spell card from localized spell data and handles dragging it onto a target. Past a
 * minimum drag distance with no other UI under the pointer, the panel hides and the pick and
 * targeting delegates fire. The first such frame also slows time, switches the audio snapshot and
 * lowers camera saturation. On release, the card either starts the play coroutine at the target
 * from TG_SpellManager or returns to the hand and calls the unpick delegate. The owner has to set
 * the three delegates before any drag, since they are invoked without null checks.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TG_SpellCardUI : TG_BattleCardUI
{
    public Action PickSpellDelegate { get => m_PickSpellDelegate; set => m_PickSpellDelegate = value; }
    public Action UnpickSpellDelegate { get => m_UnpickSpellDelegate; set => m_UnpickSpellDelegate = value; }
    public Action<Vector3> SpellTargetingDelegate { get => m_SpellTargetingDelegate; set => m_SpellTargetingDelegate = value; }

    private Action m_PickSpellDelegate;
    private Action m_UnpickSpellDelegate;
    private Action<Vector3> m_SpellTargetingDelegate;

    public override void DisplayDataOnCard(TG_BattleCard battleCard)
    {
        // The data is kept so UpdateCardName and UpdateCardDesc can re-localize the card later.
        this.m_CardData = battleCard.CardData;

        var spellData = (TG_SO_SpellData)m_CardData;
        var cardName = TG_Localizer.GetSpellName(spellData.CardID);
        // Only a null result falls back to the asset's CardName. An empty localized string is
        // shown as empty.
        CardComponents.NameText.text = cardName != null ? cardName : spellData.CardName;

        var cardDesc = TG_Localizer.GetSpellDescription(spellData.CardID);
        CardComponents.DescText.text = cardDesc;
        var cardEffect = "";

        if (spellData.DiscardBehavior != null)
        {
            cardEffect = "<b>" + TG_Localizer.GetCardEffectTooltipName(spellData.DiscardBehavior.LocalizationID) + "</b>";
        }

        // The ". " is added only when both parts are non-empty. Description A with effect B gives
        // "A. <b>B</b>", and a missing description gives just "<b>B</b>".
        if ( !string.IsNullOrEmpty(cardEffect) && !string.IsNullOrEmpty(cardDesc))
        {
            CardComponents.DescText.text += ". ";
        }

        CardComponents.DescText.text += cardEffect;

        ((Image)CardComponents.CardIcon).sprite = spellData.CardIcon;

        // This puts back the default sorting order, which OnDrag raises to the selected order.
        this.CardCavas.sortingOrder = DefaultSortingOrder;

        this.LayoutElement.ignoreLayout = false;

        this.gameObject.SetActive(true);

        CardComponents.MainPanel.SetActive(true);

        // Levels above 1 get the levelled-up frame, and levels 1 and below get the plain frame.
        if (spellData.CardLevel > 1)
        {
            CardComponents.CardFrame.sprite = CardSprites.LeveledUpFrame;
        }
        else
        {
            CardComponents.CardFrame.sprite = CardSprites.NotLeveledUpFrame;
        }

    }

    public override void UpdateCardName()
    {
        // The check uses Unity's object truth test, so nothing happens until DisplayDataOnCard has
        // stored data.
        if (m_CardData)
        {
            var spellData = (TG_SO_SpellData)m_CardData;
            var cardName = TG_Localizer.GetSpellName(spellData.CardID);
            CardComponents.NameText.text = cardName != null ? cardName : spellData.CardName;
        }
    }

    public override void UpdateCardDesc()
    {
        if (m_CardData)
        {
            var spellData = (TG_SO_SpellData)m_CardData;
            var cardDesc = TG_Localizer.GetSpellDescription(spellData.CardID);
            CardComponents.DescText.text = cardDesc;
            var cardEffect = "";

            if (spellData.DiscardBehavior != null)
            {
                cardEffect = "<b>" + TG_Localizer.GetCardEffectTooltipName(spellData.DiscardBehavior.LocalizationID) + "</b>";
            }

            if (!string.IsNullOrEmpty(cardEffect) && !string.IsNullOrEmpty(cardDesc))
            {
                CardComponents.DescText.text += ". ";
            }

            CardComponents.DescText.text += cardEffect;
        }
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        if(Interactable == false)
        { return; }

        // The slow motion, audio snapshot and saturation that OnDrag applied are undone before the
        // drop is judged, whatever the outcome.
        if(m_InSlowMo)
        {
            Time.timeScale = 1;
            TG_AudioManager.Instance.InBattleSnapshot.TransitionTo(0.3f);
            Rensarex.FFT.IsometricCamera.TG_IsometricCamera.Instance.AdjustSaturation(0f);
            m_InSlowMo = false;
        }

        // This is the full distance of the panel from its default local position, not the Y offset
        // alone.
        var distanceToDefaultPosY = Vector3.Distance(CardComponents.MainPanel.transform.localPosition, DefCardPosition);

        var targetPos = Vector3.zero;
        // The target is queried again at release, so playing needs both enough drag distance and a
        // valid target at this moment.
        var distanceValidate = TG_SpellManager.Instance.IsOnCorrectTarget(out targetPos);

        if ( distanceToDefaultPosY >= MinPosYDistToActivate && distanceValidate)
        {
            StartCoroutine(DoPlayCard(targetPos));
        }
        else
        {
            ResetCardState();
            CardComponents.MainPanel.SetActive(true);
            // On a cancelled drop the panel that OnDrag hid is shown again and the owner is told
            // the spell was unpicked.
            UnpickSpellDelegate();
        }

        // Camera mouse control comes back on here after OnDrag turned it off.
        Rensarex.FFT.IsometricCamera.TG_IsometricCameraController.Instance.SetMouseControl(true);
    }

    public override void OnDrag(PointerEventData eventData)
    {
        if (Interactable == false)
        { return; }

        // The zoom tween is completed so its end state holds. The move tween is killed so it can't
        // pull the panel away from the pointer.
        if(m_ZoomTween!=null)
        {
            m_ZoomTween.Complete();
            m_ZoomTween = null;
        }

        if(m_MoveTween!=null)
        {
            m_MoveTween.Kill();
            m_MoveTween = null;
        }

        CardCavas.sortingOrder = SelectedSortingOrder;

        // The panel follows the pointer's screen position.
        CardComponents.MainPanel.transform.position = eventData.position;

        List<RaycastResult> list = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventData, list);

        // Walking backwards keeps RemoveAt from skipping entries. Taking out the card's own panel
        // leaves only other UI hits, and any remaining hit keeps the card in hand.
        for (int i = list.Count - 1; i >= 0; i--)
        {
            if (list[i].gameObject == CardComponents.MainPanel)
            {
                list.RemoveAt(i);
            }
        }


        var distanceToDefaultPosY = Vector3.Distance(CardComponents.MainPanel.transform.localPosition, DefCardPosition);

        if (distanceToDefaultPosY >= MinPosYDistToActivate && list.Count == 0)
        {
            PickSpellDelegate();
            // The panel stays hidden while targeting, and it is shown again on cancel or when the
            // drag comes back within range.
            CardComponents.MainPanel.SetActive(false);

            var targetPos = Vector3.zero;
            var distanceValidate = TG_SpellManager.Instance.IsOnCorrectTarget(out targetPos);

            if (distanceValidate)
            {
                SpellTargetingDelegate(targetPos);
            }

            // Slow motion starts once per drag. OnPointerUp clears the flag.
            if (m_InSlowMo == false)
            {
                // The time scale also slows every scaled timer, such as deltaTime-driven
                // cooldowns, until release sets it back to 1.
                Time.timeScale = m_GameParameters.BATTLE_SLOWMO_VALUE;
                TG_AudioManager.Instance.BattleSloMoSnapshot.TransitionTo(1.3f);
                Rensarex.FFT.IsometricCamera.TG_IsometricCamera.Instance.AdjustSaturation(-50);
                m_InSlowMo = true;
            }
        }
        else
        {
            UnpickSpellDelegate();
            CardComponents.MainPanel.SetActive(true);
        }

        Rensarex.FFT.IsometricCamera.TG_IsometricCameraController.Instance.SetMouseControl(false);
    }
}

/*
 * Manages the hand and the deck, discard and exhaust piles. It pre-spawns fixed pools of squad,
 * spell and utility card objects, lends one out per drawn card and shows the pile counts.
 * DrawCardUI picks a pooled card by exact data type, wires the play delegates into it, adds it to
 * ActiveCards and flies a draft effect from the deck; the card is shown and the hand layout
 * enabled only when that effect finishes. Discard, exhaust and destroy remove a card, remember
 * where it sat for the next draw, and fly an effect away.
 */
using Sirenix.OdinInspector;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TG_CardAreaUI : MonoBehaviour
{
    /// <summary>
    /// One pool per card type; each pool holds Init's maxCards objects, all parented to
    /// m_CardsHolder.
    /// </summary>
    private List<TG_SquadCardUI> m_SpawnedSquadCardsUIs = new List<TG_SquadCardUI>();
    private List<TG_SpellCardUI> m_SpawnedSpellCardsUIs = new List<TG_SpellCardUI>();
    private List<TG_UtilityCardUI> m_SpawnedUtilityCardsUIs = new List<TG_UtilityCardUI>();
    /// <summary>
    /// Cards currently in hand, in draw order; its Count is compared with CARD_HAND_SIZE to detect
    /// overdraw.
    /// </summary>
    private List<TG_BattleCardUI> m_ActiveCards = new List<TG_BattleCardUI>();

    #region Propertires
    /// <summary>
    /// ACCESSOR/MUTATOR Pattern is created for the active cards list.
    /// </summary>
    public List<TG_BattleCardUI> ActiveCards { get => m_ActiveCards; set => m_ActiveCards = value; }
    #endregion
    [Header("Deck Elements")]
    [SerializeField] private Transform m_DeckHolder;
    [SerializeField] private Text m_DeckCountText;
    [Header("Discard Pile Elements")]
    [SerializeField] private Transform m_DiscardPileHolder;
    [SerializeField] private Text m_DiscardCountText;
    [Header("Exhaust Pile Elements")]
    [SerializeField] private Transform m_ExhaustPileHolder;
    [SerializeField] private Text m_ExhaustCountText;
    [Header("Inhand Elements")]
    [SerializeField] private Transform m_CardsHolder;
    [AssetsOnly, SerializeField] private GameObject m_SpellCardPrefab;
    [AssetsOnly, SerializeField] private GameObject m_SquadCardPrefab;
    [AssetsOnly, SerializeField] private GameObject m_UtilityCardPrefab;
    [SerializeField] private HorizontalLayoutGroup m_InHandLayoutGroup;
    [Header("Effects")]
    [SerializeField] private TG_CardDraftingVfx m_CardDraftingVfx;

    [Header("Other")]
    [SerializeField, ReadOnly] private Vector3 m_LastUsedCardPos;
    [SerializeField] private TG_SO_GameParameters m_GameParameters;
    [SerializeField] private TG_SpellManager m_SpellManager;
    [SerializeField] private TG_UnitModelViewerManager m_UnitModelViewerManager;

    /// <summary>
    /// Creates maxCards objects of each type, so 3 × maxCards children, all inactive and reusable.
    /// The pools never grow, so at most maxCards cards of one type can be lent out at once.
    /// </summary>
    public void Init(int maxCards)
    {
        for (int i = 0; i < maxCards; i++)
        {
            GameObject cardSquadObj = Instantiate(m_SquadCardPrefab, m_CardsHolder, false);
            TG_SquadCardUI squadCard = cardSquadObj.GetComponent<TG_SquadCardUI>();
            m_SpawnedSquadCardsUIs.Add(squadCard);
            cardSquadObj.SetActive(false);

            GameObject cardSpellObj = Instantiate(m_SpellCardPrefab, m_CardsHolder, false);
            TG_SpellCardUI spellCard = cardSpellObj.GetComponent<TG_SpellCardUI>();
            m_SpawnedSpellCardsUIs.Add(spellCard);
            cardSpellObj.SetActive(false);

            GameObject cardUtillityObj = Instantiate(m_UtilityCardPrefab, m_CardsHolder, false);
            TG_UtilityCardUI utilityCard = cardUtillityObj.GetComponent<TG_UtilityCardUI>();
            m_SpawnedUtilityCardsUIs.Add(utilityCard);
            cardUtillityObj.SetActive(false);
        }
    }

    public void SetVisibility(bool value)
    {
        m_DeckHolder.gameObject.SetActive(value);
        m_DiscardPileHolder.gameObject.SetActive(value);
        m_ExhaustPileHolder.gameObject.SetActive(value);
        m_CardsHolder.gameObject.SetActive(value);
    }

    public void UpdateDeck(int cardCount)
    {
        m_DeckCountText.text = cardCount.ToString();
    }

    public void UpdateDiscardPile(int cardCount)
    {
        m_DiscardCountText.text = cardCount.ToString();
    }

    public void UpdateExhaustPile(int cardCount)
    {
        m_ExhaustCountText.text = cardCount.ToString();
    }

    /// <summary>
    /// Get a type of card from a pool according to its card data type
    /// </summary>
    /// <param name="cardData"></param>
    /// <returns></returns>
    public TG_BattleCardUI GetCardUIByDataType(TG_SO_CardData cardData)
    {
        TG_BattleCardUI returnCard = null;

        // Compares exact runtime types, so data of any other type, including a subclass of these,
        // gets null.
        if (cardData.GetType() == typeof(TG_SO_SquadData))
        {
            returnCard = GetAvailabeSquadCardUI();
        }
        else if (cardData.GetType() == typeof(TG_SO_SpellData))
        {
            returnCard = GetAvailabeSpellCardUI();
        }
        else if (cardData.GetType() == typeof(TG_SO_UtilityCardData))
        {
            returnCard = GetAvailableUtilityCardUI();
        }
        
        return returnCard;
    }

    /// <summary>
    /// Retrieves the available card from the spawned card list
    /// </summary>
    private TG_SquadCardUI GetAvailabeSquadCardUI()
    {
        // Takes the first reusable entry in spawn order and needs one to exist. Squad cards also
        // receive a free model viewer before they are marked as taken.
        TG_SquadCardUI availableCardUI = null;

        for (int i = 0; i < m_SpawnedSquadCardsUIs.Count; i++)
        {
            if (m_SpawnedSquadCardsUIs[i].CanBeReused)
            {
                availableCardUI = m_SpawnedSquadCardsUIs[i];
                break;
            }
        }
        //first get avaiable viewer
        availableCardUI.InitUnitViewer(m_UnitModelViewerManager.GetFreeModelViewer());


        availableCardUI.CanBeReused = false;

        return availableCardUI;
    }

    private TG_SpellCardUI GetAvailabeSpellCardUI()
    {
        // Same first-free search as the squad pool, without a model viewer.
        TG_SpellCardUI availableCardUI = null;

        for (int i = 0; i < m_SpawnedSpellCardsUIs.Count; i++)
        {
            if (m_SpawnedSpellCardsUIs[i].CanBeReused)
            {
                availableCardUI = m_SpawnedSpellCardsUIs[i];
                break;
            }
        }

        availableCardUI.CanBeReused = false;

        return availableCardUI;
    }

    private TG_UtilityCardUI GetAvailableUtilityCardUI()
    {
        TG_UtilityCardUI availableCardUI = null;

        for (int i = 0; i < m_SpawnedUtilityCardsUIs.Count; i++)
        {
            if (m_SpawnedUtilityCardsUIs[i].CanBeReused)
            {
                availableCardUI = m_SpawnedUtilityCardsUIs[i];
                break;
            }
        }

        availableCardUI.CanBeReused = false;

        return availableCardUI;
    }

    /// <summary>
    /// Set the data of a card in a specified index
    /// </summary>
    /// <param name="battleCard"></param>
    /// <param name="slotIndex"></param>
    public void DrawCardUI(TG_BattleCard battleCard, int slotIndex, float drawAnimSpeedMultiplier, System.Action<Vector3> activateCardDelegate, System.Action activateCardEffectsDelegate, System.Action discardCardDelegate, System.Action drawCardDelegate, System.Action payUsageCostDelegate)
    {
        TG_BattleCardUI cardUI = GetCardUIByDataType(battleCard.CardData);
        
        // The sibling index places the card at its hand slot within the layout group.
        cardUI.transform.SetSiblingIndex(slotIndex);
        cardUI.gameObject.name = slotIndex.ToString() + battleCard.CardData.CardName;

        // These are what DoPlayCard calls when the card is played.
        cardUI.m_GetUsageCount = battleCard.GetUsageCount;

        cardUI.ActivateCardDelegate = activateCardDelegate;
        cardUI.ActivateCardEffectsDelegate = activateCardEffectsDelegate;
        cardUI.DiscardCardDelegate = discardCardDelegate;
        cardUI.DrawCardDelegate = drawCardDelegate;
        cardUI.PayUsageCostDelegate = payUsageCostDelegate;

        // Spell cards also get delegates for picking, clearing and aiming the spell; the closure
        // captures this draw's spell data.
        if (battleCard.CardData.GetType() == typeof(TG_SO_SpellData))
        {
            TG_SpellCardUI spellCardUI = (TG_SpellCardUI)cardUI;
            TG_SO_SpellData spellData = (TG_SO_SpellData)battleCard.CardData;
            spellCardUI.PickSpellDelegate = () => m_SpellManager.PickSpell(spellData);
            spellCardUI.UnpickSpellDelegate = () => m_SpellManager.PickSpell(null);
            spellCardUI.SpellTargetingDelegate = m_SpellManager.UpdateMagicCirclePos;
        }

        ActiveCards.Add(cardUI);
        // Registered before the animation, so the card already counts as in hand while its effect
        // is still flying.
        battleCard.CardUI = cardUI;

        // Example: with CARD_HAND_SIZE 5, the sixth active card lands just right of the hand, and
        // a card that keeps the count at five or fewer lands where the last card left.
        Vector3 animStartPos = ActiveCards.Count > m_GameParameters.CARD_HAND_SIZE ? GetOverdrawCardPos() : m_LastUsedCardPos;

        System.Action onComplete = () =>
        {
            // A card that left the hand before it landed (a mulligan's discard) is not shown; it
            // was never enabled, so it is given back to its pool here.
            if (ActiveCards.Contains(cardUI)) cardUI.DisplayDataOnCard(battleCard);
            else cardUI.CanBeReused = true;
            AdjustLayoutGroup(true);
        };

        // The effect flies from the deck to the landing point, scaling from zero to full size;
        // drawAnimSpeedMultiplier is passed on unchanged.
        m_CardDraftingVfx.PlayDraftCardVfx(m_DeckHolder.position, animStartPos, Vector3.zero, Vector3.one, drawAnimSpeedMultiplier, onComplete);
    }

    public void DiscardCardUI(TG_BattleCardUI cardUI, bool alwaysZeroIndex = false, bool withoutActivation = false)
    {
        // alwaysZeroIndex records the hand holder's first child as the next landing point instead
        // of this card's position, and leaves the layout group as it is.
        if (alwaysZeroIndex)
        {
            m_LastUsedCardPos = m_CardsHolder.GetChild(0).position;
        }
        else
        {
            m_LastUsedCardPos = cardUI.transform.position;
            // The layout group stays enabled only while the hand is over its limit; otherwise it
            // is disabled, so the remaining cards keep their places until a draw's completion
            // enables it again.
            if (ActiveCards.Count > m_GameParameters.CARD_HAND_SIZE) AdjustLayoutGroup(true);
            else AdjustLayoutGroup(false);
        }

        // Hides the card at once and moves it to the end of the holder; deactivation also returns
        // it to its pool through OnDisable.
        if (withoutActivation)
        {
            cardUI.gameObject.SetActive(false);
            cardUI.transform.SetSiblingIndex(99);
        }

        ActiveCards.Remove(cardUI);

        // Starts from the position recorded when the card was last played, not from its current
        // transform.
        PlayDiscardAnim(cardUI.GetCardVisualPosition());
    }

    private void PlayDiscardAnim(Vector3 cardPos)
    {
        // The effect shrinks from full size to zero on its way to the discard pile.
        m_CardDraftingVfx.PlayDraftCardVfx(cardPos, m_DiscardPileHolder.position, Vector3.one, Vector3.zero, 0.3f, 0.7f);
    }

    /// <summary>
    /// Same steps as DiscardCardUI, ending at the exhaust pile.
    /// </summary>
    public void ExhaustCardUI(TG_BattleCardUI cardUI, bool alwaysZeroIndex = false, bool withoutActivation = false)
    {
        if (alwaysZeroIndex)
        {
            m_LastUsedCardPos = m_CardsHolder.GetChild(0).position;
        }
        else
        {
            m_LastUsedCardPos = cardUI.transform.position;
            if (ActiveCards.Count > m_GameParameters.CARD_HAND_SIZE) AdjustLayoutGroup(true);
            else AdjustLayoutGroup(false);
        }

        if (withoutActivation)
        {
            cardUI.gameObject.SetActive(false);
            cardUI.transform.SetSiblingIndex(99);
        }

        ActiveCards.Remove(cardUI);

        PlayExhaustAnim(cardUI.GetCardVisualPosition());
    }

    private void PlayExhaustAnim(Vector3 cardPos)
    {
        m_CardDraftingVfx.PlayDraftCardVfx(cardPos, m_ExhaustPileHolder.position, Vector3.one, Vector3.zero, 0.3f, 0.7f);
    }

    /// <summary>
    /// Same steps again, but the effect flies off upward instead of to a pile.
    /// </summary>
    public void DestroyCardUI(TG_BattleCardUI cardUI, bool alwaysZeroIndex = false, bool withoutActivation = false)
    {
        if (alwaysZeroIndex)
        {
            m_LastUsedCardPos = m_CardsHolder.GetChild(0).position;
        }
        else
        {
            m_LastUsedCardPos = cardUI.transform.position;
            if (ActiveCards.Count > m_GameParameters.CARD_HAND_SIZE) AdjustLayoutGroup(true);
            else AdjustLayoutGroup(false);
        }

        if (withoutActivation)
        {
            cardUI.gameObject.SetActive(false);
            cardUI.transform.SetSiblingIndex(99);
        }

        ActiveCards.Remove(cardUI);

        PlayDestroyAnim(cardUI.GetCardVisualPosition());
    }

    private void PlayDestroyAnim(Vector3 cardPos)
    {
        // Keeps x and z and sets y to 1200, so the effect rises straight up from the card.
        Vector3 animEnd = new Vector3(cardPos.x, 1200f, cardPos.z);

        m_CardDraftingVfx.PlayDraftCardVfx(cardPos, animEnd, Vector3.one, Vector3.zero, 0.3f, 0.7f);
    }

    /// <summary>
    /// Plays one pooled effect per card in the discard pile, all moving from the discard pile to
    /// the deck together; with a count of 0 the sequence is empty.
    /// </summary>
    public void PlayRestockAnim(int discardPileCount)
    {
        Sequence mainSeq = DOTween.Sequence();
        mainSeq.stringId = "restock cards";

        for(int i = 0; i < discardPileCount; i++)
        {
            GameObject discardEffect = m_CardDraftingVfx.VfxPooler.GetPooledObject();
            discardEffect.SetActive(true);
            discardEffect.transform.position = m_DiscardPileHolder.position;
            discardEffect.transform.localScale = Vector3.zero;

            Sequence seq = DOTween.Sequence();
            // Each effect travels for 0.6 s. It grows to full size over the first 0.4 s and is set
            // to shrink back to zero over 0.2 s after a 0.4 s delay, so it ends with the move.
            seq.Append(discardEffect.transform.DOMove(m_DeckHolder.position, 0.6f));
            seq.Join(discardEffect.transform.DOScale(Vector3.one, 0.4f));
            seq.Join(discardEffect.transform.DOScale(Vector3.zero, 0.2f).SetDelay(0.4f));
            seq.OnComplete(()=> 
            {
                // Hides the effect once its move and scale tweens finish.
                discardEffect.gameObject.SetActive(false);
            });
            seq.SetAutoKill();

            // Join runs the effects in parallel. SetDelay here applies to the main sequence, so
            // the whole group starts after 0.1 s.
            mainSeq.Join(seq).SetDelay(0.1f);
        }
        mainSeq.SetAutoKill();

        mainSeq.Play();
    }

    /// <summary>
    /// Controls whether the hand re-packs: when the HorizontalLayoutGroup is enabled it repositions
    /// the cards, and when disabled they keep their last positions.
    /// </summary>
    public void AdjustLayoutGroup(bool value)
    {
        m_InHandLayoutGroup.enabled = value;
    }

    private Vector3 GetOverdrawCardPos()
    {
        // Uses the holder child at index ActiveCards.Count - 2; with six active cards that is
        // child 4, and the result sits one card width to its right.
        RectTransform rt = (RectTransform)m_CardsHolder.GetChild(ActiveCards.Count - 2);
        float width = rt.rect.width;

        Vector3 pos = rt.position;
        pos.x += width;

        return pos;
    }
}

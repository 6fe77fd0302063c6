/*
 * Runs the player's card battle. At Awake it builds a draw pile from the chosen deck, at Start it
 * shuffles that pile, and whenever the pile empties it refills it from the discard pile. It then
 * moves cards between the draw pile, the hand, the discard and exhaust piles and the persistent
 * destroyed list. DrawCard is the hub: it places a card in a hand slot and gives the card UI
 * callbacks for using, completing, discarding, replacing and paying for the card, so the UI
 * decides when each runs. Per-type "next card" stat buckets filled by the SaveNextCard methods are
 * attached to each newly drawn card and cleared when a card completes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;

public class TG_PlayerBaseManager : MyTools_GenericSingleton<TG_PlayerBaseManager>
{
    [Header("Base Ref"), SerializeField] private TG_SO_BuildingRuntimeSets m_BuildingRuntimeSets;
    /// <summary>
    /// Found lazily in FixedUpdate from the building runtime set. The squad effect built in
    /// DrawCard uses it as the owner and spawn point, so it must be set before a squad card is
    /// used.
    /// </summary>
    private TG_Building m_PlayerBase;
    
    [Header("UI"), SerializeField] private TG_BaseHealthUI m_PlayerBaseUI;
    [SerializeField] private TG_CardAreaUI m_CardAreaUI;
    [SerializeField] private TG_MulliganButton m_MulliganButton;

    [Header("Squad"), SerializeField] private Transform m_UnitHolder;
    [SerializeField] private TG_SO_SquadSpawner m_SquadSpawner;
    
    [Header("Spell"), SerializeField] private TG_SpellManager m_SpellManager;

    [Header("Others"), SerializeField] private TG_SO_Persistents m_Persistents;
    [SerializeField] private TG_SO_BattleResources m_PlayerResources;
    [SerializeField] private TG_SO_GameParameters m_GameParameter;
    /// <summary>
    /// When set, GetEmptySlotIndex always answers slot 0, so drawn cards go into slot 0. The flag
    /// is also passed to each card UI removal call.
    /// </summary>
    [SerializeField] private bool m_AlwaysZeroIndex;
    [SerializeField] private TG_SO_PerkPersistent m_PerkPersistent;
    [SerializeField] private TG_SO_GlobalStatsMod m_GlobalStatsMod;

    [Header("Cards Data"), ShowInInspector, ReadOnly, ListDrawerSettings(ListElementLabelName = "m_CardData")]
    private List<TG_BattleCard> m_DrawPile = new List<TG_BattleCard>();
    public List<TG_BattleCard> DrawPile { get => m_DrawPile; private set => m_DrawPile = value; }
    
    [ShowInInspector, ReadOnly, ListDrawerSettings(ListElementLabelName = "m_CardData")]
    private List<TG_BattleCard> m_DiscardPile = new List<TG_BattleCard>();
    public List<TG_BattleCard> DiscardPile { get => m_DiscardPile; private set => m_DiscardPile = value; }
    
    [ShowInInspector, ListDrawerSettings(ListElementLabelName = "m_CardData")]
    private List<TG_BattleCard> m_InHand = new List<TG_BattleCard>();
    public List<TG_BattleCard> InHand { get => m_InHand; private set => m_InHand = value; }
    
    [ShowInInspector, ReadOnly, ListDrawerSettings(ListElementLabelName = "m_CardData")]
    private List<TG_BattleCard> m_ExhaustedPile = new List<TG_BattleCard>();
    public List<TG_BattleCard> ExhaustedPile { get => m_ExhaustedPile; private set => m_ExhaustedPile = value; }

    /// <summary>
    /// Held so that a new mulligan can stop one that is still running.
    /// </summary>
    private Coroutine m_MulliganCoroutine;

    [Header("Next Card Stats"), SerializeField]
    private List<TG_NextCard_StatsMod> m_NextCardStatsModList = new List<TG_NextCard_StatsMod>();
    public List<TG_NextCard_StatsMod> NextCardStatsModList { get => m_NextCardStatsModList; set => m_NextCardStatsModList = value; }

    [Header("Debug"), SerializeField] private TG_SO_BattleSceneDebugger m_BattleSceneDebuger;

    public override void Awake()
    {
        // Relic debug mode wipes the shared global stat modifiers before any battle card below is
        // built with them.
        if (m_BattleSceneDebuger.m_Relic_DebugMode)
        {
            m_GlobalStatsMod.ResetData();
        }
        
        base.Awake();
        
        singletonDestroyOnLoad = true;

        DrawPile = new List<TG_BattleCard>();

        List<TG_SO_CardData> playerDeckList = new List<TG_SO_CardData>();
        // The deck comes from the debugger's deck asset in debug mode, otherwise from the
        // persisted battle deck. Each card data entry becomes its own battle card, so duplicate
        // entries give separate cards.
        if (m_BattleSceneDebuger.m_PlayerDeck_DebugMode)
        {
            playerDeckList = m_BattleSceneDebuger.m_PlayerDeck_Value.CardDataList;
        }
        else
        {
            playerDeckList = m_Persistents.battlePersistents.playerDeckList;
        }
        
        for (int i = 0; i < playerDeckList.Count; i++)
        {
            TG_BattleCard battleCard = new TG_BattleCard(playerDeckList[i], m_GlobalStatsMod);
            DrawPile.Add(battleCard);
        }
        
        // The card area is sized with CARD_HAND_SIZE_MAX, the same limit DrawCard checks before
        // placing a card.
        m_CardAreaUI.Init(m_GameParameter.CARD_HAND_SIZE_MAX);
        m_MulliganButton.AssignAction(Mulligan);

        NextCardStatsModList = new List<TG_NextCard_StatsMod>();
        NextCardStatsModList.Add(new TG_NextCard_StatsMod(TG_CardType.SPELL));
        NextCardStatsModList.Add(new TG_NextCard_StatsMod(TG_CardType.SQUAD));
        NextCardStatsModList.Add(new TG_NextCard_StatsMod(TG_CardType.UTILITY));
        NextCardStatsModList.Add(new TG_NextCard_StatsMod(TG_CardType.ALL));
    }

    private void Start()
    {
        // Start runs after the Awake calls of objects loaded with the scene, so the pile built in
        // Awake is shuffled once before the first Update.
        ShuffleDeck();
    }
    
    private void Update()
    {
        // Checked every frame, so an emptied draw pile is refilled from the discard pile at once.
        // If the discard pile is empty too, the restock runs again each frame with a count of
        // zero.
        if (DrawPile.Count == 0)
        {
            ReStockDeck();
        }
    }
    
    private void FixedUpdate()
    {
        // Update Player Base UI
        if (m_PlayerBase)
        {
            m_PlayerBaseUI.UpdateHealth(m_PlayerBase.GetCurrentHealth(), m_PlayerBase.GetMaxHealth());
        }
        else
        {
            // Reached when m_PlayerBase is unset or, by Unity's object bool check, destroyed. The
            // first PLAYER_BASE building in the runtime set becomes the base, and its UI is
            // initialised with current and max health.
            if (m_BuildingRuntimeSets.GetBuildingsByType(TG_BuildingType.PLAYER_BASE).Count > 0)
            {
                m_PlayerBase = m_BuildingRuntimeSets.GetBuildingsByType(TG_BuildingType.PLAYER_BASE)[0];
                m_PlayerBaseUI.Init(null, m_PlayerBase.GetCurrentHealth(), m_PlayerBase.GetMaxHealth());
            }
        }
        
        // Update Cards UI
        m_CardAreaUI.UpdateDeck(DrawPile.Count);
        m_CardAreaUI.UpdateDiscardPile(DiscardPile.Count);
        m_CardAreaUI.UpdateExhaustPile(ExhaustedPile.Count);
        // Refreshes the cost colour and playability of each held card on every fixed step.
        UpdateInHandCardUI();
    }

    /// <summary>
    /// Draws CARD_HAND_SIZE cards from the top. If the draw pile runs short, GetTopCardFromDrawPile
    /// returns null and that draw is skipped.
    /// </summary>
    public void DrawsInitialCards()
    {
        for (int i = 0; i < m_GameParameter.CARD_HAND_SIZE; i++)
        {
            TG_BattleCard battleCard = GetTopCardFromDrawPile();
            if (battleCard != null)
            {
                DrawCard(battleCard, 1f);
            }
        }
    }

    public void ShuffleDeck()
    {
        // Every shuffle, restocks included, is counted when the analytics singleton exists.
        if (MyTools_GenericSingleton<TG_DeltaDNAManager>.Instance)
        {
            MyTools_GenericSingleton<TG_DeltaDNAManager>.Instance.battleAnalytics.deckShuffle_Count += 1;
        }
        
        // Fisher–Yates shuffle: walking n down from the end, each position swaps with a random
        // index at or below it. For three cards, n=2 swaps index 2 with k in 0..2, then n=1 swaps
        // index 1 with k in 0..1. An empty or one-card pile is left as it is.
        System.Random rng = new System.Random();

        int n = DrawPile.Count;
        while (n > 1)
        {
            n--;
            int k = rng.Next(n + 1);
            var value = DrawPile[k];
            DrawPile[k] = DrawPile[n];
            DrawPile[n] = value;
        }
    }

    #region Cards Management Methods
    public void DrawCard(TG_BattleCard battleCard, float drawAnimSpeedMultiplier = 1f)
    {
        // Count includes null slots, so the MAX check limits slots, not cards. A card offered to a
        // full hand stays untouched in the draw pile.
        int inHandCount = InHand.Count;

        if (inHandCount < m_GameParameter.CARD_HAND_SIZE_MAX)
        {
            //Remove this card from the deck so it won't be drawn again
            DrawPile.Remove(battleCard);

            // A null slot is reused first, otherwise the card is appended. For example, InHand [A,
            // null, C] puts the card at index 1, while [A, B, C] under MAX puts it at index 3.
            // drawIndex tells the UI which slot to animate into.
            int slotIndex = GetEmptySlotIndex();
            int drawIndex;
            if (slotIndex != -1)
            {
                InHand[slotIndex] = battleCard;
                drawIndex = slotIndex;
            }
            else
            {
                drawIndex = inHandCount;
                InHand.Add(battleCard);
            }

            Action<Vector3> useActionEffect = null;
            
            // Creates an action to be triggered when this card is activated
            if (battleCard.CardData.GetType() == typeof(TG_SO_SquadData))
            {
                // The type and played counters are bumped here, once per draw, not when the card's
                // effect runs.
                if (MyTools_GenericSingleton<TG_DeltaDNAManager>.Instance)
                {
                    MyTools_GenericSingleton<TG_DeltaDNAManager>.Instance.battleAnalytics.cardTypeSquad_Count += 1;
                    MyTools_GenericSingleton<TG_DeltaDNAManager>.Instance.battleAnalytics.cardsPlayed_Count += 1;
                }
                
                // The card's squad stat lists are copied into new lists when the card is used. The
                // spawner therefore gets the modifiers as they stand at that moment, and later
                // changes to the card's own lists do not reach it.
                useActionEffect = (Vector3 a) =>
                {
                    TG_SO_SquadData squadData = (TG_SO_SquadData)battleCard.CardData;
                    
                    List<TG_Stat> increaseStatsModList = new List<TG_Stat>(battleCard.Squad_IncreaseStatsMods);
                    List<TG_Stat> multiplyStatsModList = new List<TG_Stat>(battleCard.Squad_MultiplyStatsMods);
                    
                    m_SquadSpawner.SpawnSquad(squadData, m_PlayerBase, m_UnitHolder, m_PlayerBase.MyTransform.position, increaseStatsModList, multiplyStatsModList);
                };
            }
            else if (battleCard.CardData.GetType() == typeof(TG_SO_SpellData))
            {
                if (MyTools_GenericSingleton<TG_DeltaDNAManager>.Instance)
                {
                    MyTools_GenericSingleton<TG_DeltaDNAManager>.Instance.battleAnalytics.cardTypeSpell_Count += 1;
                    MyTools_GenericSingleton<TG_DeltaDNAManager>.Instance.battleAnalytics.cardsPlayed_Count += 1;
                }
                
                // ActivateSpell receives the Vector3 passed when the card is used.
                useActionEffect = m_SpellManager.ActivateSpell;
            }
            else if (battleCard.CardData.GetType() == typeof(TG_SO_UtilityCardData))
            {
                if (MyTools_GenericSingleton<TG_DeltaDNAManager>.Instance)
                {
                    MyTools_GenericSingleton<TG_DeltaDNAManager>.Instance.battleAnalytics.cardTypeUtility_Count += 1;
                    MyTools_GenericSingleton<TG_DeltaDNAManager>.Instance.battleAnalytics.cardsPlayed_Count += 1;
                }
                
                useActionEffect = (Vector3 test) =>
                {
                    Debug.Log("UTILITY CARD");
                };
            }
            // Add to action's invocation here, --= Any additional action can be added here =--
            useActionEffect += (Vector3 a) =>
            {
                // Appended to whichever effect was chosen above, so a card with perk data adds its
                // perk on use, after the type effect. For a card of none of the three types this
                // is the only handler.
                if (battleCard.CardData.PerkData)
                {
                    m_PerkPersistent.AddPerk(battleCard.CardData.PerkData);
                }
            };
            
            // Creates an action to be triggered when this card is completed
            Action onCompleteAction = () =>
            {
                // Resets the played card's own modifiers first. The branches below then clear the
                // pending next-card buckets, so a bonus applies to only one use.
                battleCard.ResetInHandStatsMod();
                battleCard.ResetSquadStatsMod();
                battleCard.ResetTempStatsMod();
                
                // Reset next stats mod
                if (GetNextCardStatsModListByCardType(TG_CardType.ALL).HaveContent())
                {
                    // When the ALL bucket holds anything, every held card has its temporary mods
                    // reset and every bucket is cleared, type buckets included.
                    for (int i = 0; i < m_InHand.Count; i++)
                    {
                        if (m_InHand[i] != null)
                        {
                            m_InHand[i].ResetTempStatsMod();
                        }
                    }
                    
                    for (int i = 0; i < NextCardStatsModList.Count; i++)
                    {
                        NextCardStatsModList[i].ClearContent();
                    }
                }
                else
                {
                    // Otherwise only held cards of the same data type lose their temporary mods,
                    // and only that type's bucket is cleared, so a pending spell bonus survives
                    // playing a squad.
                    for (int i = 0; i < m_InHand.Count; i++)
                    {
                        if (m_InHand[i] != null && m_InHand[i].CardData.GetType() == battleCard.CardData.GetType())
                        {
                            m_InHand[i].ResetTempStatsMod();
                        }
                    }
                
                    if (battleCard.CardData.GetType() == typeof(TG_SO_SquadData))
                    {
                        ClearNextCardStatsModListByCardType(TG_CardType.SQUAD);
                    }
                    else if (battleCard.CardData.GetType() == typeof(TG_SO_SpellData))
                    {
                        ClearNextCardStatsModListByCardType(TG_CardType.SPELL);
                    }
                    else if (battleCard.CardData.GetType() == typeof(TG_SO_UtilityCardData))
                    {
                        ClearNextCardStatsModListByCardType(TG_CardType.UTILITY);
                    }
                }

                // Card effects run last, after the pending bonuses are cleared.
                battleCard.CardData.ActivateCardEffects();
            };

            // Creates an action to be triggered when this card is discarded
            Action discardedAction = () =>
            {
                // The in-hand behaviour is told first. A DiscardBehavior, when set, replaces the
                // default DiscardCard, so this code then does not move the card out of the hand
                // itself.
                if (battleCard.CardData.InHandBehavior)
                {
                    battleCard.CardData.InHandBehavior.OnDiscard();
                }
                
                if (battleCard.CardData.DiscardBehavior != null)
                {
                    battleCard.CardData.DiscardBehavior.Activate(battleCard);
                }
                else
                {
                    DiscardCard(battleCard);
                }
            };

            // Creates an action to be triggered to replace the used card with a new card
            Action replaceCardAction = () =>
            {
                // Draws a replacement only when GetEmptySlotIndex finds a slot. In an overdrawn
                // hand, where removals leave no null gap, the used card is not replaced.
                if (GetEmptySlotIndex() != -1)
                {
                    TG_BattleCard battleCardReplacement = GetTopCardFromDrawPile();
                    
                    if (battleCardReplacement != null)
                    {
                        DrawCard(battleCardReplacement);
                    }
                }
            };

            // Creates an action to handle the mana consumption
            Action fulfillCostAction = () =>
            {
                // The cost is read when this runs, so modifiers at that moment count: a usage cost
                // of 3 calls AddMana(-3).
                m_PlayerResources.AddMana(-battleCard.GetUsageCost());
            };
            
            //Display the card in the UI
            m_CardAreaUI.DrawCardUI(battleCard, drawIndex, drawAnimSpeedMultiplier, 
                                    useActionEffect, onCompleteAction, discardedAction, replaceCardAction, fulfillCostAction);
            
            // On Draw Trigger
            if (battleCard.CardData.InHandBehavior)
            {
                // OnDraw fires after the UI callbacks are wired and before the other held cards
                // hear of the draw.
                battleCard.CardData.InHandBehavior.OnDraw();
            }

            // On New Card Drawn Trigger
            for (int i = 0; i < InHand.Count; i++)
            {
                // Every other occupied slot is notified; the drawn card's own index is skipped.
                if (i != drawIndex && InHand[i] != null)
                {
                    if (InHand[i].CardData.InHandBehavior)
                    {
                        InHand[i].CardData.InHandBehavior.OnNewCardDrawn(battleCard);
                    }
                }
            }
            
            // Pending next-card bonuses are attached at draw time. onCompleteAction clears them
            // once a card of the matching type, or any card for ALL, is used.
            ApplyNextCardStatsMod(battleCard);
        }
    }

    public void DiscardCard(TG_BattleCard battleCard, bool withoutActivation = false)
    {
        #region Reset Stats Mod
        // withoutActivation means the card leaves the hand without being used, so its modifiers
        // are reset here, as onCompleteAction does on use.
        if (withoutActivation)
        {
            battleCard.ResetInHandStatsMod();
            battleCard.ResetSquadStatsMod();
            battleCard.ResetTempStatsMod();
        }
        #endregion
        
        #region Remove & Replace in InHand
        // Within the normal hand size the slot is nulled, so DrawCard and replaceCardAction can
        // refill it in place. When overdrawn, for example 6 entries with a hand size of 5, the
        // entry is removed and the hand shrinks.
        if (InHand.Count <= m_GameParameter.CARD_HAND_SIZE)
        {
            int index = InHand.IndexOf(battleCard);
            InHand[index] = null;
        }
        else
        {
            // This is for cards currently drawing
            // OR overdrawn card cannot be placed in null
            InHand.Remove(battleCard);
        }
        #endregion
        
        //Put this card in DiscardPile, so we can retrieve it later
        DiscardPile.Add(battleCard);

        //Display as discarded card in the UI
        m_CardAreaUI.DiscardCardUI(battleCard.CardUI, m_AlwaysZeroIndex, withoutActivation);
    }

    public void ExhaustCard(TG_BattleCard battleCard, bool withoutActivation = false)
    {
        #region Reset Stats Mod
        if (withoutActivation)
        {
            battleCard.ResetInHandStatsMod();
            battleCard.ResetSquadStatsMod();
            battleCard.ResetTempStatsMod();
        }
        #endregion
        
        #region Remove & Replace in InHand
        if (InHand.Count <= m_GameParameter.CARD_HAND_SIZE)
        {
            int index = InHand.IndexOf(battleCard);
            InHand[index] = null;
        }
        else
        {
            // This is for cards currently drawing
            // OR overdrawn card cannot be placed in null
            InHand.Remove(battleCard);
        }
        #endregion
        
        // Exhausted cards go to their own pile, which ReStockDeck never returns to the draw pile.
        ExhaustedPile.Add(battleCard);

        //Display as exhausted card in the UI
        m_CardAreaUI.ExhaustCardUI(battleCard.CardUI, m_AlwaysZeroIndex, withoutActivation);
    }

    public void DestroyCard(TG_BattleCard battleCard, bool withoutActivation = false)
    {
        #region Reset Stats Mod
        if (withoutActivation)
        {
            battleCard.ResetInHandStatsMod();
            battleCard.ResetSquadStatsMod();
            battleCard.ResetTempStatsMod();
        }
        #endregion
        
        #region Remove & Replace in InHand
        if (InHand.Count <= m_GameParameter.CARD_HAND_SIZE)
        {
            int index = InHand.IndexOf(battleCard);
            InHand[index] = null;
        }
        else
        {
            // This is for cards currently drawing
            // OR overdrawn card cannot be placed in null
            InHand.Remove(battleCard);
        }
        #endregion

        // The card goes into no pile; only its CardID goes into the persistent destroyed list, so
        // it drops out of GetAllCards.
        m_Persistents.battlePersistents.DestroyedCardList.Add(battleCard.CardData.CardID);
        
        //Display as destroyed card in the UI
        m_CardAreaUI.DestroyCardUI(battleCard.CardUI, m_AlwaysZeroIndex, withoutActivation);
    }

    public void Mulligan(int mulliganCost = 0)
    {
        // Mana is paid on every call, with a default cost of 0, even when the call restarts a
        // running deal.
        m_PlayerResources.AddMana(-mulliganCost);
        // A mulligan bought while the last one still deals stops it, so one hand is dealt.
        if (m_MulliganCoroutine != null) StopCoroutine(m_MulliganCoroutine);
        m_MulliganCoroutine = StartCoroutine(DoMulligan());
    }

    private IEnumerator DoMulligan()
    {
        // Walks from the back so that an entry removed from an overdrawn hand does not shift the
        // entries still to visit.
        for (int i = InHand.Count - 1; i >= 0; i--)
        {
            // A card played meanwhile from an overdrawn hand removes its entry too.
            if (i >= InHand.Count)
            {
                continue;
            }
            TG_BattleCard battleCard = InHand[i];
            if (battleCard == null)
            {
                continue;
            }
            // As a played card's discard does, the card first takes back what it held in hand.
            if (battleCard.CardData.InHandBehavior)
            {
                battleCard.CardData.InHandBehavior.OnDiscard();
            }
            // Discard reset all stat mod of the battle card here so it's not needed later and we can pass the input as it is
            DiscardCard(battleCard, true);

            // A 0.15 s pause per discarded card staggers the animations; empty slots are skipped
            // without a pause.
            yield return new WaitForSeconds(0.15f);
        }

        yield return new WaitForSeconds(0.15f);

        // Redraws CARD_HAND_SIZE cards at double animation speed, 0.3 s apart. The pause happens
        // even when nothing is drawn, and because the coroutine yields, Update can restock the
        // pile between draws.
        for (int i = 0; i < m_GameParameter.CARD_HAND_SIZE; i++)
        {
            TG_BattleCard battleCard = GetTopCardFromDrawPile();
            if (battleCard != null)
            {
                DrawCard(battleCard, 2f);
            }

            yield return  new WaitForSeconds(0.3f);
        }
    }

    private void ReStockDeck()
    {
        // The discard pile is appended to the draw pile before it is counted and cleared, so the
        // animation gets the number of cards moved. Exhausted cards stay out.
        DrawPile.AddRange(new List<TG_BattleCard>(DiscardPile));

        int discardPileCount = DiscardPile.Count;

        m_CardAreaUI.PlayRestockAnim(discardPileCount);
        
        DiscardPile.Clear();

        //Finish with reshuffling the deck
        ShuffleDeck();
    }

    private TG_BattleCard GetTopCardFromDrawPile()
    {
        if (DrawPile.Count > 0)
        {
            // The last element is the top. The card is only read here; DrawCard removes it from
            // the pile.
            int index = DrawPile.Count - 1;
            return DrawPile[index];
        }
        else
        {
            return null;
        }
    }
    #endregion

    #region Stats Mod
    /// <summary>
    /// Adds value to the bucket's stat of the same type, or creates that stat. Calls of +2 and then
    /// +3 for one stat give 5.
    /// </summary>
    public void SaveNextCardIncreaseStatMod(float value, TG_StatsType statsType, TG_CardType cardType)
    {
        TG_NextCard_StatsMod nextStatsModSpell = GetNextCardStatsModListByCardType(cardType);
        TG_Stat targetSquadStatsModSpell = GetStatsModByType(nextStatsModSpell.IncreaseStatsMod, statsType);
        
        if (targetSquadStatsModSpell == null)
        {
            targetSquadStatsModSpell = new TG_Stat(statsType, value);
            nextStatsModSpell.IncreaseStatsMod.Add(targetSquadStatsModSpell);
        }
        else
        {
            targetSquadStatsModSpell.Value += value;
        }
    }

    /// <summary>
    /// Multiply entries are summed the same way: 0.5 and then 0.5 give 1.0.
    /// </summary>
    public void SaveNextCardMultiplyStatMod(float value, TG_StatsType statsType, TG_CardType cardType)
    {
        TG_NextCard_StatsMod nextStatsModSpell = GetNextCardStatsModListByCardType(cardType);
        TG_Stat targetSquadStatsModSpell = GetStatsModByType(nextStatsModSpell.MultiplyStatsMod, statsType);
        
        if (targetSquadStatsModSpell == null)
        {
            targetSquadStatsModSpell = new TG_Stat(statsType, value);
            nextStatsModSpell.MultiplyStatsMod.Add(targetSquadStatsModSpell);
        }
        else
        {
            targetSquadStatsModSpell.Value += value;
        }
    }

    /// <summary>
    /// Returns the first stat of the type, or null.
    /// </summary>
    private TG_Stat GetStatsModByType(List<TG_Stat> statsMods, TG_StatsType statsType)
    {
        for (int i = 0; i < statsMods.Count; i++)
        {
            if (statsMods[i].StatsType == statsType)
            {
                return statsMods[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Clears every bucket of this type; Awake creates one of each.
    /// </summary>
    private void ClearNextCardStatsModListByCardType(TG_CardType cardType)
    {
        for (int i = 0; i < NextCardStatsModList.Count; i++)
        {
            if (NextCardStatsModList[i].CardType == cardType)
            {
                NextCardStatsModList[i].ClearContent();
            }
        }
    }

    private void ApplyNextCardStatsMod(TG_BattleCard battleCard)
    {
        TG_NextCard_StatsMod nextStatsModAll = GetNextCardStatsModListByCardType(TG_CardType.ALL);

        // A non-empty ALL bucket wins over the type bucket. Otherwise the card takes its own
        // type's bucket, and a card of another data type keeps its temporary mods unchanged.
        if (nextStatsModAll.HaveContent())
        {
            battleCard.Temp_IncreaseStatsMods = nextStatsModAll.IncreaseStatsMod;
            battleCard.Temp_MultiplyStatsMods = nextStatsModAll.MultiplyStatsMod;
        }
        else
        {
            if (battleCard.CardData.GetType() == typeof(TG_SO_SquadData))
            {
                TG_NextCard_StatsMod nextStatsModSquad = GetNextCardStatsModListByCardType(TG_CardType.SQUAD);

                battleCard.Temp_IncreaseStatsMods = nextStatsModSquad.IncreaseStatsMod;
                battleCard.Temp_MultiplyStatsMods = nextStatsModSquad.MultiplyStatsMod;
            }
            else if (battleCard.CardData.GetType() == typeof(TG_SO_SpellData))
            {
                TG_NextCard_StatsMod nextStatsModSpell = GetNextCardStatsModListByCardType(TG_CardType.SPELL);
            
                battleCard.Temp_IncreaseStatsMods = nextStatsModSpell.IncreaseStatsMod;
                battleCard.Temp_MultiplyStatsMods = nextStatsModSpell.MultiplyStatsMod;
            }
            else if (battleCard.CardData.GetType() == typeof(TG_SO_UtilityCardData))
            {
                TG_NextCard_StatsMod nextStatsModUtility = GetNextCardStatsModListByCardType(TG_CardType.UTILITY);
            
                battleCard.Temp_IncreaseStatsMods = nextStatsModUtility.IncreaseStatsMod;
                battleCard.Temp_MultiplyStatsMods = nextStatsModUtility.MultiplyStatsMod;
            }
        }
    }

    /// <summary>
    /// Returns the last bucket of the type. With none, it returns a new empty bucket that is not
    /// added to NextCardStatsModList, so changes to it reach no later lookup.
    /// </summary>
    public TG_NextCard_StatsMod GetNextCardStatsModListByCardType(TG_CardType cardType)
    {
        TG_NextCard_StatsMod nextCardStatsMod = new TG_NextCard_StatsMod();

        for (int i = 0; i < NextCardStatsModList.Count; i++)
        {
            if (NextCardStatsModList[i].CardType == cardType)
            {
                nextCardStatsMod = NextCardStatsModList[i];
            }
        }

        return nextCardStatsMod;
    }
    #endregion

    private int GetEmptySlotIndex()
    {
        // With m_AlwaysZeroIndex, slot 0 counts as free even when a card is in it, so DrawCard
        // puts the drawn card there in its place.
        if (m_AlwaysZeroIndex)
        {
            return 0;
        }
        
        for (var i = 0; i < InHand.Count; i++)
        {
            if (InHand[i] == null)
            {
                return i;
            }
        }

        // -1 means no gap: DrawCard appends, and replaceCardAction draws nothing.
        return -1;
    }
    
    public bool IsOnOverdrawnState()
    {
        // Count includes null slots, so the hand is overdrawn only while it holds more entries
        // than CARD_HAND_SIZE.
        return InHand.Count > m_GameParameter.CARD_HAND_SIZE;
    }

    private void UpdateInHandCardUI()
    {
        // The cost colour compares the current usage cost with the data's base cost. Silenced
        // cards get the colour but keep their interactivity as it is.
        for (var i = InHand.Count - 1; i >= 0; i--)
        {
            TG_BattleCard battleCard = InHand[i];
            if (battleCard != null)
            {
                battleCard.CardUI.UpdateCardCostTextColor(battleCard.GetUsageCost(), battleCard.CardData.UsageCost);

                if (!battleCard.IsSilenced)
                {
                    battleCard.CardUI.UpdateCardInteractibilityByCost(battleCard.GetUsageCost());
                }
            }
        }
    }
    
    public List<TG_BattleCard> GetAllCards()
    {
        // Order is draw, hand, discard, exhausted. Null hand slots come through as null entries,
        // and destroyed cards are absent.
        List<TG_BattleCard> battleCardList = new List<TG_BattleCard>();
                
        battleCardList.AddRange(DrawPile);
        battleCardList.AddRange(InHand);
        battleCardList.AddRange(DiscardPile);
        battleCardList.AddRange(ExhaustedPile);

        return battleCardList;
    }
}

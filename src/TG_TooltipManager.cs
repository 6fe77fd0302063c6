/*
 * Builds tooltip content from squad, spell, utility card, perk and relic data and shows it near
 * the mouse as a stack of pooled text panels plus one shared card preview. The ShowTooltipX
 * helpers turn data into a list of TG_TooltipContent items and pass it to ShowTooltips.
 * ShowTooltips starts a coroutine that fills the panels, waits 0.1 s, places the holder with
 * AdjustTooltipsPos, fades everything in, and only then sets m_IsTooltipActive. While that flag is
 * set, Update moves the holder with the mouse and LateUpdate reruns the screen-edge check.
 * HideTooltips deactivates the text panels, empties the active list and hides the card preview.
 */
using Sirenix.OdinInspector;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One scene component holds all tooltip state; m_ActiveTextTooltips and m_ActiveCardTooltip are
/// shared by the show, hide and positioning methods.
/// </summary>
public class TG_TooltipManager : MyTools_GenericSingleton<TG_TooltipManager>
{
    [SerializeField] Canvas m_MainCanvas;
    /// <summary>
    /// Parent RectTransform of every tooltip. Its position follows the mouse, AdjustTooltipsPos
    /// flips its pivot to keep the stack on screen, and its sizeDelta is read as the size of the
    /// whole stack.
    /// </summary>
    [SerializeField] RectTransform m_AllTooltipsHolder;

    [Header("Text Tooltip")]
    [AssetsOnly]
    [SerializeField] GameObject m_TooltipPrefab;
    
    public RectTransform TextTooltipsHolder { 
        get { return m_TextTooltipsHolder; }
        private set { m_TextTooltipsHolder = value; }
    }
    /// <summary>
    /// Parent under which the pooled text tooltip instances are created; exposed through
    /// TextTooltipsHolder.
    /// </summary>
    [SerializeField] RectTransform m_TextTooltipsHolder;

    /// <summary>
    /// Text panels shown by the current ShowTooltips call. HideTooltips deactivates each one and
    /// empties the list, so the next call starts with an empty list.
    /// </summary>
    List<TG_TooltipTextUI> m_ActiveTextTooltips = new List<TG_TooltipTextUI>();

    [Header("Card Tooltip")]
    [SerializeField] TG_TooltipCardUI m_ActiveCardTooltip;

    [Header("Others")]
    TG_ObjectPooler m_ObjectPooler = new TG_ObjectPooler();
    /// <summary>
    /// Screen-pixel gap between the cursor and the holder, applied in Update according to the
    /// current pivot.
    /// </summary>
    [SerializeField] float m_Offset = 15f;
    /// <summary>
    /// Becomes true only after DoShowTooltips finishes its delay and fade-in; gates the per-frame
    /// following in Update and LateUpdate.
    /// </summary>
    bool m_IsTooltipActive = false;

    public override void Awake()
    {
        base.Awake();
        // Pre-pools two text tooltip instances from the prefab under TextTooltipsHolder.
        m_ObjectPooler.PoolObject(m_TooltipPrefab, TextTooltipsHolder, 2);

        m_IsTooltipActive = false;
    }

    void Update()
    {
        if (m_IsTooltipActive)
        {
            Vector2 pos = Input.mousePosition;
            // A pivot x of 0 means the stack extends right of the cursor, so the stack is nudged
            // right; otherwise a top pivot (y == 1) nudges it down. Only one axis is offset per
            // frame. Example: mouse at (400, 300), pivot (0, 1) and offset 15 give (415, 300).
            if (m_AllTooltipsHolder.pivot.x == 0f)
            {
                pos.x += m_Offset;
            }
            else if (m_AllTooltipsHolder.pivot.y == 1f)
            {
                pos.y -= m_Offset;
            }
            m_AllTooltipsHolder.position = pos;
        }
    }

    void LateUpdate()
    {
        if (m_IsTooltipActive)
        {
            // Runs after Update, but AdjustTooltipsPos sets the position back to the raw mouse
            // position without m_Offset before it checks the screen bounds.
            AdjustTooltipsPos();
        }
    }

    /// <summary>
    /// Returns at once; the panels become visible about 0.1 s later, when the coroutine resumes.
    /// </summary>
    public void ShowTooltips(params TG_TooltipContent[] tooltipContents)
    {
        StartCoroutine(DoShowTooltips(tooltipContents));
    }

    IEnumerator DoShowTooltips(params TG_TooltipContent[] tooltipContents)
    {
        for (int i = 0; i < tooltipContents.Length; i++)
        {
            // Exact type check: any content that is not exactly TG_TooltipTextContent is cast to
            // TG_TooltipCardContent, and that cast throws for any other type.
            if (tooltipContents[i].GetType() == typeof(TG_TooltipTextContent))
            {
                // Takes a panel from the pool and fills it. Show activates the panel, but
                // TG_TooltipUI.OnEnable keeps its alpha at 0 until FadeIn.
                TG_TooltipTextUI t_tooltipText = m_ObjectPooler.GetPooledObject().GetComponent<TG_TooltipTextUI>();
                t_tooltipText.Show((TG_TooltipTextContent)tooltipContents[i]);

                m_ActiveTextTooltips.Add(t_tooltipText);
            }
            else
            {
                TG_TooltipCardContent t_tooltipCard = (TG_TooltipCardContent)tooltipContents[i];
                // When relicData is set it wins over cardData; otherwise the card path runs and
                // expects cardData to be set.
                if (t_tooltipCard.relicData != null)
                {
                    ShowTooltipCard(t_tooltipCard.relicData);
                }
                else
                {
                    ShowTooltipCard(t_tooltipCard.cardData, t_tooltipCard.unitModelViewer);
                }
            }
        }
        // The panels stay invisible (alpha 0) during this 0.1 s wait; positioning and fade-in
        // happen only afterwards.
        yield return new WaitForSeconds(0.1f);
        // Placed before the fade-in so the panels appear already inside the screen.
        AdjustTooltipsPos();
        for (int i = 0; i < m_ActiveTextTooltips.Count; i++)
        {
            m_ActiveTextTooltips[i].FadeIn();
        }

        // The card preview fades in only if its GameObject is active.
        if (m_ActiveCardTooltip.gameObject.activeSelf)
        {
            m_ActiveCardTooltip.FadeIn();
        }

        // Set last, so Update and LateUpdate start following the mouse only once the tooltips are
        // visible.
        m_IsTooltipActive = true;
    }

    public void HideTooltips()
    {
        for (int i = 0; i < m_ActiveTextTooltips.Count; i++)
        {
            m_ActiveTextTooltips[i].Hide();
        }
        m_ActiveTextTooltips.Clear();

        // Also hides the card preview, even when only text tooltips were shown.
        HideTooltipCard();

        m_IsTooltipActive = false;
    }

    public void ShowTooltipCard(TG_SO_CardData cardData, TG_UnitModelViewer unitModelViewer = null)
    {
        TG_TooltipCardUI t_ActiveCardTooltip = m_ActiveCardTooltip.GetComponent<TG_TooltipCardUI>();

        // Exact type comparisons: for any other runtime type none of these branches assigns data,
        // yet Show still runs. unitModelViewer is used only for squads.
        if (cardData.GetType() == typeof(TG_SO_SquadData))
        {
            t_ActiveCardTooltip.AssignSquad((TG_SO_SquadData)cardData, unitModelViewer);
        }

        if (cardData.GetType() == typeof(TG_SO_SpellData))
        {
            t_ActiveCardTooltip.AssignSpell((TG_SO_SpellData)cardData);
        }

        if (cardData.GetType() == typeof(TG_SO_UtilityCardData))
        {
            t_ActiveCardTooltip.AssignUtility((TG_SO_UtilityCardData)cardData);
        }

        m_ActiveCardTooltip.Show();
    }

    public void ShowTooltipCard(TG_SO_RelicData relicData)
    {
        TG_TooltipCardUI t_ActiveCardTooltip = m_ActiveCardTooltip.GetComponent<TG_TooltipCardUI>();

        t_ActiveCardTooltip.AssignRelic(relicData);

        m_ActiveCardTooltip.Show();
    }

    public void HideTooltipCard()
    {
        // Deactivates and detaches any unit viewer assigned to the squad preview, so the next
        // squad preview starts with none.
        if (m_ActiveCardTooltip.SquadPreviewCard.UnitModelViewer != null)
        {
            m_ActiveCardTooltip.SquadPreviewCard.UnitModelViewer.gameObject.SetActive(false);
            m_ActiveCardTooltip.SquadPreviewCard.UnitModelViewer = null;
        }

        m_ActiveCardTooltip.Hide();
    }


    #region DATA TO TOOLTIP CONTENT LOGIC
    /// <summary>
    /// Adds a generic perk keyword entry first, then one entry for each perk effect and each
    /// requirement that has a non-empty LocalizationID, all with an empty flavor. Example: two
    /// effects (one without an ID) and one requirement give 1 + 1 + 1 = 3 entries.
    /// </summary>
    public List<TG_TooltipContent> GetPerkTooltipContent(TG_SO_PerkData perkData)
    {
        List<TG_TooltipContent> t_tooltipContents = new List<TG_TooltipContent>();

        //Add Perk Keyword
        string t_title = TG_Localizer.GetCardEffectTooltipName("CardEffect_Perk");
        // The same fixed key gives both the title and the description.
        string t_desc = TG_Localizer.GetCardEffectTooltipDesc("CardEffect_Perk");
        TG_TooltipTextContent t_cardEffectTooltip = new TG_TooltipTextContent();
        t_cardEffectTooltip.title = t_title;
        t_cardEffectTooltip.desc = t_desc;
        t_cardEffectTooltip.flavor = "";
        t_tooltipContents.Add(t_cardEffectTooltip);

        foreach (TG_SO_PerkEffect perk in perkData.PerkEffectList)
        {
            if (perk.LocalizationID != "" && perk.LocalizationID != null)
            {
                t_title = TG_Localizer.GetCardEffectTooltipName(perk.LocalizationID);
                t_desc = TG_Localizer.GetCardEffectTooltipDesc(perk.LocalizationID);
                t_cardEffectTooltip = new TG_TooltipTextContent();
                t_cardEffectTooltip.title = t_title;
                t_cardEffectTooltip.desc = t_desc;
                t_cardEffectTooltip.flavor = "";
                t_tooltipContents.Add(t_cardEffectTooltip);
            }
        }

        foreach (TG_SO_PerkCondition perk in perkData.RequirementList)
        {
            if (perk.LocalizationID != "" && perk.LocalizationID != null)
            {
                t_title = TG_Localizer.GetCardEffectTooltipName(perk.LocalizationID);
                t_desc = TG_Localizer.GetCardEffectTooltipDesc(perk.LocalizationID);
                t_cardEffectTooltip = new TG_TooltipTextContent();
                t_cardEffectTooltip.title = t_title;
                t_cardEffectTooltip.desc = t_desc;
                t_cardEffectTooltip.flavor = "";
                t_tooltipContents.Add(t_cardEffectTooltip);
            }
        }

        return t_tooltipContents;
    }

    /// <summary>
    /// Returns one entry when ShowTooltip is set, else an empty list. Unlike the other helpers, it
    /// does not check LocalizationID.
    /// </summary>
    public List<TG_TooltipContent> GetDiscardBehaviorTooltipContent(TG_SO_DiscardBehavior discardBehavior)
    {
        List<TG_TooltipContent> t_tooltipContents = new List<TG_TooltipContent>();

        if (discardBehavior.ShowTooltip)
        {
            string t_title = TG_Localizer.GetCardEffectTooltipName(discardBehavior.LocalizationID);
            string t_desc = TG_Localizer.GetCardEffectTooltipDesc(discardBehavior.LocalizationID);
            TG_TooltipTextContent t_cardEffectTooltip = new TG_TooltipTextContent();
            t_cardEffectTooltip.title = t_title;
            t_cardEffectTooltip.desc = t_desc;
            t_cardEffectTooltip.flavor = "";
            t_tooltipContents.Add(t_cardEffectTooltip);
        }
        return t_tooltipContents;
    }

    /// <summary>
    /// Skips effects with an empty or null ID or with ShowTooltip false; duplicate effects in the
    /// input give duplicate entries.
    /// </summary>
    public List<TG_TooltipContent> GetCardEffectTooltipContent(List<TG_SO_CardEffect> cardEffects)
    {
        List<TG_TooltipContent> t_tooltipContents = new List<TG_TooltipContent>();

        foreach (TG_SO_CardEffect cardEffect in cardEffects)
        {
            if (cardEffect.LocalizationID != "" 
                && cardEffect.LocalizationID != null
                && cardEffect.ShowTooltip)
            {
                string t_title = TG_Localizer.GetCardEffectTooltipName(cardEffect.LocalizationID);
                string t_desc = TG_Localizer.GetCardEffectTooltipDesc(cardEffect.LocalizationID);
                TG_TooltipTextContent t_cardEffectTooltip = new TG_TooltipTextContent();
                t_cardEffectTooltip.title = t_title;
                t_cardEffectTooltip.desc = t_desc;
                t_cardEffectTooltip.flavor = "";
                t_tooltipContents.Add(t_cardEffectTooltip);
            }
        }
        return t_tooltipContents;
    }

    /// <summary>
    /// Entry order: unit abilities, card effects, discard behavior, perk, then the optional card
    /// preview last. Nothing is shown when the list ends up empty.
    /// </summary>
    public void ShowTooltipSquad(TG_SO_SquadData squadData, bool showCard = false, TG_UnitModelViewer unitModelViewer = null)
    {
        List<TG_SO_Ability> t_abilityList = new List<TG_SO_Ability>();
        List<TG_TooltipContent> t_tooltipContents = new List<TG_TooltipContent>();

        // Collects the abilities of all squad members, removing duplicates with List.Contains and
        // keeping first-seen order. Example: members with [A, B] and [B, C] give A, B, C.
        foreach (TG_SquadMember item in squadData.SquadMembers)
        {
            foreach (TG_SO_Ability ability in item.m_UnitData.Abilities)
            {
                if (!t_abilityList.Contains(ability))
                {
                    t_abilityList.Add(ability);
                }
            }
        }

        foreach (TG_SO_Ability ability in t_abilityList)
        {
            // Null abilities can reach the list and are skipped here.
            if (ability != null)
            {
                TG_TooltipTextContent t_abilityTooltip = new TG_TooltipTextContent();
                t_abilityTooltip.title = TG_Localizer.GetAbilityName(ability.AbilityID);
                t_abilityTooltip.desc = TG_Localizer.GetAbilityDescription(ability.AbilityID);
                t_abilityTooltip.flavor = "";
                t_tooltipContents.Add(t_abilityTooltip);
            }
        }

        if (squadData.CardEffects.Count > 0)
        {
            List<TG_TooltipContent> t_squadEffectTooltip = GetCardEffectTooltipContent(squadData.CardEffects);
            if (t_squadEffectTooltip.Count > 0)
                t_tooltipContents.AddRange(t_squadEffectTooltip);
        }

        if (squadData.DiscardBehavior != null)
        {
            List<TG_TooltipContent> t_discardTooltip = GetDiscardBehaviorTooltipContent(squadData.DiscardBehavior);
            if (t_discardTooltip.Count > 0)
                t_tooltipContents.AddRange(t_discardTooltip);
        }

        if (squadData.PerkData != null)
        {
            List<TG_TooltipContent> t_perkTooltip = GetPerkTooltipContent(squadData.PerkData);
            if (t_perkTooltip.Count > 0)
                t_tooltipContents.AddRange(t_perkTooltip);
        }

        // The unit model viewer travels only with the card preview.
        if (showCard)
        {
            TG_TooltipCardContent t_cardTooltip = new TG_TooltipCardContent();
            t_cardTooltip.cardData = squadData;
            t_cardTooltip.unitModelViewer = unitModelViewer;
            t_tooltipContents.Add(t_cardTooltip);
        }

        if (t_tooltipContents.Count > 0)
            ShowTooltips(t_tooltipContents.ToArray());
    }

    /// <summary>
    /// Entry order: buffs, target allegiance notes, card effects, discard behavior, perk, then the
    /// card preview.
    /// </summary>
    public void ShowTooltipSpell(TG_SO_SpellData spellData, bool showCard = false)
    {
        List<TG_SO_BuffData> t_buffList = new List<TG_SO_BuffData>();
        List<TG_Allegiance> t_allegianceList = new List<TG_Allegiance>();
        List<TG_TooltipContent> t_tooltipContents = new List<TG_TooltipContent>();
        
        foreach (TG_SO_SpellEffect spellEffect in spellData.SpellEffects)
        {
            // Only effects whose exact type is TG_SO_SE_AddBuffs add buffs, while every effect
            // adds its target allegiances, each distinct value once.
            if (spellEffect.GetType() == typeof(TG_SO_SE_AddBuffs))
            {
                TG_SO_SE_AddBuffs t_spellBuff = (TG_SO_SE_AddBuffs)spellEffect;
                foreach (TG_SO_BuffData buff in t_spellBuff.GetBuffDataList())
                {
                    if (!t_buffList.Contains(buff))
                    {
                        t_buffList.Add(buff);
                    }
                }
            }
            foreach (TG_SO_UnitRuntimeSets targetSet in spellEffect.TargetedUnitSets)
            {
                if (!t_allegianceList.Contains(targetSet.UnitAllegiance))
                {
                    t_allegianceList.Add(targetSet.UnitAllegiance);
                }
            }
        }

        foreach (TG_SO_BuffData buff in t_buffList)
        {
            if (buff.BuffLocalizationID != "" && buff.BuffLocalizationID != null)
            {
                TG_TooltipTextContent t_buffTooltip = new TG_TooltipTextContent();
                t_buffTooltip.title = TG_Localizer.GetBuffName(buff.BuffLocalizationID);
                t_buffTooltip.desc = TG_Localizer.GetBuffDescription(buff.BuffLocalizationID);
                t_buffTooltip.flavor = "";
                t_tooltipContents.Add(t_buffTooltip);
            }
        }

        foreach (TG_Allegiance allegiance in t_allegianceList)
        {
            // Only PLAYER and ENEMY produce an entry; any other allegiance adds nothing. A spell
            // that targets both sides gets two entries, in first-seen order.
            if (allegiance == TG_Allegiance.PLAYER)
            {
                TG_TooltipTextContent t_allegianceTooltip = new TG_TooltipTextContent();
                t_allegianceTooltip.title = TG_Localizer.GetCardEffectTooltipName("CardEffect_TargetsFriendly");
                t_allegianceTooltip.desc = TG_Localizer.GetCardEffectTooltipDesc("CardEffect_TargetsFriendly");
                t_allegianceTooltip.flavor = "";
                t_tooltipContents.Add(t_allegianceTooltip);
            }
            else if (allegiance == TG_Allegiance.ENEMY)
            {
                TG_TooltipTextContent t_allegianceTooltip = new TG_TooltipTextContent();
                t_allegianceTooltip.title = TG_Localizer.GetCardEffectTooltipName("CardEffect_TargetsEnemy");
                t_allegianceTooltip.desc = TG_Localizer.GetCardEffectTooltipDesc("CardEffect_TargetsEnemy");
                t_allegianceTooltip.flavor = "";
                t_tooltipContents.Add(t_allegianceTooltip);
            }
        }

        if (spellData.CardEffects.Count > 0)
        {
            List<TG_TooltipContent> t_spellEffectTooltip = GetCardEffectTooltipContent(spellData.CardEffects);
            if (t_spellEffectTooltip.Count > 0)
                t_tooltipContents.AddRange(t_spellEffectTooltip);
        }

        if (spellData.DiscardBehavior != null)
        {
            List<TG_TooltipContent> t_discardTooltip = GetDiscardBehaviorTooltipContent(spellData.DiscardBehavior);
            if (t_discardTooltip.Count > 0)
                t_tooltipContents.AddRange(t_discardTooltip);
        }

        if (spellData.PerkData != null)
        {
            List<TG_TooltipContent> t_perkTooltip = GetPerkTooltipContent(spellData.PerkData);
            if (t_perkTooltip.Count > 0)
                t_tooltipContents.AddRange(t_perkTooltip);
        }

        if (showCard)
        {
            TG_TooltipCardContent t_cardTooltip = new TG_TooltipCardContent();
            t_cardTooltip.cardData = spellData;
            t_tooltipContents.Add(t_cardTooltip);
        }

        if (t_tooltipContents.Count > 0)
            ShowTooltips(t_tooltipContents.ToArray());
    }

    /// <summary>
    /// Same chain as the squad and spell helpers, without abilities, buffs or allegiance entries.
    /// </summary>
    public void ShowTooltipUtility(TG_SO_UtilityCardData utilityCardData, bool showCard = false)
    {
        List<TG_TooltipContent> t_tooltipContents = new List<TG_TooltipContent>();

        if (utilityCardData.CardEffects.Count > 0)
        {
            List<TG_TooltipContent> t_utilityEffectTooltip = GetCardEffectTooltipContent(utilityCardData.CardEffects);
            if (t_utilityEffectTooltip.Count > 0)
                t_tooltipContents.AddRange(t_utilityEffectTooltip);
        }

        if (utilityCardData.DiscardBehavior != null)
        {
            List<TG_TooltipContent> t_discardTooltip = GetDiscardBehaviorTooltipContent(utilityCardData.DiscardBehavior);
            if (t_discardTooltip.Count > 0)
                t_tooltipContents.AddRange(t_discardTooltip);
        }

        if (utilityCardData.PerkData != null)
        {
            List<TG_TooltipContent> t_perkTooltip = GetPerkTooltipContent(utilityCardData.PerkData);
            if (t_perkTooltip.Count > 0)
                t_tooltipContents.AddRange(t_perkTooltip);
        }

        if (showCard)
        {
            TG_TooltipCardContent t_cardTooltip = new TG_TooltipCardContent();
            t_cardTooltip.cardData = utilityCardData;
            t_tooltipContents.Add(t_cardTooltip);
        }

        if (t_tooltipContents.Count > 0)
            ShowTooltips(t_tooltipContents.ToArray());
    }

    /// <summary>
    /// Always produces at least the relic description entry, so the final Count check always
    /// passes.
    /// </summary>
    public void ShowTooltipRelic(TG_SO_RelicData relicData, bool showCard = false)
    {
        List<TG_TooltipContent> t_tooltipContents = new List<TG_TooltipContent>();

        //Add Relic descriptions
        TG_TooltipTextContent t_relicDescTooltip = new TG_TooltipTextContent();
        string t_localizedName = TG_Localizer.GetRelicName(relicData.RelicID);
        // Falls back to the relic's own name and description fields when the localizer returns
        // null or empty.
        t_relicDescTooltip.title = t_localizedName == null || t_localizedName == string.Empty ? relicData.RelicName : t_localizedName;
        string t_localizedDesc = TG_Localizer.GetRelicDescription(relicData.RelicID);
        t_relicDescTooltip.desc = t_localizedDesc == null || t_localizedDesc == string.Empty ? relicData.RelicDesc : t_localizedDesc;
        t_relicDescTooltip.flavor = "";
        t_tooltipContents.Add(t_relicDescTooltip);

        //Add card preview
        if (showCard)
        {
            TG_TooltipCardContent t_cardTooltip = new TG_TooltipCardContent();
            // Sets relicData instead of cardData, so DoShowTooltips routes it to the relic
            // preview.
            t_cardTooltip.relicData = relicData;
            t_tooltipContents.Add(t_cardTooltip);
        }

        if (t_tooltipContents.Count > 0)
            ShowTooltips(t_tooltipContents.ToArray());
    }
    #endregion

    /// <summary>
    /// Snaps the holder to the raw mouse position, then flips the pivot on any axis where the stack
    /// would cross a screen edge. With no overflow it resets to (0, 1), which puts the stack right
    /// of and below the cursor.
    /// </summary>
    void AdjustTooltipsPos()
    {
        m_AllTooltipsHolder.position = Input.mousePosition;

        Vector2 t_TotalSize = GetTooltipsSize();

        bool t_outOfBounds = false;

        //Check screen width bounds
        if (m_AllTooltipsHolder.position.x + t_TotalSize.x > Screen.width)
        {
            t_outOfBounds = true;
            m_AllTooltipsHolder.pivot = new Vector2(1f, m_AllTooltipsHolder.pivot.y);
        }
        else if (m_AllTooltipsHolder.position.x - t_TotalSize.x < 0)
        {
            t_outOfBounds = true;
            m_AllTooltipsHolder.pivot = new Vector2(0f, m_AllTooltipsHolder.pivot.y);
        }
        //Check screen height bounds
        if (m_AllTooltipsHolder.position.y + t_TotalSize.y > Screen.height)
        {
            t_outOfBounds = true;
            m_AllTooltipsHolder.pivot = new Vector2(m_AllTooltipsHolder.pivot.x, 1f);
        }
        else if (m_AllTooltipsHolder.position.y - t_TotalSize.y < 0)
        {
            t_outOfBounds = true;
            m_AllTooltipsHolder.pivot = new Vector2(m_AllTooltipsHolder.pivot.x, 0f);
        }
        // An axis that did not overflow keeps the pivot from an earlier call, unless neither axis
        // overflowed.
        if (!t_outOfBounds)
        {
            m_AllTooltipsHolder.pivot = new Vector2(0f, 1f);
        }
    }

    /// <summary>
    /// Reads the holder's sizeDelta as the combined size of all tooltips.
    /// </summary>
    Vector2 GetTooltipsSize()
    {
        return m_AllTooltipsHolder.sizeDelta;
    }
}

/// <summary>
/// Marker base type. DoShowTooltips treats every subclass other than TG_TooltipTextContent as
/// TG_TooltipCardContent.
/// </summary>
public abstract class TG_TooltipContent
{
}

/// <summary>
/// An empty flavor hides the flavor line in TG_TooltipTextUI; every helper in the manager sets
/// flavor to an empty string.
/// </summary>
public class TG_TooltipTextContent : TG_TooltipContent
{
    public string title;
    public string desc;
    public string flavor;
}

/// <summary>
/// Either relicData or cardData is set, and relicData takes precedence. unitModelViewer applies
/// only to squad cards.
/// </summary>
public class TG_TooltipCardContent : TG_TooltipContent
{
    public TG_SO_CardData cardData;
    public TG_SO_RelicData relicData;
    public TG_UnitModelViewer unitModelViewer;
}

/*
 * Displays a squad card with a live 3D preview of the squad's first unit. An injected
 * TG_UnitModelViewer draws into a RenderTexture that the card creates and puts on its RawImage
 * icon. InitUnitViewer has to run before the card is enabled, since the OnEnable coroutine and
 * DisplayDataOnCard both use the viewer. The description joins the localized card text, bold
 * ability names collected from all members, and the bold discard-effect name. The stats show the
 * card's current health, damage and move speed, coloured against the squad data's base values.
 * Hovering plays the preview animation and leaving pauses it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using Sirenix.OdinInspector;
using UnityEngine.UI;

public class TG_SquadCardUI : TG_BattleCardUI
{
    [Header("Stats UI")]
    [SerializeField]
    private Text m_HealthText;
    [SerializeField]
    private Text m_MoveSpeedText;
    [SerializeField]
    private Text m_DamageText;
    [SerializeField]
    private Color m_DefStatsColor;
    [SerializeField]
    private Color m_BetterStatsColor = Color.green;
    [SerializeField]
    private Color m_WorseStatsColor = Color.red;

    [Header("Unit Preview UI")]
    [AssetsOnly]
    [SerializeField]
    public GameObject m_UnitModelViewerPrefab;
    [SerializeField]
    private float m_SpawnPosY;
    [SerializeField]
    private float m_SpawnDistanceX;
    [SerializeField, ReadOnly]
    private TG_UnitModelViewer m_ModelViewer;
    /// <summary>
    /// Depth buffer bits for the preview texture.
    /// </summary>
    [SerializeField]
    private int m_RenderTextureDepth = 16;

    /// <summary>
    /// Created on the first enable and reused on later enables, so its size is fixed by the icon
    /// rect at that first setup.
    /// </summary>
    private RenderTexture m_RenderTexture;

    #region UNITY_FUNCTIONS
    protected override void Awake()
    {
        base.Awake();


    }

    protected override void OnEnable()
    {
        base.OnEnable();
        // Each enable attaches the texture to both the icon and the viewer camera again.
        StartCoroutine(DoSetupPreviewArea());
    }

    protected override void OnDisable()
    {
        base.OnDisable();

        // The preview model is hidden along with the card. The truth check skips this if no viewer
        // was ever assigned.
        if (m_ModelViewer)
        {
            m_ModelViewer.gameObject.SetActive(false);
        }
    }
    #endregion

    #region INIT_FUNCTION

    public void InitUnitViewer(TG_UnitModelViewer modelViewer)
    {
        m_ModelViewer = modelViewer;
    }

    IEnumerator DoSetupPreviewArea()
    {
        RawImage unitModelImageUI = (RawImage)CardComponents.CardIcon;

        // Waiting until the end of the frame lets the rect get its laid-out size before width and
        // height are read.
        yield return new WaitForEndOfFrame();

        if (m_RenderTexture == null)
        {
            // The float rect size is truncated, so a width of 120.7 becomes 120 pixels.
            m_RenderTexture = new RenderTexture((int)unitModelImageUI.rectTransform.rect.width, (int)unitModelImageUI.rectTransform.rect.height, m_RenderTextureDepth, RenderTextureFormat.ARGB32);
            m_RenderTexture.filterMode = FilterMode.Point;
            m_RenderTexture.Create();
        }

        unitModelImageUI.texture = m_RenderTexture;
        // The viewer camera draws into the same texture the icon shows, which makes the icon the
        // live preview.
        m_ModelViewer.Camera.targetTexture = m_RenderTexture;

        
    }
    #endregion

    #region UI_FUNCTIONS

    public override void DisplayDataOnCard(TG_BattleCard battleCard)
    {
        this.m_CardData = battleCard.CardData;

        var squadCardData = (TG_SO_SquadData)m_CardData;

        var cardName = TG_Localizer.GetSquadName(squadCardData.CardID);

        CardComponents.NameText.text = cardName != null ? cardName : squadCardData.CardName;

        var squadAbilityNames = GetSquadAbilitiesName(squadCardData);

        // Each name is wrapped in bold tags before joining.
        for(int i=0; i<squadAbilityNames.Count; i++)
        {
            squadAbilityNames[i] = "<b>" + squadAbilityNames[i] + "</b>";
        }

        // Names A and B give "<b>A</b>, <b>B</b>", and a squad with no abilities gives an empty
        // string.
        var squadAbilityDisplay = string.Join(", ", squadAbilityNames.ToArray());

        var cardDesc = TG_Localizer.GetSquadCardEffectDesc(squadCardData.CardID);

        var cardEffect = "";
        
        if(squadCardData.DiscardBehavior != null)
        {
            cardEffect = "<b>" + TG_Localizer.GetCardEffectTooltipName(squadCardData.DiscardBehavior.LocalizationID) + "</b>";
        }


        // The text is the description, then a newline only if something follows it, then the
        // abilities, then ". " only between abilities and effect. For example, description D with
        // no abilities and effect E gives "D", a newline, then "<b>E</b>".
        CardComponents.DescText.text = "";

        if (!string.IsNullOrEmpty(cardDesc))
        {
            CardComponents.DescText.text = cardDesc;
        }

        if(!string.IsNullOrEmpty(squadAbilityDisplay) || !string.IsNullOrEmpty(cardEffect))
        {
            if (!string.IsNullOrEmpty(cardDesc))
            {
                CardComponents.DescText.text += "\n";
            }
        }

        CardComponents.DescText.text += squadAbilityDisplay;

        if (!string.IsNullOrEmpty(cardEffect) && !string.IsNullOrEmpty(squadAbilityDisplay))
        {
            CardComponents.DescText.text += ". ";
        }

        CardComponents.DescText.text += cardEffect;
        

        // Only the first member is previewed, so the squad needs at least one member.
        var unitData = squadCardData.m_SquadMembers[0].m_UnitData;
        m_ModelViewer.Init(unitData, true);
        m_ModelViewer.gameObject.SetActive(true);


        // This runs after the preview is set up and compares the card's current stats with the
        // data's base values.
        UpdateStatsUI(battleCard);

        this.CardCavas.sortingOrder  = DefaultSortingOrder;

        this.LayoutElement.ignoreLayout = false;
        
        this.gameObject.SetActive(true);

        CardComponents.MainPanel.SetActive(true);


        if (squadCardData.CardLevel > 1)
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
        if (m_CardData)
        {
            var squadCardData = (TG_SO_SquadData)m_CardData;
            var cardName = TG_Localizer.GetSquadName(squadCardData.CardID);
            CardComponents.NameText.text = cardName != null ? cardName : squadCardData.CardName;
        }
    }

    public override void UpdateCardDesc()
    {
        if (m_CardData)
        {
            var squadCardData = (TG_SO_SquadData)m_CardData;

            var squadAbilityNames = GetSquadAbilitiesName(squadCardData);

            for (int i = 0; i < squadAbilityNames.Count; i++)
            {
                squadAbilityNames[i] = "<b>" + squadAbilityNames[i] + "</b>";
            }

            var squadAbilityDisplay = string.Join(", ", squadAbilityNames.ToArray());

            var cardDesc = TG_Localizer.GetSquadCardEffectDesc(squadCardData.CardID);

            var cardEffect = "";

            if (squadCardData.DiscardBehavior != null)
            {
                cardEffect = "<b>" + TG_Localizer.GetCardEffectTooltipName(squadCardData.DiscardBehavior.LocalizationID) + "</b>";
            }

            CardComponents.DescText.text = "";

            if (!string.IsNullOrEmpty(cardDesc))
            {
                CardComponents.DescText.text = cardDesc;
            }

            if (!string.IsNullOrEmpty(squadAbilityDisplay) || !string.IsNullOrEmpty(cardEffect))
            {
                if (!string.IsNullOrEmpty(cardDesc))
                {
                    CardComponents.DescText.text += "\n";
                }
            }

            CardComponents.DescText.text += squadAbilityDisplay;

            if (!string.IsNullOrEmpty(cardEffect) && !string.IsNullOrEmpty(squadAbilityDisplay))
            {
                CardComponents.DescText.text += ". ";
            }

            CardComponents.DescText.text += cardEffect;
        }
    }

    public override void OnPointerEnter(PointerEventData eventData)
    {
        base.OnPointerEnter(eventData);
        m_ModelViewer.PlayAnimation();
    }

    public override void OnPointerExit(PointerEventData eventData)
    {
        base.OnPointerExit(eventData);
        m_ModelViewer.PauseAnimation();
    }
    #endregion

    public void UpdateStatsUI(TG_BattleCard battleCard)
    {
        var squadData = (TG_SO_SquadData)battleCard.CardData;
        /// HEALTH
        m_HealthText.text = Mathf.RoundToInt(battleCard.GetSquadHealth()).ToString();

        // Health above the data total uses the better colour, below it the worse colour, and equal
        // uses the default.
        if(battleCard.GetSquadHealth() > squadData.GetTotalHealth())
        {
            m_HealthText.color = m_BetterStatsColor;
        }
        else if(battleCard.GetSquadHealth() < squadData.GetTotalHealth())
        {
            m_HealthText.color = m_WorseStatsColor;
        }
        else
        {
            m_HealthText.color = m_DefStatsColor;
        }

        /// DAMAGE

        m_DamageText.text = Mathf.RoundToInt(battleCard.GetSquadDamage().GetMidValue()).ToString();


        // Damage is compared by the middle value of each damage range.
        if (battleCard.GetSquadDamage().GetMidValue() > squadData.GetTotalDamage().GetMidValue())
        {
            m_DamageText.color = m_BetterStatsColor;
        }
        else if (battleCard.GetSquadDamage().GetMidValue() < squadData.GetTotalDamage().GetMidValue())
        {
            m_DamageText.color = m_WorseStatsColor;
        }
        else
        {
            m_DamageText.color = m_DefStatsColor;
        }

        /// MOVESPEED

        m_MoveSpeedText.text = Mathf.RoundToInt(battleCard.GetSquadMoveSpeed()).ToString();
        // Move speed is compared with the members' average. A total of 12 over 3 members gives 4,
        // so a card speed of 5 shows the better colour.
        var totalAvrgMoveSpeed = squadData.GetTotalMoveSpeed() / squadData.GetMemberCount();
        if (battleCard.GetSquadMoveSpeed() > totalAvrgMoveSpeed)
        {
            m_MoveSpeedText.color = m_BetterStatsColor;
        }
        else if (battleCard.GetSquadMoveSpeed() < totalAvrgMoveSpeed)
        {
            m_MoveSpeedText.color = m_WorseStatsColor;
        }
        else
        {
            m_MoveSpeedText.color = m_DefStatsColor;
        }
    }

    public List<string> GetSquadAbilitiesName(TG_SO_SquadData squadData)
    {
        var returnVal = new List<string>();

        var tempAbilities = new List<TG_SO_Ability>();

        // Contains removes duplicates across members and keeps first-seen order. Members with A, B
        // and B, C give A, B, C.
        foreach (var member in squadData.SquadMembers)
        {
            foreach (var ability in member.m_UnitData.Abilities)
            {
                 if(!tempAbilities.Contains(ability))
                {
                    tempAbilities.Add(ability);
                }
            }
        }

        foreach(var tempAbility in tempAbilities)
        {
            returnVal.Add(TG_Localizer.GetAbilityName(tempAbility.AbilityID));
        }


        return returnVal;
    }
}

using Sirenix.OdinInspector;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Inventory card for a squad card. The icon is a RawImage showing the squad's first unit through
/// a pooled TG_UnitModelViewer; pointer and button events go through the public actions, which
/// stay null until a caller sets them.
/// </summary>
public class TG_SquadInventoryButton : TG_ItemInventoryButton
{
    [SerializeField, ReadOnly]
    private TG_SO_SquadData m_AssignedSquadData;

    public TG_SO_SquadData AssignedSquadData { get { return m_AssignedSquadData; } set => m_AssignedSquadData = value; }

    [Header("Unit Preview")]
    [SerializeField, ReadOnly]
    private TG_UnitModelViewer m_UnitModelViewer;
    [SerializeField]
    private int m_RenderTextureDepth = 16;

    private RenderTexture m_RenderTexture;
    private bool m_InitViewer;

    /// <summary>
    /// The owning UI hands the viewer back by deactivating it and setting this to null.
    /// </summary>
    public TG_UnitModelViewer UnitModelViewer { get => m_UnitModelViewer; set => m_UnitModelViewer = value; }

    public Action<int, TG_SO_SquadData> _mouseClickAction;

    public Action<int, TG_SO_SquadData> _mouseEnterAction;
    public Action _mouseExitAction;

    public Action<int, TG_SO_SquadData> _buyButtonClickAction;

    public Action<TG_SquadInventoryButton, TG_SO_SquadData> _discardButtonClickAction;


    protected override void OnEnable()
    {
        base.OnEnable();

        // Skipped until Init has given the button data.
        if (AssignedSquadData)
        {
            UpdateButtonNameAndDesc();
        }
    }

    /// <summary>
    /// initViewer is false when the viewer is borrowed from another card that already shows this
    /// squad, as the info panel's large preview borrows the one of the clicked card.
    /// </summary>
    public void Init(TG_SO_SquadData squadData, TG_InventoryMiscData inventoryMiscData, TG_UnitModelViewer modelViewer, bool initViewer = true)
    {
        AssignedSquadData = squadData;
        AssignedMiscData = inventoryMiscData;
        UnitModelViewer = modelViewer;
        m_InitViewer = initViewer;
    }

    /// <summary>
    /// Init must come first. The viewer is pointed at this card's texture each time, since pooled
    /// and borrowed viewers render for one card at a time.
    /// </summary>
    public override void UpdateButtonWithAssignedData()
    {
        if (m_UnitModelViewer && m_InitViewer)
        {
            // The preview shows the first squad member only, as the squad card in hand does. It
            // stands still until hovered.
            m_UnitModelViewer.Init(m_AssignedSquadData.SquadMembers[0].m_UnitData, true);
        }
        SetupPreviewArea(false);

        UpdateButtonNameAndDesc();

        CardComponents.CostText.text = m_AssignedSquadData.UsageCost.ToString();
        ItemInventoryUI.buyPriceText.text = m_AssignedSquadData.ShopCost.ToString();

        UpdateRarityIconImage(m_AssignedSquadData.CardTier);

        ToggleLevelupFrame(m_AssignedSquadData.CardLevel > 1);
    }

    /// <summary>
    /// Takes the viewer back after a panel borrowed it. The texture is rebuilt at the end of the
    /// frame, once the layout has given the icon its final size.
    /// </summary>
    public void WaitForUIResize()
    {
        if (isActiveAndEnabled)
        {
            StartCoroutine(DoWaitForUIResize());
        }
    }

    private IEnumerator DoWaitForUIResize()
    {
        yield return new WaitForEndOfFrame();
        SetupPreviewArea(true);
    }

    private void SetupPreviewArea(bool resize)
    {
        RawImage unitModelImageUI = (RawImage)CardComponents.CardIcon;

        if (resize && m_RenderTexture != null)
        {
            m_RenderTexture.Release();
            m_RenderTexture = null;
        }

        if (m_RenderTexture == null)
        {
            // Texture matches the icon rect in pixels, at least one pixel each way.
            int width = Mathf.Max(1, (int)unitModelImageUI.rectTransform.rect.width);
            int height = Mathf.Max(1, (int)unitModelImageUI.rectTransform.rect.height);
            m_RenderTexture = new RenderTexture(width, height, m_RenderTextureDepth, RenderTextureFormat.ARGB32);
            m_RenderTexture.filterMode = FilterMode.Point;
            m_RenderTexture.Create();
        }
        unitModelImageUI.texture = m_RenderTexture;

        if (m_UnitModelViewer)
        {
            m_UnitModelViewer.Camera.targetTexture = m_RenderTexture;
        }
    }

    public override void UpdateButtonNameAndDesc()
    {
        string squadName = TG_Localizer.GetSquadName(m_AssignedSquadData.CardID);
        CardComponents.NameText.text = squadName != null ? squadName : m_AssignedSquadData.CardName;

        string description = TG_Localizer.GetSquadCardEffectDesc(m_AssignedSquadData.CardID);
        CardComponents.DescText.text = description;

        // Description, then ". " only when both parts are non-empty, then the bold discard effect.
        string discardBehaviour = "";
        if (m_AssignedSquadData.DiscardBehavior != null)
        {
            discardBehaviour = "<b>" + TG_Localizer.GetCardEffectTooltipName(m_AssignedSquadData.DiscardBehavior.LocalizationID) + "</b>";
        }

        if (!string.IsNullOrEmpty(discardBehaviour) && !string.IsNullOrEmpty(description))
            CardComponents.DescText.text += ". ";

        CardComponents.DescText.text += discardBehaviour;

        gameObject.name = CardComponents.NameText.text;
    }

    public void PlayCardAnimation()
    {
        if (m_UnitModelViewer)
            m_UnitModelViewer.PlayAnimation();
    }

    public void PauseCardAnimation()
    {
        if (m_UnitModelViewer)
            m_UnitModelViewer.PauseAnimation();
    }

    public override void OnEnter()
    {
        // Hover events are held back while the card button is not interactable.
        if (ItemInventoryUI.cardButton.interactable)
        {
            // The unit moves only while hovered, like a squad card in hand.
            PlayCardAnimation();

            if (_mouseEnterAction != null)
                _mouseEnterAction(itemButtonIndex, m_AssignedSquadData);
        }
    }

    public override void OnExit()
    {
        if (ItemInventoryUI.cardButton.interactable)
        {
            PauseCardAnimation();

            if (_mouseExitAction != null)
                _mouseExitAction();
        }
    }

    public override void OnClickCard()
    {
        if (_mouseClickAction != null)
            _mouseClickAction(itemButtonIndex, m_AssignedSquadData);
    }

    public override void OnClickBuy()
    {
        if (_buyButtonClickAction != null)
            _buyButtonClickAction(itemButtonIndex, m_AssignedSquadData);
    }

    public override void OnClickDiscard()
    {
        if (_discardButtonClickAction != null)
            _discardButtonClickAction(this, m_AssignedSquadData);
    }
}

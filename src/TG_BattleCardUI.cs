/*
 * Drives one card in the battle hand. Hovering raises and enlarges the card with DOTween. Dragging
 * it past a height threshold slows time, desaturates the camera and lights a highlighter, and
 * releasing it there plays the card. Playing runs the owner-assigned delegates in order: pay the
 * cost, discard, draw, then activations and effects once per usage count, after which the card
 * deactivates. ResetCardState is the shared way back to rest, and deactivation sets CanBeReused,
 * which lets the card area's pool lend the object out again.
 */
using DG.Tweening;
using Sirenix.OdinInspector;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Rensarex.FFT.IsometricCamera;

/// <summary>
/// Implements Unity's pointer handler interfaces, so the EventSystem calls the handlers below when
/// its raycasts hit this card's graphics.
/// </summary>
public abstract class TG_BattleCardUI : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler, IPointerUpHandler, IDragHandler
{
    /// <summary>
    /// Returns how many times a play repeats; DoPlayCard runs both its activation loop and its
    /// effects loop that many times, so a count of 0 runs neither.
    /// </summary>
    public delegate int GetUsageCount();

    protected TG_SO_CardData m_CardData;

    [Header("UI Elements")]
    [SerializeField] private Canvas m_Canvas;
    [SerializeField] private LayoutElement m_LayoutElement;

    [Header("Card Components")]
    [SerializeField] private TG_CardComponents m_CardComponents;
    [SerializeField] private TG_SO_CardUISettings m_CardSprites;

    [Header("Card Settings")]
    [SerializeField] private float m_MinPosYDistToActivate = 2f;
    [SerializeField] private float m_HoveredOffsetPosY = 200f;
    /// <summary>
    /// Canvas sorting order at rest; SelectedSortingOrder replaces it while the card is hovered,
    /// pressed or dragged so it draws above its neighbours.
    /// </summary>
    [SerializeField] private int m_DefaultSortingOrder;
    [SerializeField] private int m_SelectedSortingOrder;

    [Header("Card Anim Settings")]
    [SerializeField] protected float m_DefSize = 1.3f;
    [SerializeField] private float m_ZoomSize = 1.3f;
    [SerializeField] private float m_ZoomSpeed = 0.15f;

    /// <summary>
    /// Both tweens set themselves to null on completion, so a non-null value means an animation is
    /// running; ResetCardState and OnDrag complete the zoom (jump to its end) but kill the move
    /// (stop it where it is).
    /// </summary>
    protected Tween m_ZoomTween;
    protected Tween m_MoveTween;

    /// <summary>
    /// Resting local position of the main panel, and the baseline from which drag height is
    /// measured.
    /// </summary>
    [SerializeField, ReadOnly] private Vector3 m_DefCardPosition;

    [Header("SavedActions")]
    private System.Action<Vector3> m_ActivateCardDelegate;
    private System.Action m_ActivateCardEffectsDelegate;
    private System.Action m_DiscardCardDelegate;
    private System.Action m_DrawCardDelegate;
    private System.Action m_PayUsageCostDelegate;

    [Header("Setting")]
    [SerializeField] private TG_SO_Settings m_Settings;

    [Header("Interactibility")]
    [SerializeField, ReadOnly] private bool m_Interactable = true;
    /// <summary>
    /// Pool flag: false while the card is lent out; Awake and OnDisable set it back to true.
    /// </summary>
    [SerializeField, ReadOnly] private bool m_CanBeReused = true;

    [Header("Others")]
    [SerializeField] private TG_SO_BattleResources m_BattleResources;
    [SerializeField] protected TG_SO_GameParameters m_GameParameters;
    public GetUsageCount m_GetUsageCount;
    /// <summary>
    /// Set once per drag when the threshold is first crossed, so slow motion starts once and is
    /// undone once on release.
    /// </summary>
    protected bool m_InSlowMo;

    /// <summary>
    /// Main panel world position captured when a play starts, before the panel is hidden.
    /// </summary>
    protected Vector3 m_LastVisualPos;

    #region Propertires

    /// <summary>
    /// ACCESSOR/MUTATOR Pattern is created for the Canvas component.
    /// </summary>
    public Canvas CardCavas { get => m_Canvas; set => m_Canvas = value; }
    /// <summary>
    /// ACCESSOR/MUTATOR Pattern is created for the LayoutElement component.
    /// </summary>
    protected LayoutElement LayoutElement { get => m_LayoutElement; set => m_LayoutElement = value; }
    /// <summary>
    /// ACCESSOR/MUTATOR Pattern is created for the m_CardComponents.
    /// </summary>
    public TG_CardComponents CardComponents { get => m_CardComponents; set => m_CardComponents = value; }
    /// <summary>
    /// ACCESSOR/MUTATOR Pattern is created for the min Y distancethat has to be reached to be able to activate the card.
    /// </summary>
    public float MinPosYDistToActivate { get => m_MinPosYDistToActivate; set => m_MinPosYDistToActivate = value; }
    /// <summary>
    /// ACCESSOR/MUTATOR Pattern is created for the y axis offset's value when the card is at the hovered state.
    /// </summary>
    public float HoveredOffsetPosY { get => m_HoveredOffsetPosY; set => m_HoveredOffsetPosY = value; }
    /// <summary>
    /// ACCESSOR/MUTATOR Pattern is created for the m_DefaultSortingOrder.
    /// </summary>
    public int DefaultSortingOrder { get => m_DefaultSortingOrder; set => m_DefaultSortingOrder = value; }
    /// <summary>
    /// ACCESSOR/MUTATOR Pattern is created for the m_SelectedSortingOrder.
    /// </summary>
    public int SelectedSortingOrder { get => m_SelectedSortingOrder; set => m_SelectedSortingOrder = value; }
    /// <summary>
    /// ACCESSOR/MUTATOR Pattern is created for the default card's pasition that is set in the UI HorizontalLayoutGroup component.
    /// </summary>
    public Vector3 DefCardPosition { get => m_DefCardPosition; set => m_DefCardPosition = value; }
    /// <summary>
    /// ACCESSOR/MUTATOR Pattern is created for the m_Interactable.
    /// </summary>
    public bool Interactable { get => m_Interactable; set => m_Interactable = value; }
    /// <summary>
    /// ACCESSOR/MUTATOR Pattern is created for the m_CanBeReused.
    /// </summary>
    public bool CanBeReused { get => m_CanBeReused; set => m_CanBeReused = value; }
    /// <summary>
    /// ACCESSOR/MUTATOR Pattern is created for the m_ActivateCardDelegate.
    /// </summary>
    public System.Action<Vector3> ActivateCardDelegate { get => m_ActivateCardDelegate; set => m_ActivateCardDelegate = value; }
    /// <summary>
    /// ACCESSOR/MUTATOR Pattern is created for the m_ActivateCardEffectsDelegate.
    /// </summary>
    public System.Action ActivateCardEffectsDelegate { get => m_ActivateCardEffectsDelegate; set => m_ActivateCardEffectsDelegate = value; }
    /// <summary>
    /// ACCESSOR/MUTATOR Pattern is created for the m_DiscardCardDelegate.
    /// </summary>
    public System.Action DiscardCardDelegate { get => m_DiscardCardDelegate; set => m_DiscardCardDelegate = value; }
    /// <summary>
    /// ACCESSOR/MUTATOR Pattern is created for the m_DrawCardDelegate.
    /// </summary>
    public System.Action DrawCardDelegate { get => m_DrawCardDelegate; set => m_DrawCardDelegate = value; }
    /// <summary>
    /// ACCESSOR/MUTATOR Pattern is created for the m_PayUsageCostDelegate.
    /// </summary>
    public System.Action PayUsageCostDelegate { get => m_PayUsageCostDelegate; set => m_PayUsageCostDelegate = value; }
    /// <summary>
    /// ACCESSOR/MUTATOR Pattern is created for the ScriptableObject type BattleResources.
    /// </summary>
    public TG_SO_BattleResources BattleResources { get => m_BattleResources; set => m_BattleResources = value; }
    /// <summary>
    /// ACCESSOR/MUTATOR Pattern is created for the ScriptableObject type CardUISettings that holds card bg and status sprites.
    /// </summary>
    public TG_SO_CardUISettings CardSprites { get => m_CardSprites; set => m_CardSprites = value; }

    #endregion
    /// <summary>
    /// Puts the card at rest and marks it free for the pool before any use; this needs the
    /// serialized canvas and card components to be assigned.
    /// </summary>
    protected virtual void Awake()
    {
        ResetCardState();
        CanBeReused = true;
    }
    protected virtual void OnEnable()
    {
        ResetCardState();
        // Subscribed here and removed in OnDisable, so only enabled cards refresh text on a
        // language change and subscriptions don't pile up as the card is reused.
        m_Settings.m_ChangeLanguageCallback += UpdateCardName;
        m_Settings.m_ChangeLanguageCallback += UpdateCardDesc;
    }

    protected virtual void OnDisable()
    {
        ResetCardState();
        // Deactivation is how a card returns to the pool; DoPlayCard and the card area's
        // withoutActivation path both end with SetActive(false).
        CanBeReused = true;
        m_Settings.m_ChangeLanguageCallback -= UpdateCardName;
        m_Settings.m_ChangeLanguageCallback -= UpdateCardDesc;
    }

    public abstract void DisplayDataOnCard(TG_BattleCard battleCard);
    public abstract void UpdateCardName();
    public abstract void UpdateCardDesc();
    /// <summary>
    /// Example: with 3 mana, a cost of 3 enables the card and a cost of 4 disables it with the
    /// no-mana overlay.
    /// </summary>
    public void UpdateCardInteractibilityByCost(float usageCost)
    {
        
        float currentManaAmt = BattleResources.GetCurrentMana();
        if (currentManaAmt >= usageCost)
        {
            SetInteractibility(true);
        }
        else
        {
            SetInteractibility(false);
        }
    }
    public void UpdateCardCostTextColor(float currentUsageCost, float baseUsageCost)
    {
        // The cost shows green below the base cost, red above it and white when equal; for
        // example, current 2 against base 3 gives green.
        CardComponents.CostText.text = currentUsageCost.ToString();

        if (currentUsageCost < baseUsageCost)
        {
            CardComponents.CostText.color = Color.green;
        }
        else if (currentUsageCost > baseUsageCost)
        {
            CardComponents.CostText.color = Color.red;
        }
        else
        {
            CardComponents.CostText.color = Color.white;
        }
    }
    /// <summary>
    /// isSilence only picks the overlay sprite (Silence instead of NoMana). The overlay is shown
    /// exactly when value is false, and the sprite is assigned even when the overlay is being
    /// hidden.
    /// </summary>
    public virtual void SetInteractibility(bool value, bool isSilence = false)
    {
        Interactable = value;

        if (isSilence)
        {
            CardComponents.DisabledImage.GetComponent<Image>().sprite = CardSprites.Silence;
        }
        else
        {
            CardComponents.DisabledImage.GetComponent<Image>().sprite = CardSprites.NoMana;
        }
        
        CardComponents.DisabledImage.gameObject.SetActive(!value);
    }

    protected virtual IEnumerator DoPlayCard(Vector3 hitPoint)
    {
        // Captured before hiding, so the pile animations started later begin where the card was
        // last visible.
        m_LastVisualPos = m_CardComponents.MainPanel.transform.position;

        CardComponents.MainPanel.SetActive(false);

        // Waits one frame after hiding the panel before any game logic runs.
        yield return null;

        //call actions
        PayUsageCostDelegate.Invoke();
        // The object must stay active until the last step, because deactivating it would stop this
        // coroutine.
        DiscardCardDelegate.Invoke();
        DrawCardDelegate.Invoke();

        // Moving to the end of the sibling list and leaving the layout lets the rest of the hand
        // close the gap while this hidden card finishes activating.
        transform.SetSiblingIndex(99);
        LayoutElement.ignoreLayout = true;

        // Read once, after the draw, so the activation loop and the effects loop use the same
        // count.
        int usageCount = m_GetUsageCount();
        for (int i = 0; i < usageCount; i++)
        {
            ActivateCardDelegate.Invoke(hitPoint);
            // Waits 0.3 s of scaled time between activations; OnPointerUp restored Time.timeScale
            // to 1 before starting this coroutine.
            yield return new WaitForSeconds(0.3f);
        }

        // Effects run only after every activation has been issued, back to back within one frame.
        for (int i = 0; i < usageCount; i++)
        {
            ActivateCardEffectsDelegate.Invoke();
        }

        // Triggers OnDisable, which resets the card and returns it to the pool.
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Completing the zoom tween fires its OnComplete, which also clears the field; the move tween
    /// is killed instead, so it stops short of its hovered target. Position, scale, sorting order
    /// and highlighter are then forced back to rest regardless.
    /// </summary>
    protected void ResetCardState()
    {
        if (m_ZoomTween != null)
        {
            m_ZoomTween.Complete();
            m_ZoomTween = null;
        }

        if (m_MoveTween != null)
        {
            m_MoveTween.Kill();
            m_MoveTween = null;
        }

        CardCavas.sortingOrder = DefaultSortingOrder;
        CardComponents.MainPanel.transform.localPosition = DefCardPosition;
        CardComponents.MainPanel.transform.localScale = Vector3.one * m_DefSize;
        CardComponents.Highlighter.SetActive(false);
    }

    public Vector3 GetCardVisualPosition()
    {
        // Returns the position captured when the card was last played, not the live transform;
        // before any play it is Vector3.zero.
        return m_LastVisualPos;
    }

    /// <summary>
    /// Besides raising the sorting order, turns off the camera controller's mouse control so a
    /// press or drag on the card doesn't also steer the camera; OnPointerUp turns it back on.
    /// </summary>
    public virtual void OnPointerDown(PointerEventData eventData)
    {
        if (Interactable)
        {
            CardCavas.sortingOrder = SelectedSortingOrder;
            TG_IsometricCameraController.Instance.SetMouseControl(false);
        }
    }

    public virtual void OnPointerEnter(PointerEventData eventData)
    {
        // Runs even when the card is not interactable, so an unaffordable card still previews on
        // hover.
        CardCavas.sortingOrder = SelectedSortingOrder;

        // An unfinished zoom is completed before a new one is started.
        if (m_ZoomTween != null && !m_ZoomTween.IsComplete())
        {
            m_ZoomTween.Complete();
        }

        m_ZoomTween = CardComponents.MainPanel.transform.DOScale(m_ZoomSize, m_ZoomSpeed);
        m_ZoomTween.stringId = "card zoom in";
        m_ZoomTween.OnComplete(() => { m_ZoomTween = null; });
        m_ZoomTween.Play();

        if (m_MoveTween != null && !m_MoveTween.IsComplete())
        {
            m_MoveTween.Kill();
        }
        // The target is the current local position plus the offset; for example, resting at local
        // y 0 with an offset of 200, the panel rises to y 200.
        Vector3 newCardPos = CardComponents.MainPanel.transform.localPosition;
        newCardPos.y += HoveredOffsetPosY;
        m_MoveTween = CardComponents.MainPanel.transform.DOLocalMove(newCardPos, m_ZoomSpeed);
        m_MoveTween.stringId = "card move up";
        m_MoveTween.OnComplete(() => { m_MoveTween = null; });
        m_MoveTween.Play();
    }

    public virtual void OnPointerExit(PointerEventData eventData)
    {
        ResetCardState();
    }

    public virtual void OnPointerUp(PointerEventData eventData)
    {
        // Slow motion is undone before the outcome is decided, so a play coroutine starts at
        // normal time.
        if (Interactable)
        {
            if (m_InSlowMo)
            {
                Time.timeScale = 1f;

                TG_AudioManager.Instance.InBattleSnapshot.TransitionTo(0.3f);
                
                TG_IsometricCamera.Instance.AdjustSaturation(0f);

                m_InSlowMo = false;
            }
            // Uses the same threshold as OnDrag. Releasing a drag at or above it plays the card, and
            // anything else snaps it back.
            if (eventData.dragging && CardComponents.MainPanel.transform.localPosition.y - DefCardPosition.y >= MinPosYDistToActivate)
            {
                // eventData.position is the screen position of the release, and it is passed as
                // the hit point to every activation.
                StartCoroutine(DoPlayCard(eventData.position));
            }
            else
            {
                // A release below the threshold, or a press released without dragging, snaps the
                // card back and shows the panel again.
                ResetCardState();
                CardComponents.MainPanel.SetActive(true);
            }

            TG_IsometricCameraController.Instance.SetMouseControl(true);
        }
    }

    public virtual void OnDrag(PointerEventData eventData)
    {
        if (Interactable)
        {
            // Running tweens are stopped so they don't fight the direct position write below.
            if (m_ZoomTween != null)
            {
                m_ZoomTween.Complete();
                m_ZoomTween = null;
            }

            if (m_MoveTween != null)
            {
                m_MoveTween.Kill();
                m_MoveTween = null;
            }

            // Measured before the panel is moved to the pointer, so it reflects the previous drag
            // position. Example: with DefCardPosition.y 0 and a threshold of 2, a panel at local y
            // 150 gives 150, which starts slow motion and lights the highlighter.
            float posYDist = CardComponents.MainPanel.transform.localPosition.y - DefCardPosition.y;
            if (posYDist >= MinPosYDistToActivate && !m_InSlowMo)
            {
                Time.timeScale = m_GameParameters.BATTLE_SLOWMO_VALUE;

                TG_AudioManager.Instance.BattleSloMoSnapshot.TransitionTo(1.3f);

                TG_IsometricCamera.Instance.AdjustSaturation(-50f);

                m_InSlowMo = true;
            }

            CardCavas.sortingOrder = SelectedSortingOrder;
            // Follows the pointer by writing its screen position into the panel's world position.
            CardComponents.MainPanel.transform.position = eventData.position;
            CardComponents.Highlighter.SetActive(posYDist >= MinPosYDistToActivate);

            TG_IsometricCameraController.Instance.SetMouseControl(false);

            //the zoom anim is played again
            m_ZoomTween = CardComponents.MainPanel.transform.DOScale(0.5f, 0f);
            // This zero-duration tween shrinks the dragged card to scale 0.5 at once;
            // ResetCardState later restores m_DefSize.
            m_ZoomTween.stringId = "card zoom in";
            m_ZoomTween.OnComplete(() => { m_ZoomTween = null; });
            m_ZoomTween.Play();
        }
    }
}

/*
 * Drives a detail panel that shows one large preview card for a squad, spell or utility item, plus
 * a command button and a full-detail button, and slides the panel sideways with DOTween. Each
 * Assign...ToPreview call shows exactly one of the three preview buttons, fills it from the given
 * data and routes hover enter and exit to the shared tooltip manager. Callers supply button
 * behaviour as actions, and passing null to the command or full-detail setter hides that button.
 * The move methods read the panel's horizontal pivot to pick a left-side or right-side target and
 * disable both buttons first.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class TG_ItemDetailInfoUI : MonoBehaviour
{
    [SerializeField] private TG_SquadInventoryButton m_LargeSquadPreviewButton;
    [SerializeField] private TG_SpellInventoryButton m_LargeSpellPreviewButton;
    [SerializeField] private TG_UtilityInventoryButton m_LargeUtilityPreviewButton;

    [SerializeField] private RawImage m_RawImageObject;
    [SerializeField] private Image m_NormalImageObject;

    [SerializeField] private TG_Inventory_SquadDetailUI m_SquadCardDetailUI;
    [SerializeField] private TG_Inventory_SpellDetailUI m_SpellCardDetailUI;
    [SerializeField] private TG_Inventory_UtilityDetailUI m_UtilityCardDetailUI;
    [SerializeField] private TG_Inventory_RelicDetailUI m_RelicCardDetailUI;

    [SerializeField] private Button commandButton, fullDetailButton;
    [SerializeField] private Text commandButtonText;

    [SerializeField] private RectTransform choiceRectTransform;
    /// <summary>
    /// Local X targets for choiceRectTransform: the LEFT values apply when its pivot.x is exactly
    /// 0, the RIGHT values when pivot.x is exactly 1.
    /// </summary>
    private const float UNSELECTED_RIGHT_POSITION = 3000f;
    private const float UNSELECTED_LEFT_POSITION = -600f;
    private const float CENTER_POSITION_LEFT = 730f;
    private const float CENTER_POSITION_RIGHT = 1200f;

    #region Getter Setter

    public TG_Inventory_SquadDetailUI SquadCardDetailUI { get => m_SquadCardDetailUI; set => m_SquadCardDetailUI = value; }
    public TG_Inventory_SpellDetailUI SpellCardDetailUI { get => m_SpellCardDetailUI; set => m_SpellCardDetailUI = value; }
    public TG_Inventory_RelicDetailUI RelicCardDetailUI { get => m_RelicCardDetailUI; set => m_RelicCardDetailUI = value; }
    public TG_Inventory_UtilityDetailUI UtilityCardDetailUI { get => m_UtilityCardDetailUI; set => m_UtilityCardDetailUI = value; }

    public RawImage RawImageObject { get => m_RawImageObject; set => m_RawImageObject = value; }
    public Image NormalImageObject { get => m_NormalImageObject; set => m_NormalImageObject = value; }

    #endregion

    #region Public Functions
    /// <summary>
    /// Only the squad preview receives the model viewer and the initViewer flag, and only its card
    /// animation is paused right after the data is drawn; spell and utility previews keep
    /// animating.
    /// </summary>
    public void AssignSquadToPreview(TG_SO_SquadData squadData, TG_UnitModelViewer modelViewer, bool initViewer, Action previewButtonClickAction = null)
    {
        m_LargeSquadPreviewButton.gameObject.SetActive(true);
        m_LargeSpellPreviewButton.gameObject.SetActive(false);
        m_LargeUtilityPreviewButton.gameObject.SetActive(false);

        m_LargeSquadPreviewButton.Init(squadData, null, modelViewer, initViewer);
        m_LargeSquadPreviewButton.UpdateButtonWithAssignedData();
        m_LargeSquadPreviewButton.PauseCardAnimation();

        // Assigning with = replaces the previous hover handlers, and the lambdas capture
        // squadData, so hovering always shows the tooltip for the most recently assigned squad.
        m_LargeSquadPreviewButton._mouseEnterAction = (a, b) =>
        {
            MyTools_GenericSingleton<TG_TooltipManager>.Instance.ShowTooltipSquad(squadData, false);
        };

        m_LargeSquadPreviewButton._mouseExitAction = () =>
        {
            MyTools_GenericSingleton<TG_TooltipManager>.Instance.HideTooltips();
        };

        // With no click action given, the handler set by an earlier call stays on the button
        // rather than being cleared; the same holds for the spell and utility previews.
        if (previewButtonClickAction != null)
        {
            m_LargeSquadPreviewButton._mouseClickAction = (a, b) =>
            {
                previewButtonClickAction();
            };
        }
    }

    public void AssignSpellToPreview(TG_SO_SpellData spellData, Action previewButtonClickAction = null)
    {
        m_LargeSquadPreviewButton.gameObject.SetActive(false);
        m_LargeSpellPreviewButton.gameObject.SetActive(true);
        m_LargeUtilityPreviewButton.gameObject.SetActive(false);

        m_LargeSpellPreviewButton.Init(spellData, null);
        m_LargeSpellPreviewButton.UpdateButtonWithAssignedData();
        m_LargeSpellPreviewButton._mouseEnterAction = (a, b) =>
        {
            MyTools_GenericSingleton<TG_TooltipManager>.Instance.ShowTooltipSpell(spellData, false);
        };

        m_LargeSpellPreviewButton._mouseExitAction = () =>
        {
            MyTools_GenericSingleton<TG_TooltipManager>.Instance.HideTooltips();
        };

        if (previewButtonClickAction != null)
        {
            m_LargeSpellPreviewButton._mouseClickAction = (a, b) =>
            {
                previewButtonClickAction();
            };

        }
    }

    public void AssignUtilityToPreview(TG_SO_UtilityCardData utilityCardData, Action previewButtonClickAction = null)
    {
        m_LargeSquadPreviewButton.gameObject.SetActive(false);
        m_LargeSpellPreviewButton.gameObject.SetActive(false);
        m_LargeUtilityPreviewButton.gameObject.SetActive(true);

        m_LargeUtilityPreviewButton.Init(utilityCardData, null);
        m_LargeUtilityPreviewButton.UpdateButtonWithAssignedData();
        m_LargeUtilityPreviewButton._mouseEnterAction = (a, b) =>
        {
            MyTools_GenericSingleton<TG_TooltipManager>.Instance.ShowTooltipUtility(utilityCardData, false);
        };

        m_LargeUtilityPreviewButton._mouseExitAction = () =>
        {
            MyTools_GenericSingleton<TG_TooltipManager>.Instance.HideTooltips();
        };

        if (previewButtonClickAction != null)
        {
            m_LargeUtilityPreviewButton._mouseClickAction = (a, b) =>
            {
                previewButtonClickAction();
            };
        }
    }

    public void ChangeCommandButtonText(string commandTextString)
    {
        commandButtonText.text = commandTextString;
    }

    /// <summary>
    /// RemoveAllListeners drops only listeners added from code, so repeated calls swap the action
    /// instead of stacking it, while listeners set up in the Inspector stay. A null action hides
    /// the button entirely.
    /// </summary>
    public void AssignActionToCommandButton(Action commandButtonAction)
    {
        commandButton.onClick.RemoveAllListeners();
        if (commandButtonAction != null)
        {
            commandButton.gameObject.SetActive(true);
            commandButton.onClick.AddListener(() =>
            {
                commandButtonAction();
            });
        }
        else
        {
            commandButton.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Same pattern as the command button: earlier code-added listeners are removed, then the
    /// button is shown with the new action or hidden when the action is null.
    /// </summary>
    public void AssignActionToFullDetailButton(Action fullDetailButtonAction)
    {
        fullDetailButton.onClick.RemoveAllListeners();
        if (fullDetailButtonAction != null)
        {
            fullDetailButton.gameObject.SetActive(true);
            fullDetailButton.onClick.AddListener(() =>
            {
                fullDetailButtonAction();
            });
        }
        else
        {
            fullDetailButton.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The check uses Unity's object truthiness, so a destroyed viewer also counts as absent;
    /// nulling the reference afterwards makes a second call do nothing.
    /// </summary>
    public void DeactivateUnitPreviewButtonModel()
    {
        if (m_LargeSquadPreviewButton.UnitModelViewer)
        {
            m_LargeSquadPreviewButton.UnitModelViewer.gameObject.SetActive(false);
            m_LargeSquadPreviewButton.UnitModelViewer = null;
        }
    }

    /// <summary>
    /// Tweens local X over one second with an exponential ease, to -600 for a left pivot or 3000
    /// for a right pivot; any other pivot leaves the panel in place. The buttons stay
    /// non-interactable afterwards until SetInteractable(true) is called.
    /// </summary>
    public void MoveOutsideScreen()
    {
        SetInteractable(false);
        if (choiceRectTransform.pivot.x == 0)
        {
            Debug.Log("move outside left");
            choiceRectTransform.DOLocalMoveX(UNSELECTED_LEFT_POSITION, 1).SetEase(Ease.InOutExpo);
        }
        else if (choiceRectTransform.pivot.x == 1)
        {
            Debug.Log("move outside right");
            choiceRectTransform.DOLocalMoveX(UNSELECTED_RIGHT_POSITION, 1).SetEase(Ease.InOutExpo);
        }
    }
    /// <summary>
    /// Moves over one second with DOTween's default ease, to 730 for a left pivot or 1200 for a
    /// right pivot. Nothing here re-enables the buttons, so SetInteractable must be called
    /// separately.
    /// </summary>
    public void MoveToCenter()
    {
        SetInteractable(false);
        if (choiceRectTransform.pivot.x == 0)
        {
            Debug.Log("move center left");
            choiceRectTransform.DOLocalMoveX(CENTER_POSITION_LEFT, 1);
        }
        else if (choiceRectTransform.pivot.x == 1)
        {
            Debug.Log("move center right");
            choiceRectTransform.DOLocalMoveX(CENTER_POSITION_RIGHT, 1);
        }
    }
    #endregion

    /// <summary>
    /// Defaults to true, so a bare SetInteractable() call re-enables both buttons after a move.
    /// </summary>
    public void SetInteractable(bool status = true)
    {
        fullDetailButton.interactable = status;
        commandButton.interactable = status;
    }
}

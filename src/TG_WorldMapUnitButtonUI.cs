/*
 * Shows one squad slot on the world map, with its icon, level, experience and highlight. It
 * reports pointer enter and exit to actions supplied by its owner through Init. Data is attached
 * with AssignData and drawn by UpdateButtons, while ClearData returns the slot to its empty look.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TG_WorldMapUnitButtonUI : MonoBehaviour
{
    /// <summary>
    /// Slot position passed back through _mouseEnterAction so the owner can find this button.
    /// </summary>
    public int _index;
    [HideInInspector] public Action<int, TG_SO_SquadData> _mouseEnterAction;
    [HideInInspector] public Action _mouseExitAction;
    public Image unitImage;
    public Text levelText;
    public Image expFillBar;
    public Text expText;
    public Image highlightImage;
 
    [SerializeField]
    private TG_SO_SquadData assignedSquadData;
    [SerializeField] private TG_SquadSaveData assignedSaveData;

    [SerializeField]private EventTrigger eventTrigger;
    
 


 

    /// <summary>
    /// Must run before any pointer event reaches the button, because OnExit calls _mouseExitAction
    /// without a null check.
    /// </summary>
    public void Init(int index, Action<int, TG_SO_SquadData> mouseEnterAction, Action mouseExitAction)
    {
        _index = index;
        _mouseEnterAction = mouseEnterAction;
        _mouseExitAction = mouseExitAction; 
    }

    private void Start()
    {
        //mouse enter 
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.PointerEnter;
        entry.callback.AddListener((eventData) => { OnEnter(); });
        eventTrigger.triggers.Add(entry);

        //mouse exit
        EventTrigger.Entry exitEntry = new EventTrigger.Entry();
        exitEntry.eventID = EventTriggerType.PointerExit;
        exitEntry.callback.AddListener((eventData) => { OnExit(); });
        eventTrigger.triggers.Add(exitEntry);
        
        // Every slot starts with its highlight hidden.
        DehighlightButton();
    }

    public void AssignData(TG_SO_SquadData squadData, TG_SquadSaveData squadSaveData)
    {
        assignedSquadData = squadData;
        assignedSaveData = squadSaveData;
    }

    public void UpdateButtons()
    {
         
        unitImage.enabled = true;
        // Requires assigned squad data; on an empty slot, assignedSquadData is null and this line
        // throws.
        unitImage.sprite = assignedSquadData.CardIcon;
        levelText.text = "Lv. " + assignedSquadData.CardLevel;
    }

    public void ClearData()
    {
        assignedSquadData = null;
        assignedSaveData = null;
        
        unitImage.sprite = null;
        unitImage.enabled = false;
    
        expText.text = "";
        expFillBar.fillAmount = 0;
        // The empty look shows no icon, no experience and the label "EMPTY".
        levelText.text = "EMPTY";
        
    }
    
    public void OnEnter()
    {
            
        // Empty slots show no details on hover, but OnExit still fires for them.
        if (assignedSquadData != null)
        {
              
            _mouseEnterAction(_index, assignedSquadData);
        }
    }

    public void OnExit()
    {
        _mouseExitAction();
    }

    public TG_SO_UnitArchetype GetAssignedSquadDataArchetype()
    {
        if (assignedSquadData != null)
        {
            return assignedSquadData.Archetype;
        }

        // Empty slots return null, so a null archetype matches every empty slot in
        // StartHighlightUnit.
        return null;
    }
    
    public void HighlightButton()
    {
        highlightImage.gameObject.SetActive(true); 
    }
    
    public void DehighlightButton()
    {
        highlightImage.gameObject.SetActive(false);
    }
    
}

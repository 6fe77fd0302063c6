/*
 * Manages the row of squad slot buttons on the world map and the detail box shown on hover.
 * CreateButtonSlot grows the pool of slot buttons, and each new button is wired back to
 * ShowDetailCardInfo and HideDetailCardInfo. Highlighting marks every slot whose squad has a given
 * archetype until StopHighlightUnit clears all of them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Sirenix.OdinInspector;

public class TG_WorldMapUnitUI : MonoBehaviour
{
       
    public TG_SO_GameParameters gameParameters;

    [SerializeField]
    private GameObject worldMapUnitButtonPrefab;

    public TG_SO_SquadDatabase squadDatabase;


    [SerializeField]
    private TG_Inventory_SquadDetailUI cardDetailInfo;

    public List<TG_WorldMapUnitButtonUI> worldMapUnitButtonUIList = new List<TG_WorldMapUnitButtonUI>();
    public Canvas mainCanvas;
    public void CreateButtonSlot(int slotAmount)
    {
        for (int i = 0; i < slotAmount; i++)
        {
            // Creates only the missing slots and never removes any. For example, with 3 existing
            // buttons and slotAmount 5, it creates slots 3 and 4. Each slot index equals its
            // position in the list.
            if(i> worldMapUnitButtonUIList.Count-1)
            {
                TG_WorldMapUnitButtonUI newUI = Instantiate(worldMapUnitButtonPrefab, this.transform).GetComponent<TG_WorldMapUnitButtonUI>();
                newUI.Init(i, ShowDetailCardInfo, HideDetailCardInfo);
                worldMapUnitButtonUIList.Add(newUI);
            }
        }
    }

    public void ShowDetailCardInfo(int index, TG_SO_SquadData squadData)
    {
        cardDetailInfo.gameObject.SetActive(true);

        float detailBoxHeight = cardDetailInfo.GetComponent<RectTransform>().rect.height;

        float hoveredButtonHeight = worldMapUnitButtonUIList[index].GetComponent<RectTransform>().rect.height;
        
        float marginSpace = 10;
        
        // Rect heights are in canvas units, while positions are in world space, so each offset is
        // scaled by the canvas Y scale.
        float detailBoxYSpace = detailBoxHeight / 2 * mainCanvas.GetComponent<RectTransform>().localScale.y;
        float hoveredButtonYSpace = hoveredButtonHeight / 2 * mainCanvas.GetComponent<RectTransform>().localScale.y;
        float marginSpaceScaled = marginSpace * mainCanvas.GetComponent<RectTransform>().localScale.y;
        
        // Places the box's centre above the button's centre. For example, a box height of 200, a
        // button height of 100 and a scale of 0.5 give 50 + 25 + 5 = 80 units above the button.
        cardDetailInfo.transform.position = new Vector3(worldMapUnitButtonUIList[index].transform.position.x, worldMapUnitButtonUIList[index].transform.position.y + detailBoxYSpace + hoveredButtonYSpace + marginSpaceScaled, worldMapUnitButtonUIList[index].transform.position.z);

        cardDetailInfo.AssignStats(squadData, null);
    }
    public void HideDetailCardInfo()
    {
        cardDetailInfo.gameObject.SetActive(false);
    }

    public void StartHighlightUnit(TG_SO_UnitArchetype archetype)
    {
        foreach(TG_WorldMapUnitButtonUI squadButton in worldMapUnitButtonUIList)
        {
                // Archetypes are compared by reference. Slots that are already highlighted stay
                // highlighted until StopHighlightUnit runs.
                if(squadButton.GetAssignedSquadDataArchetype() == archetype)
                {
                    squadButton.HighlightButton();
                }
        }
    }

    public void StopHighlightUnit()
    {
        foreach (TG_WorldMapUnitButtonUI squadButton in worldMapUnitButtonUIList)
        {
            squadButton.DehighlightButton();
        }
    }


}

/*
 * Reward icon that stores a level number, shows or hides an unlocked overlay image, and forwards
 * pointer enter and exit events to callbacks that other code assigns.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TG_LevelUpRewardsIconScript : MonoBehaviour, TG_ITooltipable, IPointerEnterHandler, IPointerExitHandler
{
    int m_Level;
    public int Level
    {
        get
        {
            return m_Level;
        }
        set
        {
            m_Level = value;
        }
    }

    public Image unlockedIconImage;

    public Action _mouseEnterAction;
    public Action _mouseExitAction;

    public void ShowUnlockedIcon()
    {
        unlockedIconImage.gameObject.SetActive(true);
    }
    public void HideUnlockedIcon()
    {
        unlockedIconImage.gameObject.SetActive(false);
    }

    /// <summary>
    /// Both pointer handlers do nothing when no callback has been assigned.
    /// </summary>
    public void OnPointerEnter(PointerEventData eventData)
    {
        if(_mouseEnterAction != null)
        {
            _mouseEnterAction();
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (_mouseExitAction != null)
        {
            _mouseExitAction();
        }
    }
}

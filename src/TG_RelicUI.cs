/*
 * One relic icon in the battle UI. Init stores the relic, names the GameObject after it and shows
 * it. The two Play methods forward to the notification component, and hovering shows or hides the
 * relic tooltip through the tooltip manager.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TG_RelicUI : MonoBehaviour, TG_ITooltipable, IPointerEnterHandler, IPointerExitHandler
{
    [Header("Data")]
    [SerializeField]
    [Sirenix.OdinInspector.ReadOnly] 
    private TG_SO_RelicData m_RelicData;

    [Header("UI Components")] 
    [SerializeField] private Image m_RelicImage;
    [SerializeField] private TG_BattleIconNotif m_BattleIconNotif;
    
    
    public void Init(TG_SO_RelicData relicData, bool isInvoked)
    {
        m_RelicData = relicData;
        this.gameObject.name = relicData.RelicName;
        
        // With no icon, neither the sprite nor the notification component is set up, yet the
        // object is still shown.
        if (m_RelicData.RelicIcon)
        {
            m_RelicImage.sprite = m_RelicData.RelicIcon;
            m_BattleIconNotif.Init(m_RelicImage, isInvoked);
        }

        gameObject.SetActive(true);
    }

    public void PlayRelicActivationAnim()
    {
        m_BattleIconNotif.PlayAnim(m_RelicImage, true);
    }

    public void PlayRelicDeactivationAnim()
    {
        m_BattleIconNotif.PlayAnim(m_RelicImage, false);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        MyTools_GenericSingleton<TG_TooltipManager>.Instance.ShowTooltipRelic(m_RelicData);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        MyTools_GenericSingleton<TG_TooltipManager>.Instance.HideTooltips();
    }
}

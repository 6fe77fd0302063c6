using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The battle tutorial: its pages, and the event passage whose battle shows them.
/// </summary>
[CreateAssetMenu(fileName = "BattleTutorialData", menuName = "Data/BattleTutorialData")]
public class TG_SO_BattleTutorialData : ScriptableObject
{
    [Header("Pages")]
    [SerializeField]
    private List<TG_BattleTutorialData> m_TutorialDataList = new List<TG_BattleTutorialData>();
    public List<TG_BattleTutorialData> TutorialDataList => m_TutorialDataList;

    /// <summary>
    /// Compared with TG_EventUI.currentPassageName when a battle starts from an event.
    /// </summary>
    [Header("Trigger")]
    public string m_TutorialEventName;
}

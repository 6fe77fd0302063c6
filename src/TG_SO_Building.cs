/*
 * Groups a building's name, stats, behavior state, attack behavior, building type and capture
 * flag, each exposed through a read-write property.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "TG_SO_Building", menuName = "Data/Building")]
public class TG_SO_Building : ScriptableObject
{
    [SerializeField]
    private string m_BuildingName;

    /// <summary>
    /// Header only adds an Inspector label above the following field and has no effect on
    /// serialization or on the values stored.
    /// </summary>
    [Header("Stats")]
    [SerializeField]
    private TG_BuildingStats m_BuildingStats;

    [Header("Behavior")]
    [SerializeField]
    private TG_SO_State m_BuildingBehavior;
    [SerializeField]
    private TG_SO_BuildingAttack m_AttackBehavior;

    [SerializeField]
    private TG_BuildingType m_BuildingType;
    [SerializeField]
    private bool m_CanBeCaptured;

    public string BuildingName { get => m_BuildingName; set => m_BuildingName = value; }
    public TG_BuildingStats BuildingStats { get => m_BuildingStats; set => m_BuildingStats = value; }
    public TG_BuildingType BuildingType { get => m_BuildingType; set => m_BuildingType = value; }
    public bool CanBeCaptured { get => m_CanBeCaptured; set => m_CanBeCaptured = value; }
    public TG_SO_State BuildingBehavior {get => m_BuildingBehavior;set => m_BuildingBehavior = value;}
    public TG_SO_BuildingAttack AttackBehavior {get => m_AttackBehavior;set => m_AttackBehavior = value;}

    public void InitializeData()
    {
        
    }

}

/*
 * Unit stats extending TG_BasicStats with a level, a move speed that defaults to 2, and a minimum
 * distance from the leader that defaults to TG_MinMax(1, 5).
 */
using UnityEngine;

[System.Serializable]
public class TG_UnitStats : TG_BasicStats
{
    [SerializeField]
    int m_Level;

    public float MoveSpeed { get => m_MoveSpeed; set => m_MoveSpeed = value; }
    [Header("Movement Stats")]
    [SerializeField]
    private float m_MoveSpeed = 2;

    public TG_MinMax MinDistanceWithLeader { get => m_MinDistanceWithLeader; set => m_MinDistanceWithLeader = value; }
    [SerializeField] private TG_MinMax m_MinDistanceWithLeader = new TG_MinMax(1, 5);

    public int Level { get => m_Level; set => m_Level = value; }
}

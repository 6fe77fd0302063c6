/*
 * Holds a unit's health, armor and view distance behind read-write properties; view distance
 * starts at 10 and the other two at zero.
 */
using UnityEngine;

public class TG_BasicStats
{
    [SerializeField]
    [Header("Defensive Stats")]
    int m_HealthPoint;
    public int HealthPoint { get{ return m_HealthPoint; } set { m_HealthPoint = value; } }
    [SerializeField]
    float m_Armor;
    public float Armor { get { return m_Armor; } set { m_Armor = value; } }

    [SerializeField]
    [Space(10)]
    [Header("Offensive Stats")]
    float m_ViewDistance = 10;
    public float ViewDistance { get { return m_ViewDistance; } set { m_ViewDistance = value; } }
}

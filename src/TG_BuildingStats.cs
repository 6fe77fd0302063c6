/*
 * Serializable building stats adding mana generation to the basic stats; TG_Building passes both
 * values through its modifiers before paying out mana.
 */
using DG.Tweening;
using UnityEngine;

[System.Serializable]
public class TG_BuildingStats : TG_BasicStats
{
    [Header("Resource Parameters")]
    [SerializeField] private float m_ManaGenerationRate;
    [SerializeField] private int m_ManaPerGeneration;

    public float ManaGenerationRate { get => m_ManaGenerationRate; set => m_ManaGenerationRate = value; }
    public int ManaPerGeneration { get => m_ManaPerGeneration; set => m_ManaPerGeneration = value; }
}

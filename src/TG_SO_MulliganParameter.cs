using UnityEngine;

/// <summary>
/// Tuning of the battle's redraw button: a base cooldown and two prices, one while cooling down and
/// one when ready, each growing by its increment with every use.
/// </summary>
[CreateAssetMenu(fileName = "TG_SO_MulliganParameter", menuName = "TG_ScriptableObject/MulliganParameter")]
public class TG_SO_MulliganParameter : ScriptableObject
{
    [Header("Cooldown")]
    [SerializeField] private float m_Cooldown = 10f;
    [SerializeField] private float m_CooldownIncrementalValue;

    [Header("Price")]
    // A price of zero or less is free and hides its cost panel.
    [SerializeField] private int m_NormalPrice;
    [SerializeField] private int m_NormalPriceIncrementalValue;
    [SerializeField] private int m_CooldownPrice;
    [SerializeField] private int m_CooldownPriceIncrementalValue;
    // When on, the cooldown price falls toward zero while the cooldown runs.
    [SerializeField] private bool m_ReduceCooldownPrice;

    public float Cooldown => m_Cooldown;
    public float CooldownIncrementalValue => m_CooldownIncrementalValue;
    public int NormalPrice => m_NormalPrice;
    public int NormalPriceIncrementalValue => m_NormalPriceIncrementalValue;
    public int CooldownPrice => m_CooldownPrice;
    public int CooldownPriceIncrementalValue => m_CooldownPriceIncrementalValue;
    public bool ReduceCooldownPrice => m_ReduceCooldownPrice;
}

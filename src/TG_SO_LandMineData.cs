/*
 * Land-mine definition: an ID, a name, a prefab, an effect radius, a tick interval, a lifetime,
 * and a list of effect assets. ExecuteEffects runs every effect with the mine's position and this
 * asset's single radius. UpdateTick and LifeTime are only exposed here for other code to read.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "LandMineData", menuName = "Data/LandMine/Container")]
public class TG_SO_LandMineData : ScriptableObject
{
    [SerializeField]
    string m_DataID;

    [SerializeField]
    string m_DataName;

    [SerializeField]
    List<TG_SO_LandMineEffect> m_LandMineEffects = new List<TG_SO_LandMineEffect>();

    [SerializeField]
    float m_EffectRadius;

    [SerializeField]
    float m_UpdateTick;

    [SerializeField]
    float m_LifeTime;

    [SerializeField]
    GameObject m_Prefab;

    public float EffectRadius { get => m_EffectRadius; private set => m_EffectRadius = value; }
    public float UpdateTick { get => m_UpdateTick; private set => m_UpdateTick = value; }
    public float LifeTime { get => m_LifeTime; private set => m_LifeTime = value; }
    public GameObject Prefab { get => m_Prefab; private set => m_Prefab = value; }

    public void ExecuteEffects(Vector3 landMinePos)
    {
        // Effects run in list order; for example, a heal listed before a damage effect heals units
        // before they are damaged in the same call.
        for (int i = 0; i < m_LandMineEffects.Count; i++)
        {
            m_LandMineEffects[i].InvokeEffect(landMinePos, EffectRadius);
        }
    }
}

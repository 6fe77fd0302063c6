/*
 * Ability effect that places land mines around the casting unit when it starts. The land mine
 * manager singleton supplies random positions within the spawn radius, using the mine's effect
 * radius. It then spawns one mine of the configured data at each position.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "SpawnLandMine", menuName = "Data/Ability/Effect/SpawnLandMine")]
public class TG_SO_AbEf_SpawnLandMine : TG_SO_AbilityEffect
{
    [SerializeField] private TG_SO_LandMineData m_LandMineData;
    [SerializeField] private int m_LandMineCount = 1;
    [SerializeField] private float m_SpawnAreaRadius;

    public override void OnStart(TG_IHaveAbilities abilityUser)
    {
        var unitPos = ((TG_Unit)abilityUser).GetPosition();
        
        // Takes the caster's position, the spawn radius, the mine's effect radius and the mine
        // count.
        var posList = MyTools_GenericSingleton<TG_LandMineManager>.Instance.GetRandomLandMinePos(unitPos,
            m_SpawnAreaRadius,
            m_LandMineData.EffectRadius,
            m_LandMineCount);

        // Relies on the returned list holding at least m_LandMineCount positions; a shorter list
        // throws when indexed.
        for (int i = 0; i < m_LandMineCount; i++)
        {
            MyTools_GenericSingleton<TG_LandMineManager>.Instance.SpawnLandMine(m_LandMineData, posList[i]);
        }
    }

    public override void OnUpdate(TG_IHaveAbilities abilityUser)
    {
        
    }

    public override void OnEnd(TG_IHaveAbilities abilityUser)
    {
        
    }
}

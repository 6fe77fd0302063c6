/*
 * Test harness for ending a battle by hand: Win and Lose record the outcome in the shared
 * persistents and then return to the world map.
 */
using UnityEngine;

public class TG_BattleTest : MonoBehaviour
{
    public TG_SO_Persistents persistents;
    
    
    public void Win()
    {
        // The outcome is stored before the scene change is requested.
        persistents.battlePersistents.haveDoneBattle = true;
        persistents.battlePersistents.lastBattleResult = TG_BattlePersistents.BattleResult.WIN;
        MyTools_GenericSingleton<TG_ChangeScreen>.Instance.ChangeScreen(TG_SceneNames.WORLDMAP);
    }

    public void Lose()
    {
        persistents.battlePersistents.haveDoneBattle = true;
        persistents.battlePersistents.lastBattleResult = TG_BattlePersistents.BattleResult.LOSE;
        MyTools_GenericSingleton<TG_ChangeScreen>.Instance.ChangeScreen(TG_SceneNames.WORLDMAP);
    }
}

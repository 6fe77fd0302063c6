/*
 * Asset bundling state kept across scenes: the current scene name, battle persistents, an arcade
 * map list, and event persistents. These fields are editable in the inspector only while debug
 * mode is on. ResetPersistents resets battle and event state, creating fresh objects when either
 * is null. It leaves the scene name and the map list unchanged.
 */
using System.Collections.Generic;
using UnityEngine;
using Sirenix.OdinInspector;

[CreateAssetMenu(fileName = nameof(TG_SO_Persistents),menuName = "Persistents/General",order = 0)]
public class TG_SO_Persistents : ScriptableObject
{
    [SerializeField]
    bool m_DebugMode;

    [EnableIf("m_DebugMode")]
    public string currentSceneName;

    #region BATTLE DATA PERSISTENTS
    [EnableIf("m_DebugMode")]
    public TG_BattlePersistents battlePersistents = new TG_BattlePersistents();
    #endregion

    #region MAP DATA PERSISTENTS
    //Map
    [EnableIf("m_DebugMode")]
    public List<TG_SO_MapData> arcadeMapDataList;
    #endregion

    #region EVENT PERSISTENTS
    [EnableIf("m_DebugMode")]
    public TG_EventPersistents eventPersistents = new TG_EventPersistents();
    #endregion

    [EnableIf("m_DebugMode")]
    public void ResetPersistents()
    {
        if(battlePersistents == null)
        {
            battlePersistents = new TG_BattlePersistents();

        }
        else
        {
            // Reset clears the existing object in place, so any other code holding this same
            // battlePersistents reference sees the cleared values.
            battlePersistents.Reset();
        }

        if (eventPersistents == null)
        {
            eventPersistents = new TG_EventPersistents();
        }
        else
        {
            eventPersistents.Reset();
        }
    }

}

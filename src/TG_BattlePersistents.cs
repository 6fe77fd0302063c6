/*
 * Holds per-run battle state that a persistents asset carries between scenes. It stores the last
 * result, the chosen enemy army and spawn pattern, the player's deck, base health, the current
 * map, and the IDs of cards destroyed in battle. Reset clears this state for a new run.
 * RemoveDestroyedCardsFromSaveData passes each recorded card ID to the save data's discard call
 * and then empties the list.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class TG_BattlePersistents
{
    public enum BattleResult
    {
        NONE,
        WIN,
        LOSE
    }
    public BattleResult lastBattleResult;
    public bool haveDoneBattle;
    public TG_SO_EnemyArmyData enemyArmyData;
    public TG_SO_EnemySpawnPattern enemySpawnPattern;
    public List<TG_SO_CardData> playerDeckList;
    public int remainingBaseHealth;
    public int maxBaseHealth;
    public TG_SO_MapData currentMapData;

    [SerializeField]
    List<string> m_DestroyedCardList;
    public List<string> DestroyedCardList { get => m_DestroyedCardList; set => m_DestroyedCardList = value; }

    public bool m_ShowTutorialInBattle;

    public void Reset()
    {
        lastBattleResult = BattleResult.NONE;

        haveDoneBattle = false;
        if(enemyArmyData != null)
            enemyArmyData = null;
        if (enemySpawnPattern != null)
            enemySpawnPattern = null;
        // The deck list is cleared in place rather than replaced, so any other holder of the same
        // list reference also sees it emptied.
        if (playerDeckList != null)
            playerDeckList.Clear();

        currentMapData = null;

        DestroyedCardList.Clear();
        m_ShowTutorialInBattle = false;
    }

    public void RemoveDestroyedCardsFromSaveData()
    {
        // The list is cleared only after the loop ends, because removing entries from a list
        // inside a foreach over it throws.
        if(DestroyedCardList.Count > 0)
        {
            foreach (var cardId in DestroyedCardList)
            {
                MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.DiscardCardByID(cardId);
            }

            DestroyedCardList.Clear();
        }
        
    }

    
    
}

/*
 * Runs once when the game-over screen starts: it copies run counters from the saved game data into
 * the analytics manager and sends them when that manager exists, adds the EXP counted for the run
 * to the current commander, then deletes and unloads the save. Adding EXP starts a coroutine that
 * animates the level label and EXP bar from the commander's old EXP toward the new total, stepping
 * through each level-up. The main-menu button returns to the main menu scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TG_GameOverScreen : MonoBehaviour
{
    public TG_SO_CommanderManager commanderManager;

    public Button mainMenuButton;
    public Text currentLevelText;
    public Text expText;
    public Image progressImage;

    // Start is called before the first frame update
    void Start()
    {
        mainMenuButton.onClick.AddListener(ReturnToMainMenu);

        if (MyTools_GenericSingleton<TG_DeltaDNAManager>.Instance)
        {
            MyTools_GenericSingleton<TG_DeltaDNAManager>.Instance.gameAnalytics.battleAmount_Count = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.BattleAmount_Count;
            MyTools_GenericSingleton<TG_DeltaDNAManager>.Instance.gameAnalytics.restAmount_Count = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.RestAmount_Count;
            MyTools_GenericSingleton<TG_DeltaDNAManager>.Instance.gameAnalytics.upgradesDone_Count = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.UpgradesDone_Count;
            MyTools_GenericSingleton<TG_DeltaDNAManager>.Instance.gameAnalytics.chosenStartingRelicID = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.ChosenStartingRelicID;
            MyTools_GenericSingleton<TG_DeltaDNAManager>.Instance.gameAnalytics.playTime = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.PlayTime;

            MyTools_GenericSingleton<TG_DeltaDNAManager>.Instance.SendCurrentGameAnalytics();
        }

        // Must run before the save is unloaded below, because it reads the commander ID from the
        // loaded game data.
        CalculateScore();

        //Delete save data
        TG_SaveDataManager.DeleteGameDataByName(MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.saveDataName);
        MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.UnloadGameData();
    }

    public void CalculateScore()
    {
        string currentCommanderID = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.CommanderID;

        int finalScore = commanderManager.CountEXP();
        int initialScore = commanderManager.GetExpForCommander(currentCommanderID);
        int initialLevel = commanderManager.GetCommanderLevel(initialScore);

        StartCoroutine(LevelUpAnimation(initialLevel, finalScore, initialScore));
        // The animation got the starting EXP as an argument, so raising the stored EXP right after
        // starting the coroutine does not change what it shows.
        commanderManager.IncreaseCommanderExp(currentCommanderID, finalScore);
    }

    /// <summary>
    /// Levels are zero-based here: the label shows currentLevel + 1, and anything at maxLevel - 1
    /// or above shows as MAX. Worked example: 150 total EXP with 100 needed to reach the current
    /// level leaves 50 of a 100 step, so the bar starts at 0.5 and reads 50/100; a score of 80
    /// fills that bar, leaves 30 after the level-up, and the next pass fills toward 30 of the new
    /// level's need.
    /// </summary>
    IEnumerator LevelUpAnimation(int initialLevel, int finalScore, int totalCurrentExp)
    {
        int currentLevel = initialLevel;

        // Already at or past the cap: show MAX straight away with no animation.
        if (currentLevel >= commanderManager.maxLevel - 1)
        {
            expText.text = "MAX";
            currentLevelText.text = "Lv." + commanderManager.maxLevel;
            progressImage.fillAmount = 1;
        }
        else
        {
            int totalExpCurrentLevel = 0;
            int expNeededForNextLevel = 0;
            int expProgressToShow = 0;

            float sliderCurrentValue = 0;
            float sliderFinalValue = 0;
            float temp = totalCurrentExp;

            totalExpCurrentLevel = commanderManager.GetTotalExpNeededForLevel(currentLevel);
            // currentExp is a float, so the fill ratios computed from it use float division rather
            // than integer division.
            float currentExp = temp - totalExpCurrentLevel;
            expNeededForNextLevel = commanderManager.GetExpNeededForLevel(currentLevel + 1);

            currentLevelText.text = "Lv." + (currentLevel + 1);
            sliderCurrentValue = currentExp / expNeededForNextLevel;

            progressImage.fillAmount = sliderCurrentValue;
            expText.text = currentExp + "/" + expNeededForNextLevel;

            int remainingExp = finalScore;

            yield return new WaitForSeconds(0.5f);

            //Please note that this loop is for the if we got multiple level ups
            do
            {
                if (currentLevel >= commanderManager.maxLevel - 1)
                    break;

                totalExpCurrentLevel = commanderManager.GetTotalExpNeededForLevel(currentLevel);
                expNeededForNextLevel = commanderManager.GetExpNeededForLevel(currentLevel + 1);
                expText.text = "0/" + expNeededForNextLevel;
                currentLevelText.text = "Lv." + (currentLevel + 1);

                if (remainingExp + currentExp >= expNeededForNextLevel)
                {
                    sliderFinalValue = 1;
                }
                else
                {
                    sliderFinalValue = (remainingExp + currentExp) / expNeededForNextLevel;
                    expProgressToShow = remainingExp + (int)currentExp;
                }

                while (sliderCurrentValue < sliderFinalValue)
                {
                    // Fills at half the bar per unscaled second, so a full bar takes about two
                    // seconds even when the time scale is changed or zero.
                    sliderCurrentValue += Time.unscaledDeltaTime / 2f;
                    expText.text = ((int)(sliderCurrentValue * expNeededForNextLevel)) + "/" + expNeededForNextLevel;
                    progressImage.fillAmount = sliderCurrentValue;
                    yield return null;
                }

                // Subtracts what was needed to finish this level; a negative result means the EXP
                // ran out inside this level.
                remainingExp -= (expNeededForNextLevel - (int)currentExp);

                if (currentLevel < commanderManager.maxLevel - 1 && remainingExp >= 0)
                {
                    MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayLevelUpSfx();

                    sliderCurrentValue = 0;
                    currentLevel++;

                    if(currentLevel < commanderManager.maxLevel - 1)
                        progressImage.fillAmount = 0;

                    currentLevelText.text = "Lv." + (currentLevel + 1);
                }
                
                // The carried EXP is now all in remainingExp, so the partial progress from the
                // starting level is dropped for later passes.
                currentExp = 0;

                yield return null;

                if (remainingExp < 0)
                    break;
            }
            while (remainingExp >= 0);


            if (currentLevel >= commanderManager.maxLevel - 1)
            {
                expText.text = "MAX";
                currentLevelText.text = "Lv." + (currentLevel + 1);
                progressImage.fillAmount = 1;
                MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayLevelUpSfx();
            }
            else
            {
                // The loop ends on a pass whose bar stays short of full, even after a level-up that
                // used the EXP exactly, so expProgressToShow and the need are the level reached.
                expText.text = expProgressToShow + "/" + expNeededForNextLevel;
            }

        }

        yield return null;
    }

    void ReturnToMainMenu()
    {
        //Go back to main menu
        MyTools_GenericSingleton<TG_ChangeScreen>.Instance.ChangeScreen(TG_SceneNames.MAINMENU, true, true);
    }
}

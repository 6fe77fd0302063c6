/*
 * Shows a list of save slot buttons plus a back button. AssignGameDataList reuses buttons by index
 * and instantiates more when the list is longer. The two Delegate methods copy one click or delete
 * action to every existing button, so they reach only buttons created before they are called.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TG_SaveSlotUI : MonoBehaviour
{
    private List<TG_SaveSlotButton> saveSlotButtonList = new List<TG_SaveSlotButton>();
    public GameObject saveSlotPrefab;
    public Transform saveSlotTransform;
    
    [SerializeField] Button backButton;
    public Action _OnBackAction;
    
    private void Awake()
    {
        backButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
    }
    
    /// <summary>
    /// Added after Awake's sound listener, so the click sound runs before the back action.
    /// </summary>
    public void Start()
    {
        backButton.onClick.AddListener(OnClickBack);
    }

    public void AssignBackAction(Action backAction)
    {
        _OnBackAction = backAction;
    }

    public void OnClickBack()
    {
        _OnBackAction?.Invoke();
    }

    public void AssignGameDataList(List<TG_GameData> gameDataList)
    {
        for (int i = 0; i < gameDataList.Count; i++)
        {
            TG_SaveSlotButton saveSlotButton;
            // Example: with 3 buttons and 5 entries, indexes 0 to 2 are reused and 3 and 4 are
            // created; with 5 buttons and 3 entries, buttons 3 and 4 are left as they were.
            if (saveSlotButtonList.Count < i + 1)
            {
                saveSlotButton = Instantiate(saveSlotPrefab, saveSlotTransform).GetComponent<TG_SaveSlotButton>();
                saveSlotButtonList.Add(saveSlotButton);
            }
            else
            {
                saveSlotButton = saveSlotButtonList[i];
            }
            saveSlotButton.SaveDataIndex = i;
            saveSlotButton.AssignGameData(gameDataList[i]);
        }
    }

    public void RefreshSaveSlotAtIndex(int saveSlotIndex)
    {
        saveSlotButtonList[saveSlotIndex].AssignGameData(null);
    }

    public void DelegateOnClickSaveSlotAction(Action<int, TG_GameData> saveSlotAction)
    {
        for (int i = 0; i < saveSlotButtonList.Count; i++)
        {
            saveSlotButtonList[i]._saveSlotClickedAction = saveSlotAction;
        }
    }
    
    public void DelegateOnClickDeleteSaveAction(Action<int> deleteSaveAction)
    {
        for (int i = 0; i < saveSlotButtonList.Count; i++)
        {
            saveSlotButtonList[i]._deleteSaveButtonClickedAction = deleteSaveAction;
        }
    }
}

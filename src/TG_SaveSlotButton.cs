/*
 * One entry in the save slot list. AssignGameData switches between the filled and empty layouts
 * and remembers the data. Clicking the slot passes SaveDataIndex and that data to a delegate the
 * owner assigns, and clicking the delete button passes SaveDataIndex alone to another.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class TG_SaveSlotButton : MonoBehaviour
{
    [Header("Fill Slot Elements")]
    [SerializeField]
    private GameObject m_FillSlotPanel;

    [SerializeField]
    private Button m_MainButton;

    [SerializeField]
    private Button m_DeleteButton;

    [SerializeField]
    private Image m_CommanderImage;

    [SerializeField]
    private Text m_SaveNameText;

    [Header("Empty Slot Elements")]
    [SerializeField]
    private GameObject m_EmptySlotPanel;

    [Header("Delegate Actions")]
    public Action<int, TG_GameData> _saveSlotClickedAction;
    public Action<int> _deleteSaveButtonClickedAction;

    [Header("Others")]
    [SerializeField]
    private TG_SO_CommanderDatabase m_CommanderDatabase;
    private TG_GameData assignedGameData;
    private int saveDataIndex;

    public int SaveDataIndex
    {
        get
        {
            return saveDataIndex;
        }
        set
        {
            saveDataIndex = value;
        }
    }

    void Start()
    {
        m_MainButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlaySaveLoadSfx);
        m_DeleteButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayDiscardSfx);

        m_MainButton.onClick.AddListener(OnClickSaveSlot);
        m_DeleteButton.onClick.AddListener(OnClickDeleteSaveButton);
    }

    public void AssignGameData(TG_GameData gameData)
    {
        if(gameData != null)
        {
            TG_SO_CommanderData commanderData = m_CommanderDatabase.GetCommanderByID(gameData.CommanderID);
            assignedGameData = gameData;
            // Only the text after the last underscore is shown. A save name of slot_2 gives the
            // translated profile label followed by 2, and a name without underscores is shown
            // whole.
            string[] seperatedProfileName = gameData.saveDataName.Split('_');
            m_SaveNameText.text = TG_Localizer.GetTranslation("GeneralUI/profile") + " " + seperatedProfileName[seperatedProfileName.Length - 1];
            // The portrait comes from the commander database entry for the save's CommanderID.
            m_CommanderImage.sprite = commanderData.commanderPortrait;
            m_DeleteButton.gameObject.SetActive(true);
            m_FillSlotPanel.SetActive(true);
            m_EmptySlotPanel.SetActive(false);
        }
        else
        {
            // Cleared so a later click on this slot passes null instead of the data it held
            // before.
            assignedGameData = null;
            m_FillSlotPanel.SetActive(false);
            m_EmptySlotPanel.SetActive(true);
        }
    }

    public void OnClickSaveSlot()
    {
        if(_saveSlotClickedAction != null)
        {
            _saveSlotClickedAction(SaveDataIndex, assignedGameData);
        }
    }

    public void OnClickDeleteSaveButton()
    {
        if (_deleteSaveButtonClickedAction != null)
        {
            _deleteSaveButtonClickedAction(SaveDataIndex);
        }
    }
}

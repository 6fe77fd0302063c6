/*
 * Drives the commander selection screen: a pool of commander cards, the chosen commander's
 * portrait, level bar and level-reward markers, and arrow-cycled choices of starter deck and
 * starter relic. InitCommander fills the card pool and picks the first commander. PickCommander
 * then rebuilds everything tied to that commander: it computes currentCommanderLevel first, resets
 * the deck index, relic index and reward-icon pool, and only then runs the Init methods that
 * filter decks, relics and drafting unlocks by that level. The chosen commander, deck, relic and
 * unlocked drafting lists are exposed through public properties.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using Sirenix.OdinInspector;

public class TG_CommanderSelectionUI : MonoBehaviour
{
    /// <summary>
    /// Supplies MAX_COMMANDER_LEVEL, the divisor for both the level bar fill and the horizontal
    /// position of each reward marker.
    /// </summary>
    [SerializeField] private TG_SO_GameParameters gameParameters;
    [SerializeField] private TG_SO_CommanderManager commanderManager;
    [Header("Commander Info")]
    [SerializeField] private Text commanderNameText;
    [SerializeField] private Text commanderAliasText;
    [SerializeField] private Text commanderDescText;
    [SerializeField] private Transform commanderCardGroup;
    [SerializeField] private GameObject commanderCardPrefab;
    [SerializeField] private ToggleGroup m_ToggleGroup;
    [SerializeField] Button prevCommanderButton;
    [SerializeField] Button nextCommanderButton;
    [Header("Commander Portrait UI")]
    [SerializeField] private RawImage commanderPortraitSpineImage;
    [SerializeField] private Image commanderPortraitStaticImage;
    [SerializeField] private Text comingSoonImage;
    [Header("Commander Desc And Settings")]
    [SerializeField] private GameObject commanderInfoPanel;
    [Header("Scenario Panel")]
    [SerializeField] private GameObject scenarioPanel;
    [Header("Commander Selection UI")]
    [SerializeField] private List<DOTweenAnimation> m_ShowCommanderInfoTweens = new List<DOTweenAnimation>();
    /// <summary>
    /// Pool of card buttons that grows but never shrinks; for N commanders the first N entries are
    /// active and any beyond them are hidden.
    /// </summary>
    private List<TG_CommanderButton> m_CommanderCardButtonList = new List<TG_CommanderButton>();
    [Header("Starter Deck Selection")]
    [SerializeField] Button starterDeckButton;
    [SerializeField] Button prevDeckButton;
    [SerializeField] Button nextDeckButton;
    [Header("Starter Relic Selection")]
    [SerializeField] private Transform starterRelicGroupTransform;
    [SerializeField] private GameObject starterRelicButtonPrefab;
    [SerializeField] Button prevRelicButton;
    [SerializeField] Button nextRelicButton;
    /// <summary>
    /// Destroyed and rebuilt for every playable commander; entry i always belongs to entry i of
    /// currentCommanderRelicDataList, because both are filled in the same loop.
    /// </summary>
    List<TG_StarterRelicIconScript> starterRelicButtonList = new List<TG_StarterRelicIconScript>();
    [Space(5)]
    [Header("Commander Level")]
    [SerializeField] private Text levelText;
    [SerializeField] private Text expText;
    [SerializeField] private Image levelBar;
    [SerializeField] private Transform levelRewardsIconGroup;
    [SerializeField] private GameObject levelRewardsIconPrefab;
    /// <summary>
    /// Pooled reward markers; spawnedLevelUpIconRewards counts how many entries from the front are
    /// in use for the current commander.
    /// </summary>
    List<TG_LevelUpRewardsIconScript> levelRewardsIconList = new List<TG_LevelUpRewardsIconScript>();
    [Header("Spine Animations")]
    [SerializeField] private int m_RenderTextureDepth = 16;
    [SerializeField] private TG_SpineViewer m_SpineViewer;
    private RenderTexture m_RenderTexture;
    /// <summary>
    /// Becomes true only when InitSpineViewer has finished; after that, picks just re-enable the
    /// viewer instead of rebuilding the texture.
    /// </summary>
    private bool spineIsInitialized = false;
    private string m_ChosenScenarioID = "";
    public string ChosenScenarioID { get => m_ChosenScenarioID; set => m_ChosenScenarioID = value; }

    [Space(5)]
    [SerializeField] private Button m_CancelButton;
    [SerializeField]  private Button m_StartGameButton;
    [SerializeField]  private Button m_ContinueButton;
    private TG_SO_CommanderData m_ChosenCommanderData;
    private TG_SO_DeckData m_ChosenDeckData;
    private TG_SO_RelicData m_ChosenRelicData;
    private List<TG_SO_CardData> m_UnlockedCardDraftingList = new List<TG_SO_CardData>();
    private List<TG_SO_RelicData> m_UnlockedRelicDraftingList = new List<TG_SO_RelicData>();
    [Header("References")]
    [SerializeField] TG_PlayerInventoryUI playerInventoryUI;
    private List<TG_SO_DeckData> currentCommanderDeckDataList = new List<TG_SO_DeckData>();
    private List<TG_SO_RelicData> currentCommanderRelicDataList = new List<TG_SO_RelicData>();
    private int spawnedLevelUpIconRewards = 0;
    /// <summary>
    /// Zero-based level as returned by commanderManager; the label shows it plus one.
    /// </summary>
    public int currentCommanderLevel = 0;
    private int chosenCommanderIndex = 0;
    private int chosenCommanderDeckIndex = 0;
    /// <summary>
    /// A value of -1 means no relic button is selected, so the range check in ChooseRelicButton
    /// skips the deselect step.
    /// </summary>
    private int chosenRelicIndex = 0;
    [Header("Debug")]
    [SerializeField] private bool m_DebugMode;
    [EnableIf("m_DebugMode")]
    [SerializeField] private int debugCommanderExp = 2000;


    public TG_SO_CommanderData ChosenCommanderData { get => m_ChosenCommanderData; set => m_ChosenCommanderData = value; }
    public TG_SO_DeckData ChosenDeckData { get => m_ChosenDeckData; set => m_ChosenDeckData = value; }
    public TG_SO_RelicData ChosenRelicData { get => m_ChosenRelicData; set => m_ChosenRelicData = value; }
    public List<TG_SO_CardData> UnlockedCardDraftingList { get => m_UnlockedCardDraftingList; set => m_UnlockedCardDraftingList = value; }
    public List<TG_SO_RelicData> UnlockedRelicDraftingList { get => m_UnlockedRelicDraftingList; set => m_UnlockedRelicDraftingList = value; }
    public Button CancelButton { get => m_CancelButton; private set => m_CancelButton = value; }
    public Button StartGameButton { get => m_StartGameButton; private set => m_StartGameButton = value; }
    public Button ContinueButton { get => m_ContinueButton; set => m_ContinueButton = value; }

    /// <summary>
    /// Sound listeners are added before the handlers, and a UnityEvent calls listeners in the order
    /// they were added, so the click sound plays before each handler runs. The audio manager
    /// instance is read here once, and each listener is bound to that instance.
    /// </summary>
    private void Start()
    {
        prevCommanderButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
        nextCommanderButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
        prevDeckButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
        nextDeckButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
        prevRelicButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
        nextRelicButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
        starterDeckButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
        CancelButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
        StartGameButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
        ContinueButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
        prevCommanderButton.onClick.AddListener(OnClickPrevCommanderButton);
        nextCommanderButton.onClick.AddListener(OnClickNextCommanderButton);
        prevDeckButton.onClick.AddListener(OnClickPrevDeckButton);
        nextDeckButton.onClick.AddListener(OnClickNextDeckButton);
        prevRelicButton.onClick.AddListener(OnClickPrevRelicButton);
        nextRelicButton.onClick.AddListener(OnClickNextRelicButton);
        starterDeckButton.onClick.AddListener(OnClickStarterDeckButton);
        playerInventoryUI.Init();
        playerInventoryUI.DelegateOnQuitAction(HideInventory);
    }

    /// <summary>
    /// Needs a non-empty list, because index 0 of both the data list and the button pool is used
    /// after the loops.
    /// </summary>
    public void InitCommander(List<TG_SO_CommanderData> commanderDataList)
    {
        for (int i = 0; i < commanderDataList.Count; i++)
        {
            TG_SO_CommanderData commanderData = commanderDataList[i];
            int commanderIndex = i;
            TG_CommanderButton commanderCardButton = null;
            // True when the pool has no button at index i yet. Example: a pool of 3 and a list of
            // 5 instantiate buttons only for i = 3 and i = 4.
            if (i+1 > m_CommanderCardButtonList.Count)
            {
                commanderCardButton = Instantiate(commanderCardPrefab, commanderCardGroup).GetComponent<TG_CommanderButton>();
                m_CommanderCardButtonList.Add(commanderCardButton);
            }
            else
            {
                commanderCardButton = m_CommanderCardButtonList[i];
                commanderCardButton.gameObject.SetActive(true);
            }

            // The closure captures the loop-local commanderData and index rather than i, so each card
            // keeps its own commander, and a click on it moves the arrows' position there too.
            commanderCardButton.Init(m_ToggleGroup, () => { chosenCommanderIndex = commanderIndex; OnClickCommanderCard(commanderData); }, commanderData.commanderCardIcon, commanderData.isPlayable);
        }

        // clean unused commander card button (if command list is lower than before)
        for (int i = commanderDataList.Count; i < m_CommanderCardButtonList.Count; i++)
        {
            m_CommanderCardButtonList[i].gameObject.SetActive(false);
        }

        // Restarts the arrow position at the first card, matching the commander picked next.
        chosenCommanderIndex = 0;
        // The first pick runs without the show tweens.
        PickCommander(commanderDataList[0], false);
        m_CommanderCardButtonList[0].InvokeButtonFunctions();
    }

    public void PickCommander(TG_SO_CommanderData commanderData, bool animate = true)
    {
        ChosenCommanderData = commanderData;
        chosenCommanderDeckIndex = 0;
        // Resetting to -1 makes ChooseRelicButton(0) further down pass its index != check even if
        // relic 0 was selected before. It also keeps that call from deselecting a button that
        // InitCommanderRelicList has just destroyed.
        chosenRelicIndex = -1;

        int commanderExp = 0;
        if (m_DebugMode)
        {
            commanderExp = debugCommanderExp;
        }
        else
        {
            commanderExp = commanderManager.GetExpForCommander(commanderData.commanderID);
        }

        // The level and thresholds come from commanderManager. Example: with 350 exp at level 2, a
        // total of 300 needed to reach level 2 and 200 needed for level 3, the label shows "Lv. 3"
        // and "50/200".
        currentCommanderLevel = commanderManager.GetCommanderLevel(commanderExp);
        int expForCurrentLevel = commanderManager.GetTotalExpNeededForLevel(currentCommanderLevel);
        int expForNextLevel = commanderManager.GetExpNeededForLevel(currentCommanderLevel + 1);

        // Clamped so the text never shows a negative count when the exp total is below the level's
        // threshold.
        int currentExp = Mathf.Max(0, commanderExp - expForCurrentLevel);
        levelText.text = "Lv. " + (currentCommanderLevel + 1).ToString();
        expText.text = currentExp.ToString() + "/" + expForNextLevel.ToString();
        // The bar shows level progress, not exp within the level. Example: level 3 with
        // MAX_COMMANDER_LEVEL 10 gives 0.3.
        levelBar.fillAmount = ((float)currentCommanderLevel / (float)gameParameters.MAX_COMMANDER_LEVEL);

        // Commanders without a skeleton asset get the static sprite, and the spine viewer is
        // disabled. A commander that is not playable is tinted black in either branch.
        if (commanderData.commanderSkeletonDataAsset == null)
        {
            commanderPortraitSpineImage.gameObject.SetActive(false);
            commanderPortraitStaticImage.gameObject.SetActive(true);
            m_SpineViewer.Disable();
            commanderPortraitStaticImage.sprite = commanderData.commanderPortrait;
            if (commanderData.isPlayable)
            {
                commanderPortraitStaticImage.color = Color.white;
            }
            else
            {
                commanderPortraitStaticImage.color = Color.black;
            }
        }
        else
        {
            // The skeleton is swapped first. On the first spine pick the render texture is built
            // by a coroutine at the end of the frame, and the viewer is not enabled here.
            m_SpineViewer.ChangeSkeletonDataAsset(commanderData.commanderSkeletonDataAsset);
            if (spineIsInitialized)
            {
                m_SpineViewer.Enable();
            }
            else
            {
                StartCoroutine(InitSpineViewer());
            }
            commanderPortraitSpineImage.gameObject.SetActive(true);
            commanderPortraitStaticImage.gameObject.SetActive(false);
            if (commanderData.isPlayable)
            {
                commanderPortraitSpineImage.color = Color.white;
            }
            else
            {
                commanderPortraitSpineImage.color = Color.black;
            }
        }
        
        commanderNameText.text = commanderData.commanderName;
        commanderAliasText.text = TG_Localizer.GetCommanderAlias(commanderData.commanderID);
        commanderDescText.text = TG_Localizer.GetCommanderDesc(commanderData.commanderID);

        // Resets the reward-marker pool before the Init methods below add markers back for this
        // commander.
        spawnedLevelUpIconRewards = 0;
        for (int i = levelRewardsIconList.Count - 1; i >= 0; i--)
        {
            // Level -1 stops markers left from the previous commander from matching the same-level
            // search in AddLevelUpRewards.
            levelRewardsIconList[i].Level = -1;
        }
        // The counter was just set to 0, so this loop hides every pooled marker; AddLevelUpRewards
        // shows again the ones it reuses.
        for (int i = spawnedLevelUpIconRewards; i < levelRewardsIconList.Count; i++)
        {
            levelRewardsIconList[i].gameObject.SetActive(false);
        }

        // Only playable commanders rebuild their lists, so reward markers appear only for them.
        // AssignDeck needs at least one deck unlocked at the current level, and
        // ChooseRelicButton(0) needs at least one unlocked relic.
        if (commanderData.isPlayable)
        {
            InitCommanderDeckList(commanderData.GetCommanderDeckList());
            InitCommanderRelicList(commanderData.GetCommanderRelicList());
            InitCommanderUnlockedDrafting(commanderData.GetCommanderUnlockableDraftList());
            AssignDeck(currentCommanderDeckDataList[0]);
            ChooseRelicButton(0);
        }
        commanderInfoPanel.gameObject.SetActive(commanderData.isPlayable);
        ContinueButton.gameObject.SetActive(commanderData.isPlayable);
        comingSoonImage.gameObject.SetActive(!commanderData.isPlayable);
        // Every pick hides the start button and the scenario panel, whatever was showing before.
        StartGameButton.gameObject.SetActive(false);
        scenarioPanel.gameObject.SetActive(false);

        if (animate)
        {
            for (int i = 0; i < m_ShowCommanderInfoTweens.Count; i++)
            {
                m_ShowCommanderInfoTweens[i].DORestartById("Show");
            }
        }
    }

    /// <summary>
    /// Called from each card's click closure after that closure has stored the card's index.
    /// </summary>
    public void OnClickCommanderCard(TG_SO_CommanderData commanderData)
    {
        PickCommander(commanderData);
        MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton();
    }

    /// <summary>
    /// Cycles with wraparound through the shown buttons, skipping the hidden ones at the pool's end.
    /// It clicks the button so the selection takes the same path as a mouse click.
    /// </summary>
    public void OnClickNextCommanderButton()
    {
        if (m_CommanderCardButtonList.Count > 1)
        {
            chosenCommanderIndex++;
            if (chosenCommanderIndex >= m_CommanderCardButtonList.Count || !m_CommanderCardButtonList[chosenCommanderIndex].gameObject.activeSelf)
            {
                chosenCommanderIndex = 0;
            }
            m_CommanderCardButtonList[chosenCommanderIndex].GetComponent<Button>().onClick.Invoke();
        }
    }

    /// <summary>
    /// Wraps past the first card to the last visible one. Example: a pool of 5 with 3 shown and
    /// index 0 goes to -1, then 4, then skips hidden 4 and 3 and lands on 2.
    /// </summary>
    public void OnClickPrevCommanderButton()
    {
        if (m_CommanderCardButtonList.Count > 1)
        {
            chosenCommanderIndex--;
            if (chosenCommanderIndex < 0)
            {
                chosenCommanderIndex = m_CommanderCardButtonList.Count - 1;
                while (!m_CommanderCardButtonList[chosenCommanderIndex].gameObject.activeSelf) chosenCommanderIndex--;
            }
            m_CommanderCardButtonList[chosenCommanderIndex].GetComponent<Button>().onClick.Invoke();
        }
    }

    public IEnumerator InitSpineViewer()
    {
        // The RawImage size is read only after the frame ends, so the texture uses the rect size
        // from that frame's layout.
        yield return new WaitForEndOfFrame();

        // Releases the previous texture's GPU memory before a replacement is assigned.
        if (m_RenderTexture != null)
        {
            m_RenderTexture.Release();
        }

        RectTransform imageRectTransform = commanderPortraitSpineImage.rectTransform;

        // The rect size is truncated to whole pixels. Example: a width of 412.7 gives 412.
        m_RenderTexture = new RenderTexture((int)imageRectTransform.rect.width, (int)imageRectTransform.rect.height, m_RenderTextureDepth, RenderTextureFormat.Default);
        m_RenderTexture.filterMode = FilterMode.Point;
        m_RenderTexture.Create();
        commanderPortraitSpineImage.texture = m_RenderTexture;
        // The spine camera now draws into the texture that the RawImage displays.
        m_SpineViewer.Camera.targetTexture = m_RenderTexture;

        spineIsInitialized = true;
    }

    public void AssignDeck(TG_SO_DeckData deckData)
    {
        ChosenDeckData = deckData;
        // The deck name is written to the first Text found on the deck button or its children.
        starterDeckButton.GetComponentInChildren<Text>().text = deckData.deckName;
    }

    /// <summary>
    /// Steps forward with wraparound. Example: 3 unlocked decks at index 2 go to 0. With one deck
    /// or none, nothing happens.
    /// </summary>
    public void OnClickNextDeckButton()
    {
        if (currentCommanderDeckDataList.Count > 1)
        {
            chosenCommanderDeckIndex++;
            if (chosenCommanderDeckIndex >= currentCommanderDeckDataList.Count)
            {
                chosenCommanderDeckIndex = 0;
            }
            AssignDeck(currentCommanderDeckDataList[chosenCommanderDeckIndex]);
        }
    }

    /// <summary>
    /// Steps back with wraparound. Example: 3 unlocked decks at index 0 go to 2.
    /// </summary>
    public void OnClickPrevDeckButton()
    {
        if (currentCommanderDeckDataList.Count > 1)
        {
            chosenCommanderDeckIndex--;
            if (chosenCommanderDeckIndex < 0)
            {
                chosenCommanderDeckIndex = currentCommanderDeckDataList.Count - 1;
            }
            AssignDeck(currentCommanderDeckDataList[chosenCommanderDeckIndex]);
        }
    }

    /// <summary>
    /// Clicking the deck label opens the inventory preview of the deck chosen at that moment.
    /// </summary>
    public void OnClickStarterDeckButton()
    {
        PreviewChosenDeck();
    }

    /// <summary>
    /// Several rewards at the same level share one marker. A later reward is added to that marker's
    /// hover action with +=, so hovering runs every tooltip call for that level.
    /// </summary>
    public void AddLevelUpRewards(int level, System.Action hoverAction)
    {
        foreach (TG_LevelUpRewardsIconScript iconScript in levelRewardsIconList)
        {
            if (iconScript.Level == level)
            {
                iconScript._mouseEnterAction += hoverAction;
                return;
            }
        }

        TG_LevelUpRewardsIconScript rewardsIcon = null;
        // Reuses the pooled marker at the next free slot, or instantiates one when every pooled
        // marker is already in use.
        if (spawnedLevelUpIconRewards + 1 > levelRewardsIconList.Count)
        {
            rewardsIcon = Instantiate(levelRewardsIconPrefab, levelRewardsIconGroup).GetComponent<TG_LevelUpRewardsIconScript>();
            levelRewardsIconList.Add(rewardsIcon);
        }
        else
        {
            rewardsIcon = levelRewardsIconList[spawnedLevelUpIconRewards].GetComponent<TG_LevelUpRewardsIconScript>();
            rewardsIcon.gameObject.SetActive(true);
        }

        // Plain assignment here drops any hover action left on a reused marker from the previous
        // commander.
        rewardsIcon._mouseEnterAction = hoverAction;
        rewardsIcon._mouseExitAction = MyTools_GenericSingleton<TG_TooltipManager>.Instance.HideTooltips;
        rewardsIcon.Level = level;
        // Markers are anchored along the bar by level. Example: level 5 with MAX_COMMANDER_LEVEL
        // 20 anchors at x 0.25.
        float normalizedAmount = (float)level / (float)gameParameters.MAX_COMMANDER_LEVEL;
        rewardsIcon.GetComponent<RectTransform>().anchorMin = new Vector2(normalizedAmount, 0.5f);
        rewardsIcon.GetComponent<RectTransform>().anchorMax = new Vector2(normalizedAmount, 0.5f);

        // Markers at or below the commander's level show as unlocked, matching the bar fill that
        // reaches the same fraction.
        if (level <= currentCommanderLevel)
        {
            rewardsIcon.ShowUnlockedIcon();
        }
        else
        {
            rewardsIcon.HideUnlockedIcon();
        }

        spawnedLevelUpIconRewards++;
    }

    /// <summary>
    /// Every deck gets a reward marker, but only decks whose level is at most currentCommanderLevel
    /// can be cycled and chosen.
    /// </summary>
    public void InitCommanderDeckList(List<TG_SO_CommanderData.CommanderDeck> commanderDeckDataList)
    {
        List<TG_SO_DeckData> deckList = new List<TG_SO_DeckData>();

        for (int i = 0; i < commanderDeckDataList.Count; i++)
        {
            if (commanderDeckDataList[i].level <= currentCommanderLevel)
            {
                deckList.Add(commanderDeckDataList[i].deck);
            }

            // A new tooltip object is made on each pass, so each marker's closure shows its own
            // deck's text.
            TG_TooltipTextContent tooltipContent = new TG_TooltipTextContent();
            tooltipContent.title = "Deck";
            tooltipContent.desc = "Unlocks " + commanderDeckDataList[i].deck.deckName;
            tooltipContent.flavor = "";
            AddLevelUpRewards(commanderDeckDataList[i].level, () => {MyTools_GenericSingleton<TG_TooltipManager>.Instance.ShowTooltips(tooltipContent);});
        }

        currentCommanderDeckDataList = deckList;

        // With one unlocked deck or none, the deck arrows are hidden.
        if (currentCommanderDeckDataList.Count > 1)
        {
            prevDeckButton.gameObject.SetActive(true);
            nextDeckButton.gameObject.SetActive(true);
        }
        else
        {
            prevDeckButton.gameObject.SetActive(false);
            nextDeckButton.gameObject.SetActive(false);
        }
    }

    public void InitCommanderRelicList(List<TG_SO_CommanderData.CommanderRelic> commanderRelicDataList)
    {
        // Destroy Previous relic Button:
        for (int i = starterRelicButtonList.Count - 1; i >= 0; i--)
        {
            // Relic buttons are not pooled; each pick destroys the old ones.
            Destroy(starterRelicButtonList[i].gameObject);
        }
        starterRelicButtonList.Clear();

        // Spawn Starter Relic Button
        List<TG_SO_RelicData> relicDataList = new List<TG_SO_RelicData>();
        for (int i = 0; i < commanderRelicDataList.Count; i++)
        {
            if (commanderRelicDataList[i].level <= currentCommanderLevel)
            {
                relicDataList.Add(commanderRelicDataList[i].relicData);
                TG_StarterRelicIconScript relicIcon = Instantiate(starterRelicButtonPrefab, starterRelicGroupTransform).gameObject.GetComponent<TG_StarterRelicIconScript>();
                relicIcon.InitRelic(commanderRelicDataList[i].relicData.RelicIcon);
                // Stores the index into the filtered button and data lists, which skip locked relics.
                int relicButtonIndex = relicDataList.Count - 1;
                // RemoveAllListeners clears only listeners added at runtime, not persistent ones
                // set in the inspector.
                relicIcon.relicButton.onClick.RemoveAllListeners();
                relicIcon.relicButton.onClick.AddListener(() => 
                {
                    MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton();
                    ChooseRelicButton(relicButtonIndex);
                });
                relicIcon._mouseEnterAction = () =>
                {
                    // The closure reads the local relicDataList, the same list object that later
                    // becomes currentCommanderRelicDataList.
                    MyTools_GenericSingleton<TG_TooltipManager>.Instance.ShowTooltipRelic(relicDataList[relicButtonIndex], false);
                };
                relicIcon._mouseExitAction = () =>
                {
                    MyTools_GenericSingleton<TG_TooltipManager>.Instance.HideTooltips();
                };
                // Every new button starts deselected; the ChooseRelicButton(0) call in
                // PickCommander then selects the first one.
                relicIcon.DeselectRelic();
                starterRelicButtonList.Add(relicIcon);
            }
            
            // Locked relics still get a reward marker, with a tooltip naming the relic they
            // unlock.
            TG_TooltipTextContent tooltipContent = new TG_TooltipTextContent();
            tooltipContent.title = "Relic";
            tooltipContent.desc = "Unlocks " + TG_Localizer.GetRelicName(commanderRelicDataList[i].relicData.RelicID);
            tooltipContent.flavor = "";
            AddLevelUpRewards(commanderRelicDataList[i].level, () => {MyTools_GenericSingleton<TG_TooltipManager>.Instance.ShowTooltips(tooltipContent);});
        }

        currentCommanderRelicDataList = relicDataList;

        // With one unlocked relic or none, the relic arrows are hidden.
        if (currentCommanderRelicDataList.Count > 1)
        {
            prevRelicButton.gameObject.SetActive(true);
            nextRelicButton.gameObject.SetActive(true);
        }
        else
        {
            prevRelicButton.gameObject.SetActive(false);
            nextRelicButton.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Collects the cards and relics that the current level unlocks for drafting. Each entry with
    /// cards adds one "Drafting Card" marker, and each entry with relics adds one "Drafting Relic"
    /// marker, whether or not the entry is unlocked.
    /// </summary>
    public void InitCommanderUnlockedDrafting(List<TG_SO_CommanderData.CommanderUnlockableDraft> commanderUnlockableDraftList)
    {
        List<TG_SO_CardData> cardDataList = new List<TG_SO_CardData>();
        List<TG_SO_RelicData> relicDataList = new List<TG_SO_RelicData>();

        for (int i = 0; i < commanderUnlockableDraftList.Count; i++)
        {
            if (commanderUnlockableDraftList[i].level <= currentCommanderLevel)
            {
                // Unlocks from every entry at or below the current level are added together;
                // duplicates across entries are kept.
                cardDataList.AddRange(commanderUnlockableDraftList[i].cardDataList);
                relicDataList.AddRange(commanderUnlockableDraftList[i].relicDataList);
            }

            if (commanderUnlockableDraftList[i].cardDataList.Count > 0)
            {
                TG_TooltipTextContent tooltipContent = new TG_TooltipTextContent();
                tooltipContent.title = "Drafting Card";
                string desc = "";
                foreach (TG_SO_CardData cardData in commanderUnlockableDraftList[i].cardDataList)
                {
                    if (desc != "")
                    {
                        desc += "\n";
                    }
                    // Uses exact type comparisons, so a card whose runtime type is none of these
                    // three adds no line to the tooltip text.
                    if (cardData.GetType() == typeof(TG_SO_SquadData))
                    {
                        desc += "Unlocks " + TG_Localizer.GetSquadName(cardData.CardID) + " for drafting";
                    }
                    if (cardData.GetType() == typeof(TG_SO_SpellData))
                    {
                        desc += "Unlocks " + TG_Localizer.GetSpellName(cardData.CardID) + " for drafting";
                    }
                    if (cardData.GetType() == typeof(TG_SO_UtilityCardData))
                    {
                        desc += "Unlocks " + TG_Localizer.GetUtilityName(cardData.CardID) + " for drafting";
                    }
                }
                tooltipContent.desc = desc;
                tooltipContent.flavor = "";
                AddLevelUpRewards(commanderUnlockableDraftList[i].level, () => {MyTools_GenericSingleton<TG_TooltipManager>.Instance.ShowTooltips(tooltipContent);});
            }
            if (commanderUnlockableDraftList[i].relicDataList.Count > 0)
            {
                TG_TooltipTextContent tooltipContent = new TG_TooltipTextContent();
                tooltipContent.title = "Drafting Relic";
                string desc = "";
                foreach (TG_SO_RelicData cardData in commanderUnlockableDraftList[i].relicDataList)
                {
                    if (desc != "")
                    {
                        desc += "\n";
                    }
                    desc += "Unlocks " + TG_Localizer.GetRelicName(cardData.RelicID) + " for drafting";
                }
                tooltipContent.desc = desc;
                tooltipContent.flavor = "";
                AddLevelUpRewards(commanderUnlockableDraftList[i].level, () => {MyTools_GenericSingleton<TG_TooltipManager>.Instance.ShowTooltips(tooltipContent);});
            }
        }

        // Replaces both public lists with new ones, so a list obtained earlier from these
        // properties is not modified.
        m_UnlockedCardDraftingList = cardDataList;
        m_UnlockedRelicDraftingList = relicDataList;
    }

    public void AssignRelic(TG_SO_RelicData relicData)
    {
        ChosenRelicData = relicData;
    }

    /// <summary>
    /// Choosing the index already selected does nothing. Otherwise the index must be valid for both
    /// starterRelicButtonList and currentCommanderRelicDataList.
    /// </summary>
    public void ChooseRelicButton(int index)
    {
        if (index != chosenRelicIndex)
        {
            // Range check that skips the deselect when nothing is selected (-1) or when the old
            // index is past the rebuilt list.
            if (chosenRelicIndex >= 0 && chosenRelicIndex < starterRelicButtonList.Count)
            {
                starterRelicButtonList[chosenRelicIndex].DeselectRelic();
            }
            starterRelicButtonList[index].SelectRelic();
            AssignRelic(currentCommanderRelicDataList[index]);
            chosenRelicIndex = index;
        }
    }

    /// <summary>
    /// Steps forward with wraparound. Example: 3 relics at index 2 go to 0; from -1 the next index
    /// is 0.
    /// </summary>
    public void OnClickNextRelicButton()
    {
        if (currentCommanderRelicDataList.Count > 1)
        {
            int nextIndex = chosenRelicIndex + 1;
            if (nextIndex >= currentCommanderRelicDataList.Count)
            {
                nextIndex = 0;
            }
            ChooseRelicButton(nextIndex);
        }
    }

    /// <summary>
    /// Steps back with wraparound. Example: 3 relics at index 0 go to 2.
    /// </summary>
    public void OnClickPrevRelicButton()
    {
        if (currentCommanderRelicDataList.Count > 1)
        {
            int nextIndex = chosenRelicIndex - 1;
            if (nextIndex < 0)
            {
                nextIndex = currentCommanderRelicDataList.Count - 1;
            }
            ChooseRelicButton(nextIndex);
        }
    }

    /// <summary>
    /// Opens the inventory view, loads the chosen deck's cards and switches to preview mode with
    /// the tab buttons hidden. ChosenDeckData must already be set by AssignDeck.
    /// </summary>
    public void PreviewChosenDeck()
    {
        playerInventoryUI.ShowInventoryUI();
        playerInventoryUI.AssignDeck(ChosenDeckData.CardDataList, null);
        playerInventoryUI.StartPreviewDeck();
        playerInventoryUI.HideTabButtons();
    }

    /// <summary>
    /// Registered in Start as the inventory's quit action.
    /// </summary>
    public void HideInventory()
    {
        playerInventoryUI.HideInventoryUI();
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        // The spine viewer is disabled before the screen object is deactivated.
        m_SpineViewer.Disable();
        gameObject.SetActive(false);
    }
}

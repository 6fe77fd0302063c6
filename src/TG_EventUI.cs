/*
 * Runs the event screen for a map node. StartEvent fills in the title, story, optional image and a
 * static or Spine-animated portrait, then shows either one button per choice or a battle, shop or
 * continue button. Each choice label previews its outcomes: the outcome events' command tags are
 * weighted by chance, turned into localized text with percentages, and followed by localized
 * requirement lines. Clicking an enabled choice starts its pre-drawn outcome event, which
 * re-enters StartEvent. Outside editor mode, StartEvent applies the event's GET_/GETFORCED_ tags
 * to the world map and reports whether the node can be saved as passed.
 */
using Spine;
using Spine.Unity;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TG_EventUI : MonoBehaviour
{
    /// <summary>
    /// Looked up by string ID in StartEvent for the event illustration, static portrait sprites and
    /// Spine skeleton data, so every ID stored in an event must exist in this database.
    /// </summary>
    [Header("Image Database")]
    [SerializeField] public TG_SO_ImageDatabase SO_ImageDatabase = null;
    /// <summary>
    /// Read only when an event's portrait ID equals currentCommanderSprite. The commander is then
    /// found by the CommanderID held in the save data singleton, so that portrait follows whichever
    /// commander the current run uses.
    /// </summary>
    [Header("CommanderDatabase Database")]
    [SerializeField] private TG_SO_CommanderDatabase commanderDatabase = null;
    /// <summary>
    /// Every localized string here is fetched with this object's current language: event text and
    /// dialogs use its language code, tag translations use its language name. Its language-change
    /// callback is what OnEnable hooks into.
    /// </summary>
    [Header("Setting Ref")]
    public TG_SO_Settings SO_Settings = null;
    [Header("Event Image")]
    public GameObject eventImageFrame = null;
    public Image eventImage = null;
    [Header("Character Portrait")]
    public Image m_CharacterPortrait = null;
    /// <summary>
    /// Displays the render texture that the Spine viewer's camera draws into. StartEvent keeps at
    /// most one of this and the static portrait active.
    /// </summary>
    public RawImage m_CharacterPortraitAnim = null;
    [Header("Spine Animations")]
    [SerializeField] int m_RenderTextureDepth = 16;
    [SerializeField] private TG_SpineViewer m_SpineViewer = null;
    /// <summary>
    /// Owned by this component: InitSpineViewer releases the previous texture before creating a
    /// replacement, so only the newest one stays bound to the RawImage and the camera.
    /// </summary>
    private RenderTexture m_RenderTexture = null;
    /// <summary>
    /// Tells ChangeAnimatedPortrait whether the texture already exists and the viewer only needs
    /// enabling. ShowUI clears it, so the next animated portrait rebuilds the texture.
    /// </summary>
    private bool spineIsInitialized = false;
    [Header("Event Story")]
    public Text titleText = null;
    public Text storyText = null;
    public RectTransform buttonGroupContainer = null;
    public GameObject choiceButtonPrefab = null;
    /// <summary>
    /// The continue, battle and shop buttons are scene objects reused across events. Clear and
    /// StartEvent only toggle their visibility, while choice buttons are instantiated from the
    /// prefab for each event.
    /// </summary>
    public Button defaultContinueButton = null;
    public Button battleButton = null;
    public Button shopButton = null;
    public TG_SO_EventDatabase eventDatabase = null;
    public TG_SO_SquadDatabase squadDatabase = null;
    public TG_SO_RelicDatabase relicDatabase = null;
    public TG_SO_SpellDatabase spellDatabase = null;
    public TG_SO_UtilityCardDatabase utilityCardDatabase = null;
    public TG_SO_RelicPersistents relicPersistents = null;
    /// <summary>
    /// Owner callbacks set through DelegateActions. OnContinue, OnShop and OnNormalBattle each
    /// check theirs for null, so an unset callback just makes its button do nothing past its other
    /// listeners.
    /// </summary>
    public System.Action _OnContinueAction = null;
    public System.Action _OnShopAction = null;
    public System.Action<TG_Event.Battle> _OnBattleAction = null;
    /// <summary>
    /// Every choice button that AddChoices instantiates is recorded here, so that Clear can destroy
    /// them all before the next event is shown.
    /// </summary>
    public List<TG_EventChoiceButton> choiceButtonList = new List<TG_EventChoiceButton>();
    /// <summary>
    /// Kept so the language-change handlers can re-read the title and dialog of the event on
    /// screen. It is null until the first StartEvent, and until then those handlers do nothing.
    /// </summary>
    TG_Event m_CurrentEvent = null;
    /// <summary>
    /// Set to the event ID at each StartEvent and reset to empty by OnContinue.
    /// </summary>
    public string currentPassageName = "";
    /// <summary>
    /// When true, the world map singleton is never touched: requirements all pass, random seeds are
    /// fixed at 0, and StartEvent neither applies command tags nor updates the reward UI.
    /// </summary>
    bool _isEditor = false;

    /// <summary>
    /// Portrait ID that StartEvent handles specially: instead of a database lookup, it takes the
    /// static sprite or the skeleton data from the current commander.
    /// </summary>
    const string currentCommanderSprite = "special_current_commander";

    /// <summary>
    /// Supplies a free model viewer for the squad tooltip shown when the player hovers over a
    /// choice whose preview resolves to a squad.
    /// </summary>
    [SerializeField] private TG_UnitModelViewerManager unitModelViewerManager = null;
    /// <summary>
    /// Resolves the concrete card or relic for RandomShown and Preset command tags from a seed,
    /// tier or ID. AddChoices uses it for tooltips and GetCommandTagDesc for the names it shows.
    /// </summary>
    [SerializeField] private TG_SO_RewardResultManager rewardResultManager = null;

    private void Start()
    {
        // Only the continue and shop buttons get the click sound here. The battle button gets its
        // sound in StartEvent, because its listeners are removed and rebuilt for every battle
        // event.
        defaultContinueButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
        shopButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
    }

    private void OnEnable()
    {
        // Both handlers are subscribed only while this object is active and removed again in
        // OnDisable, so a hidden event screen does not react to language changes.
        SO_Settings.m_ChangeLanguageCallback += UpdateTitleText;
        SO_Settings.m_ChangeLanguageCallback += UpdateStoryText;
    }

    private void OnDisable()
    {
        // Must mirror OnEnable exactly. Removing a handler that was never added is harmless for
        // delegates, but a missing removal would leave the settings object calling into a disabled
        // screen.
        SO_Settings.m_ChangeLanguageCallback -= UpdateTitleText;
        SO_Settings.m_ChangeLanguageCallback -= UpdateStoryText;
    }

    /// <summary>
    /// Each call adds another OnContinue and OnShop listener, so call it once: a second call would
    /// fire the owner's callbacks twice per click. The stored flag drives every later editor-mode
    /// check.
    /// </summary>
    public void Init(bool isEditor)
    {
        _isEditor = isEditor;
        defaultContinueButton.onClick.AddListener(OnContinue);
        shopButton.onClick.AddListener(OnShop);
    }

    /// <summary>
    /// Replaces the three callbacks rather than adding to them, so the last call wins. The battle
    /// callback receives the battle data of the event whose button was clicked.
    /// </summary>
    public void DelegateActions(System.Action onContinueAction, System.Action onShopAction, System.Action<TG_Event.Battle> onBattleAction)
    {
        _OnContinueAction = onContinueAction;
        _OnShopAction = onShopAction;
        _OnBattleAction = onBattleAction;
    }

    /// <summary>
    /// Swaps the skeleton first. If the render texture has been built since the last ShowUI, the
    /// viewer is only enabled; otherwise a coroutine builds the texture at the end of the frame.
    /// StartCoroutine works only while this GameObject is active, so the screen has to be shown
    /// before an animated-portrait event starts.
    /// </summary>
    public void ChangeAnimatedPortrait(SkeletonDataAsset skeletonDataAsset)
    {
        m_SpineViewer.ChangeSkeletonDataAsset(skeletonDataAsset);

        if (spineIsInitialized)
        {
            m_SpineViewer.Enable();
        }
        else
        {
            StartCoroutine(InitSpineViewer());
        }
    }
    /// <summary>
    /// Builds a render texture sized to the RawImage's rect and points both the RawImage and the
    /// viewer camera at it. Waiting until the end of the frame gives the just-activated portrait's
    /// layout time to produce its rect before that rect fixes the texture size.
    /// </summary>
    public IEnumerator InitSpineViewer()
    {
        yield return new WaitForEndOfFrame();

        // A previous texture is present when ShowUI reset the flag on a later show. Releasing it
        // frees its GPU memory before the reference is replaced.
        if (m_RenderTexture != null)
        {
            m_RenderTexture.Release();
        }

        // Width and height are truncated to whole pixels, so a 255.6 x 300.2 rect yields a 255 x
        // 300 texture.
        m_RenderTexture = new RenderTexture((int)(m_CharacterPortraitAnim.rectTransform.rect.width),
            (int)(m_CharacterPortraitAnim.rectTransform.rect.height), m_RenderTextureDepth, RenderTextureFormat.ARGB32);

        m_RenderTexture.filterMode = FilterMode.Point;
        m_RenderTexture.Create();

        m_CharacterPortraitAnim.texture = m_RenderTexture;
        // From here on, the viewer's camera renders into this texture and the RawImage displays
        // it. This is how the Spine animation reaches the UI.
        m_SpineViewer.Camera.targetTexture = m_RenderTexture;

        // Set last. A ChangeAnimatedPortrait call that arrives while this coroutine is still
        // waiting therefore starts another coroutine instead of enabling a viewer that has no
        // target texture.
        spineIsInitialized = true;
    }

    //===============================================================================

    public void ShowUI()
    {
        // Resetting the flag on every show means the first animated portrait after each show
        // builds a fresh render texture that matches the portrait's current rect.
        gameObject.SetActive(true);
        spineIsInitialized = false;
    }
    public void HideUI()
    {
        gameObject.SetActive(false);
    }

    public void StartEvent(TG_Event currentEvent)
    {
        // The event is remembered for the language refresh. Clear then wipes the previous event's
        // story text and choice buttons and restores the default button layout before anything new
        // is written.
        m_CurrentEvent = currentEvent;

        currentPassageName = currentEvent.event_id;

        Clear();

        // The title and dialog are resolved by language code. UpdateTitleText and UpdateStoryText
        // repeat these same calls when the language changes.
        titleText.text = currentEvent.title.GetContent(SO_Settings.m_CurrentLanguage._LangCode);
        storyText.text = currentEvent.dialog.GetContent(SO_Settings.m_CurrentLanguage._LangCode);

        // An empty image ID hides the whole frame; any other ID is looked up in the image database
        // and the frame is shown.
        if(currentEvent.eventImageString != "")
        {
            eventImage.sprite = SO_ImageDatabase.GetEventSpriteByID(currentEvent.eventImageString);
            eventImageFrame.gameObject.SetActive(true);
        }
        else
        {
            eventImageFrame.gameObject.SetActive(false);
        }

        // A null portrait hides both portrait objects. Otherwise STATIC shows the Image with a
        // sprite, and every other portrait type shows the RawImage with a Spine skeleton. In both
        // paths the special commander ID reads the commander from save data instead of the image
        // database.
        if(currentEvent.eventPortrait != null)
        {
            if(currentEvent.eventPortrait.portraitType == TG_Event.PortraitType.STATIC)
            {
                m_CharacterPortrait.gameObject.SetActive(true);
                m_CharacterPortraitAnim.gameObject.SetActive(false);

                // The commander lookup result is dereferenced directly, so the CommanderID in save
                // data must exist in the commander database.
                if(currentEvent.eventPortrait.portraitID == currentCommanderSprite)
                    m_CharacterPortrait.sprite = 
                        commanderDatabase.GetCommanderByID(MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.CommanderID)
                            .commanderPortrait;
                else
                    m_CharacterPortrait.sprite = SO_ImageDatabase.GetPortraitSpriteByID(currentEvent.eventPortrait.portraitID);
            }
            else
            {
                m_CharacterPortrait.gameObject.SetActive(false);
                m_CharacterPortraitAnim.gameObject.SetActive(true);

                if(currentEvent.eventPortrait.portraitID == currentCommanderSprite)
                    ChangeAnimatedPortrait(
                        commanderDatabase.GetCommanderByID(MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.CommanderID)
                            .commanderSkeletonDataAsset);
                else
                    ChangeAnimatedPortrait(SO_ImageDatabase.GetSkeletonDataByID(currentEvent.eventPortrait.portraitID));
            }
        }
        else
        {
            m_CharacterPortrait.gameObject.SetActive(false);
            m_CharacterPortraitAnim.gameObject.SetActive(false);
        }

        //============================

        bool wouldProceed = true;

        // Button layout, traced case by case: with choices, continue is hidden and the choice
        // buttons appear. A battle shows only the battle button; a shop shows only the shop
        // button. Because the shop block runs last, an event with both a battle and a shop ends
        // with just the shop button. wouldProceed stays true only when there are no choices, no
        // battle and no shop, that is, when the continue button remains.
        if (currentEvent.eventChoices.Count > 0)
        {
            wouldProceed = false;

            AddChoices(currentEvent.eventChoices);
            defaultContinueButton.gameObject.SetActive(false);
        }

        if (currentEvent.battle != null)
        {
            wouldProceed = false;

            battleButton.gameObject.SetActive(true);
            shopButton.gameObject.SetActive(false);
            defaultContinueButton.gameObject.SetActive(false);

            // The battle button is reused between events, so its listeners are cleared first;
            // otherwise a click would also start the battles of earlier events. The sound and the
            // battle call are then re-added in that order, and the delegate captures this event's
            // battle data.
            battleButton.onClick.RemoveAllListeners();
            battleButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
            battleButton.onClick.AddListener(delegate { OnNormalBattle(currentEvent.battle); });
        }
        if (currentEvent.shop != null)
        {
            wouldProceed = false;

            battleButton.gameObject.SetActive(false);
            shopButton.gameObject.SetActive(true);
            defaultContinueButton.gameObject.SetActive(false);
        }

        // Outside the editor, the reward UI is reset, the event's command tags are applied through
        // CheckCommandTag, and only then is the reward UI checked. When the player can simply
        // continue, SaveGameAfterPassingNode is passed as the callback; with choices, a battle or
        // a shop pending, null is passed instead.
        if(!_isEditor)
        {
            MyTools_GenericSingleton<TG_WorldMap>.Instance.ResetRewardUI();

            CheckCommandTag(currentEvent.eventCommands);

            if(wouldProceed)
            {
                MyTools_GenericSingleton<TG_WorldMap>.Instance.CheckRewardUI(MyTools_GenericSingleton<TG_WorldMap>.Instance.SaveGameAfterPassingNode);
            }
            else
            {
                MyTools_GenericSingleton<TG_WorldMap>.Instance.CheckRewardUI(null);
            }
        }
    }

    /// <summary>
    /// Language-change handler. Only the title and the story are refreshed here; choice buttons
    /// keep the text that AddChoices built when the event started.
    /// </summary>
    private void UpdateTitleText()
    {
        if (m_CurrentEvent != null)
        {
            titleText.text = m_CurrentEvent.title.GetContent(SO_Settings.m_CurrentLanguage._LangCode);
        }
    }
    private void UpdateStoryText()
    {
        if (m_CurrentEvent != null)
        {
            storyText.text = m_CurrentEvent.dialog.GetContent(SO_Settings.m_CurrentLanguage._LangCode);
        }
    }
    /// <summary>
    /// Looks the event up in the database's full pool and shows it. This is how a clicked choice
    /// moves to its outcome event, so StartEvent is re-entered for each step of an event chain.
    /// </summary>
    public void StartEventByID(string eventID)
    {
        TG_Event eventData = eventDatabase.GetEventWithIDFromPool_All(eventID);
        StartEvent(eventData);
    }

    /// <summary>
    /// Holds, for one choice, the summed chance weight of one distinct command tag across all of
    /// that choice's outcome events.
    /// </summary>
    public class TempCommandChance
    {
        public string _commandTag;
        public int _number;
    }
    /// <summary>
    /// Searches by exact tag text. A tag already in the list has the weight added; otherwise a new
    /// entry is appended, so list order follows first appearance. For example, tags A(30), B(70),
    /// A(70) give A=100 and B=70.
    /// </summary>
    public void AddCommandChanceToList(string command, int commandChance, List<TempCommandChance> tempCommandChanceList)
    {
        bool _commandSame = false;
        foreach (TempCommandChance checkIfCommandDuplicated in tempCommandChanceList)
        {
            if (checkIfCommandDuplicated._commandTag == command)
            {
                checkIfCommandDuplicated._number += commandChance;
                _commandSame = true;
            }
        }
        if (!_commandSame)
        {
            TempCommandChance newCommandChance = new TempCommandChance();
            newCommandChance._commandTag = command;
            newCommandChance._number = commandChance;
            tempCommandChanceList.Add(newCommandChance);
        }
    }
    /// <summary>
    /// Pairs one possible outcome event, resolved from the database, with its chance weight.
    /// </summary>
    public class TempTargetEvent
    {
        public TG_Event Target_Event = null;
        public int chances = 0;
    }
    /// <summary>
    /// For each choice, instantiates a button under the container and builds its label. If the
    /// requirements pass, it also binds the click and hover actions; if not, the button is shown
    /// but cannot be clicked.
    /// </summary>
    public void AddChoices(List<TG_Event.EventChoice> eventChoices)
    {
        foreach (TG_Event.EventChoice eventChoice in eventChoices)
        {
            TG_EventChoiceButton choiceButton = Instantiate(choiceButtonPrefab, buttonGroupContainer)
                .GetComponent<TG_EventChoiceButton>();

            // The dialog may hold [COMMAND] and [REQUIRE] placeholders, which are replaced further
            // down with the outcome preview and the requirement text. A dialog without them shows
            // neither.
            string buttonString = eventChoice.choiceDialog.GetContent(SO_Settings.m_CurrentLanguage._LangCode);

            List<string> requirementDescs = GetRequirementTagDesc(eventChoice.requirementTags);

            List<TempCommandChance> tempCommandChancesList = new List<TempCommandChance>();

            //to generate outcome outcome tags
            List<TempTargetEvent> chanceTargetEvents = new List<TempTargetEvent>();
            // Each outcome's event ID is resolved to the full event so its command tags, battle
            // and shop can be inspected. The result is used without a null check, so every target
            // ID must exist in the database.
            foreach (TG_Event.TargetEvent targetEventchances in eventChoice.GetAllOutcomeTargetEventList())
            {
                TempTargetEvent newTargetEvent = new TempTargetEvent();

                newTargetEvent.Target_Event = eventDatabase.GetEventWithIDFromPool_All(targetEventchances.targetEventId);
                newTargetEvent.chances = targetEventchances.chance;

                chanceTargetEvents.Add(newTargetEvent);
            }

            // Weights are summed per outcome. A battle or shop outcome adds a pseudo-tag "battle"
            // or "shop" next to its real command tags, with battle taking precedence when an event
            // has both. totalChanceNumber is the sum of all outcome weights, so percentages are
            // relative to it even when the weights do not add up to 100.
            int totalChanceNumber = 0;
            foreach (TempTargetEvent tempTargetEvent in chanceTargetEvents)
            {
                foreach (string command in tempTargetEvent.Target_Event.eventCommands)
                {
                    AddCommandChanceToList(command, tempTargetEvent.chances, tempCommandChancesList);
                }
                if (tempTargetEvent.Target_Event.battle != null)
                {
                    AddCommandChanceToList("battle", tempTargetEvent.chances, tempCommandChancesList);
                }
                else if (tempTargetEvent.Target_Event.shop != null)
                {
                    AddCommandChanceToList("shop", tempTargetEvent.chances, tempCommandChancesList);
                }
                totalChanceNumber += tempTargetEvent.chances;
            }

            // Preview trace: outcome X with weight 30 and tag GET_Souls_Flat_50, and outcome Y
            // with weight 70 and a battle, give a total of 100 and the text [30%: souls
            // description][70%: Battle]. A tag carried by every outcome once sums to the total,
            // rounds to 100 and is shown without a percentage. Weights 1 and 2 give shares of 33%
            // and 67%.
            string commandChanceString = "<color=orange>";
            // Only the first non-null card result and the first non-null relic result across the
            // tags are kept; they drive the hover tooltip further down. The battle and shop
            // pseudo-tags never set them.
            TG_SO_CardData cardResult = null;
            TG_SO_RelicData relicResult = null;
            foreach (TempCommandChance tempCommandChance in tempCommandChancesList)
            {
                string cmdString = "";
                int chancePer = 0;
                if (tempCommandChance._commandTag == "battle")
                {
                    cmdString += "<color=red>";
                    cmdString += TG_Localizer.GetEventTagTranslation("Battle", SO_Settings.m_CurrentLanguage._LangName);
                    cmdString += "</color>";
                    chancePer = Mathf.RoundToInt((float)tempCommandChance._number / (float)totalChanceNumber * 100);
                }
                else if (tempCommandChance._commandTag == "shop")
                {
                    cmdString += "<color=yellow>";
                    cmdString += TG_Localizer.GetEventTagTranslation("Shop", SO_Settings.m_CurrentLanguage._LangName);
                    cmdString += "</color>";
                    chancePer = Mathf.RoundToInt((float)tempCommandChance._number / (float)totalChanceNumber * 100);
                }
                else
                {
                    // GetCommandTagDesc returns an empty string for tags it does not describe,
                    // which still produces a bracket holding only the percentage, such as "[30%:
                    // ]".
                    cmdString = GetCommandTagDesc(tempCommandChance._commandTag);
                    chancePer = Mathf.RoundToInt((float)tempCommandChance._number / (float)totalChanceNumber * 100);

                    // GetCommandCardResult and GetCommandRelicResult each compute their seed the
                    // same way as the description does: ReturnRandomSeed(1) on the current node,
                    // or 0 in the editor.
                    if(cardResult == null)
                        cardResult = GetCommandCardResult(tempCommandChance._commandTag);

                    if (relicResult == null)
                        relicResult = GetCommandRelicResult(tempCommandChance._commandTag);
                }

                if(chancePer < 100)
                    commandChanceString += "[" + chancePer + "%: " + cmdString + "]";
                else
                    commandChanceString += "[" + cmdString + "]";
            }

            // Each requirement line is followed by ". " inside one red color block. With no
            // requirements the block is empty: "<color=red></color>".
            string requireString = "<color=red>";
            foreach (string requireDesc in requirementDescs)
            {
                requireString += requireDesc;
                requireString += ". ";
            }
            requireString += "</color>";

            commandChanceString += "</color>";

            // Both previews carry rich-text color tags into the button text, so the button's Text
            // needs rich text enabled for the colors to render instead of appearing as raw tags.
            buttonString = buttonString.Replace("[COMMAND]", commandChanceString);
            buttonString = buttonString.Replace("[REQUIRE]", requireString);

            choiceButton.buttonText.text = buttonString;

            choiceButtonList.Add(choiceButton);

            // Requirements decide only whether the button works; the label and its preview were
            // built either way.
            if (CheckRequirementTag(eventChoice.requirementTags))
            {
                // The outcome is drawn now, while the button is being built, from the node's seed
                // (0 in the editor). Which event follows a choice is therefore fixed before the
                // click and is the same on every click.
                int seed = _isEditor ? 0 : MyTools_GenericSingleton<TG_WorldMap>.Instance.currentNode.nodeData.ReturnRandomSeed(1);
                string outcomeEventID = eventChoice.GetRandomOutcomeEventID(seed);
                // On click, the node's seed is advanced first (outside the editor), then the
                // pre-drawn outcome event starts. The tooltip-hiding delegates appended below run
                // after these, because a multicast delegate runs its parts in the order they were
                // added.
                choiceButton._mouseClickAction = delegate () {
                    if (!_isEditor) MyTools_GenericSingleton<TG_WorldMap>.Instance.currentNode.nodeData.MoveSeed();
                    StartEventByID(outcomeEventID);
                };

                // Card tooltips take precedence: a relic tooltip is bound only when no card result
                // was found. The type checks compare exact runtime types, so a subclass of these
                // card types gets no hover action, although exit and click still hide tooltips.
                if (cardResult != null)
                {
                    if (cardResult.GetType() == typeof(TG_SO_SquadData))
                    {
                        TG_SO_SquadData squadData = (TG_SO_SquadData)cardResult;
                        // The free model viewer is requested each time the pointer enters the
                        // button, not when the button is built.
                        choiceButton._mouseEnterAction = delegate ()
                        {
                            MyTools_GenericSingleton<TG_TooltipManager>.Instance.ShowTooltipSquad(squadData, true, unitModelViewerManager.GetFreeModelViewer());
                        };
                    }
                    if (cardResult.GetType() == typeof(TG_SO_SpellData))
                    {
                        TG_SO_SpellData spellData = (TG_SO_SpellData)cardResult;
                        choiceButton._mouseEnterAction = delegate ()
                        {
                            MyTools_GenericSingleton<TG_TooltipManager>.Instance.ShowTooltipSpell(spellData, true);
                        };
                    }
                    if (cardResult.GetType() == typeof(TG_SO_UtilityCardData))
                    {
                        TG_SO_UtilityCardData utilityData = (TG_SO_UtilityCardData)cardResult;
                        choiceButton._mouseEnterAction = delegate ()
                        {
                            MyTools_GenericSingleton<TG_TooltipManager>.Instance.ShowTooltipUtility(utilityData, true);
                        };
                    }

                    choiceButton._mouseExitAction = delegate ()
                    {
                        MyTools_GenericSingleton<TG_TooltipManager>.Instance.HideTooltips();
                    };
                    choiceButton._mouseClickAction += delegate ()
                    {
                        MyTools_GenericSingleton<TG_TooltipManager>.Instance.HideTooltips();
                    };
                }
                else if (relicResult != null)
                {
                    choiceButton._mouseEnterAction = delegate ()
                    {
                        MyTools_GenericSingleton<TG_TooltipManager>.Instance.ShowTooltipRelic(relicResult, true);
                    };
                    choiceButton._mouseExitAction = delegate ()
                    {
                        MyTools_GenericSingleton<TG_TooltipManager>.Instance.HideTooltips();
                    };
                    choiceButton._mouseClickAction += delegate ()
                    {
                        MyTools_GenericSingleton<TG_TooltipManager>.Instance.HideTooltips();
                    };
                }
            }
            else
            {
                // A locked button gets no click or hover actions, since none were bound above.
                choiceButton.button.interactable = false;
            }
        }
    }
    /// <summary>
    /// Clears the passage name and hands control to the owner's continue callback, if
    /// DelegateActions set one. The listener added in Init is what calls this.
    /// </summary>
    public void OnContinue()
    {
        if (currentPassageName != "")
        {
            currentPassageName = "";
        }

        if (_OnContinueAction != null) _OnContinueAction();
    }
    /// <summary>
    /// Called by the shop button listener added in Init.
    /// </summary>
    private void OnShop()
    {
        if (_OnShopAction != null) _OnShopAction();
    }
    /// <summary>
    /// Called by the battle button listener that StartEvent rebuilds with that event's battle data.
    /// </summary>
    private void OnNormalBattle(TG_Event.Battle battle)
    {
        if (_OnBattleAction != null) _OnBattleAction(battle);
    }

    /// <summary>
    /// Turns each requirement tag into a localized line, in list order; tags with an unknown name
    /// produce no line. Tags are split on underscores, with the name in the first part and a value
    /// in the second, so "HaveSoulsMore_100" yields the HaveSoulsMore_X text with [X] replaced by
    /// 100.
    /// </summary>
    public List<string> GetRequirementTagDesc(List<string> requirementTags)
    {
        List<string> requirementTag = new List<string>();
        foreach (string s in requirementTags)
        {
            string[] requirementdata = s.Split(new[] { '_' });
            // Souls values go through Convert.ToInt32, which throws FormatException on non-numeric
            // text. A tag with no value part throws on the array access. Mana values are inserted
            // exactly as written, without parsing.
            if(requirementdata[0].Equals("HaveSoulsMore"))
            {
                int money = System.Convert.ToInt32(requirementdata[1]);

                string eventString = TG_Localizer.GetEventTagTranslation("HaveSoulsMore_X", SO_Settings.m_CurrentLanguage._LangName);
                eventString = eventString.Replace("[X]", money.ToString());
                requirementTag.Add(eventString);
            }
            if (requirementdata[0].Equals("HaveSoulsLess"))
            {
                int money = System.Convert.ToInt32(requirementdata[1]);

                string eventString = TG_Localizer.GetEventTagTranslation("HaveSoulsLess_X", SO_Settings.m_CurrentLanguage._LangName);
                eventString = eventString.Replace("[X]", money.ToString());
                requirementTag.Add(eventString);
            }
            if (requirementdata[0].Equals("HaveSquadLevelMore"))
            {
                int level = System.Convert.ToInt32(requirementdata[1]);

                string eventString = TG_Localizer.GetEventTagTranslation("HaveSquadLevelMore_X", SO_Settings.m_CurrentLanguage._LangName);
                requirementTag.Add(eventString);
            }
            if (requirementdata[0].Equals("HaveDamageSpell"))
            {
                string eventString = TG_Localizer.GetEventTagTranslation("HaveDamageSpell", SO_Settings.m_CurrentLanguage._LangName);
                requirementTag.Add(eventString);
            }
            if (requirementdata[0].Equals("HaveSquadManaMore"))
            {
                string eventString = TG_Localizer.GetEventTagTranslation("HaveSquadManaMore_X", SO_Settings.m_CurrentLanguage._LangName);
                eventString = eventString.Replace("[X]", requirementdata[1].ToString());
                requirementTag.Add(eventString);
            }
            if (requirementdata[0].Equals("HaveSquadManaMoreOrEqual"))
            {
                string eventString = TG_Localizer.GetEventTagTranslation("HaveSquadManaMoreOrEqual_X", SO_Settings.m_CurrentLanguage._LangName);
                eventString = eventString.Replace("[X]", requirementdata[1].ToString());
                requirementTag.Add(eventString);
            }
            if (requirementdata[0].Equals("HaveSquadManaLess"))
            {
                string eventString = TG_Localizer.GetEventTagTranslation("HaveSquadManaLess_X", SO_Settings.m_CurrentLanguage._LangName);
                eventString = eventString.Replace("[X]", requirementdata[1].ToString());
                requirementTag.Add(eventString);
            }
            if (requirementdata[0].Equals("HaveSquadManaLessOrEqual"))
            {
                string eventString = TG_Localizer.GetEventTagTranslation("HaveSquadManaLessOrEqual_X", SO_Settings.m_CurrentLanguage._LangName);
                eventString = eventString.Replace("[X]", requirementdata[1].ToString());
                requirementTag.Add(eventString);
            }
            // Only the second part is used as the relic ID here. A relic found in the database is
            // shown by its localized name; otherwise the raw ID is inserted.
            if (requirementdata[0].Equals("HaveRelic"))
            {
                string eventString = TG_Localizer.GetEventTagTranslation("HaveRelic_X", SO_Settings.m_CurrentLanguage._LangName);
                string relicID = requirementdata[1];

                TG_SO_RelicData relicData = relicDatabase.GetRelicDataByID(relicID);
                string relicName = "";
                if (relicData != null)
                {
                    relicName = TG_Localizer.GetRelicName(relicData.RelicID, "");
                }
                else
                {
                    relicName = relicID;
                }

                eventString = eventString.Replace("[X]", relicName);
                requirementTag.Add(eventString);
            }
        }
        return requirementTag;
    }

    /// <summary>
    /// Maps one command tag to localized preview text. It dispatches on the prefix (GET_ or
    /// GETFORCED_, REMOVE_, WORLDMAP), then on the category in part 1 and the mode in part 2. A tag
    /// that matches no branch returns an empty string. Tags with these prefixes need at least three
    /// parts, because parts 1 and 2 are read without checks.
    /// </summary>
    public string GetCommandTagDesc(string tag)
    {
        if (tag.StartsWith("GET_") || tag.StartsWith("GETFORCED_"))
        {
            // Tier forms put a word starting with "Tier" in part 3 and the number in part 4. For
            // example, "GET_Squad_Random_Tier_2" splits into GET, Squad, Random, Tier, 2, and 2 is
            // handed to the rarity localizer.
            string[] _tagSplit = tag.Split(new[] { '_' });

            // Only the Utility branch puts this prefix into its translation key, so GETFORCED_
            // utility tags get their own texts. The other categories use the GET_ keys for both
            // prefixes.
            string _tagPrefix = _tagSplit[0];

            //get squad
            if (_tagSplit[1].Equals("Squad", System.StringComparison.OrdinalIgnoreCase))
            {
                if (_tagSplit[2].Equals("Random", System.StringComparison.OrdinalIgnoreCase))
                {
                    // When there are extra parts but part 3 does not start with "Tier", nothing is
                    // returned here. The tag falls through the checks below and ends at the empty
                    // string.
                    if (_tagSplit.Length > 3)
                    {
                        if (_tagSplit[3].StartsWith("Tier"))
                        {
                            string tier = TG_Localizer.GetRarityLocalization(System.Convert.ToInt32(_tagSplit[4]), SO_Settings.m_CurrentLanguage._LangName);

                            string tagString = TG_Localizer.GetEventTagTranslation("GET_Squad_Random_Tier_X", SO_Settings.m_CurrentLanguage._LangName);
                            tagString = tagString.Replace("[X]", tier);
                            return tagString;
                        }
                    }
                    else
                    {
                        string tagString = TG_Localizer.GetEventTagTranslation("GET_Squad_Random", SO_Settings.m_CurrentLanguage._LangName);
                        return tagString;
                    }
                }
                if (_tagSplit[2].Equals("RandomShown", System.StringComparison.OrdinalIgnoreCase))
                {
                    if (_tagSplit.Length > 3)
                    {
                        if (_tagSplit[3].StartsWith("Tier"))
                        {
                            string tier = TG_Localizer.GetRarityLocalization(System.Convert.ToInt32(_tagSplit[4]), SO_Settings.m_CurrentLanguage._LangName);

                            string tagString = TG_Localizer.GetEventTagTranslation("GET_Squad_RandomShown_Tier_X", SO_Settings.m_CurrentLanguage._LangName);
                            tagString = tagString.Replace("[X]", tier);
                            return tagString;
                        }
                    }
                    else
                    {
                        // RandomShown without a tier names the exact squad: GetCommandCardResult
                        // resolves it with the node's seed, and the cast assumes the result is a
                        // squad.
                        string tagString = TG_Localizer.GetEventTagTranslation("GET_Squad_RandomShown", SO_Settings.m_CurrentLanguage._LangName);
                        TG_SO_SquadData squadResult = (TG_SO_SquadData)GetCommandCardResult(tag);
                        tagString = tagString.Replace("[X]", TG_Localizer.GetSquadName(squadResult.CardID));
                        return tagString;
                    }
                }
                else
                {
                    // Preset IDs may contain underscores, so parts from index 3 onward are
                    // rejoined: "GET_Squad_Preset_ab_cd" gives "ab_cd". The squad found is used
                    // without a null check.
                    if (_tagSplit[2].Equals("Preset", System.StringComparison.OrdinalIgnoreCase))
                    {
                        string id = "";
                        for (int i = 3; i < _tagSplit.Length; i++)
                        {
                            id += _tagSplit[i];
                            if (i != _tagSplit.Length - 1)
                                id += "_";
                        }
                        TG_SO_SquadData squad = squadDatabase.GetCardDataById<TG_SO_SquadData>(id);
                        string presetSquadString = TG_Localizer.GetEventTagTranslation("GET_Squad_Preset_X", SO_Settings.m_CurrentLanguage._LangName);
                        presetSquadString = presetSquadString.Replace("[X]", TG_Localizer.GetSquadName(squad.CardID));
                        return presetSquadString;
                    }
                    // Squad Draft always returns. A Tier part gives the tiered text; any other
                    // extra part, or none, gives the plain Draft text.
                    if (_tagSplit[2].Equals("Draft", System.StringComparison.OrdinalIgnoreCase))
                    {
                        if (_tagSplit.Length > 3)
                        {
                            if (_tagSplit[3].StartsWith("Tier"))
                            {
                                string tier = TG_Localizer.GetRarityLocalization(System.Convert.ToInt32(_tagSplit[4]), SO_Settings.m_CurrentLanguage._LangName);

                                string tagString = TG_Localizer.GetEventTagTranslation("GET_Squad_Draft_Tier_X", SO_Settings.m_CurrentLanguage._LangName);
                                tagString = tagString.Replace("[X]", tier);
                                return tagString;
                            }
                            else
                            {
                                string tagString = TG_Localizer.GetEventTagTranslation("GET_Squad_Draft", SO_Settings.m_CurrentLanguage._LangName);
                                return tagString;
                            }
                        }
                        else
                        {
                            string tagString = TG_Localizer.GetEventTagTranslation("GET_Squad_Draft", SO_Settings.m_CurrentLanguage._LangName);
                            return tagString;
                        }
                    }
                }
            }
            //spell
            else if (_tagSplit[1].Equals("Spell", System.StringComparison.OrdinalIgnoreCase))
            {
                if (_tagSplit[2].Equals("Random", System.StringComparison.OrdinalIgnoreCase))
                {
                    if (_tagSplit.Length > 3)
                    {
                        if (_tagSplit[3].StartsWith("Tier"))
                        {
                            string tier = TG_Localizer.GetRarityLocalization(System.Convert.ToInt32(_tagSplit[4]), SO_Settings.m_CurrentLanguage._LangName);

                            string tagString = TG_Localizer.GetEventTagTranslation("GET_Spell_Random_Tier_X", SO_Settings.m_CurrentLanguage._LangName);
                            tagString = tagString.Replace("[X]", tier);
                            return tagString;
                        }
                    }
                    else
                    {
                        string tagString = TG_Localizer.GetEventTagTranslation("GET_Spell_Random", SO_Settings.m_CurrentLanguage._LangName);
                        return tagString;
                    }
                }
                if (_tagSplit[2].Equals("RandomShown", System.StringComparison.OrdinalIgnoreCase))
                {
                    if (_tagSplit.Length > 3)
                    {
                        if (_tagSplit[3].StartsWith("Tier"))
                        {
                            string tier = TG_Localizer.GetRarityLocalization(System.Convert.ToInt32(_tagSplit[4]), SO_Settings.m_CurrentLanguage._LangName);

                            string tagString = TG_Localizer.GetEventTagTranslation("GET_Spell_RandomShown_Tier_X", SO_Settings.m_CurrentLanguage._LangName);
                            tagString = tagString.Replace("[X]", tier);
                            return tagString;
                        }
                    }
                    else
                    {
                        string tagString = TG_Localizer.GetEventTagTranslation("GET_Spell_RandomShown", SO_Settings.m_CurrentLanguage._LangName);
                        TG_SO_SpellData spellResult = (TG_SO_SpellData)GetCommandCardResult(tag);
                        tagString = tagString.Replace("[X]", TG_Localizer.GetSpellName(spellResult.CardID));
                        return tagString;
                    }
                }
                if (_tagSplit[2].Equals("Preset", System.StringComparison.OrdinalIgnoreCase))
                {
                    string id = "";
                    for (int i = 3; i < _tagSplit.Length; i++)
                    {
                        id += _tagSplit[i];
                        if (i != _tagSplit.Length - 1)
                            id += "_";
                    }
                    TG_SO_SpellData spell = spellDatabase.GetCardDataById<TG_SO_SpellData>(id);
                    string presetSpellString = TG_Localizer.GetEventTagTranslation("GET_Spell_Preset_X", SO_Settings.m_CurrentLanguage._LangName);
                    presetSpellString = presetSpellString.Replace("[X]", TG_Localizer.GetSpellName(spell.CardID));
                    return presetSpellString;
                }
                // Unlike the other mode checks, Draft is compared case-sensitively here, so
                // "draft" does not match.
                if (_tagSplit[2].Equals("Draft"))
                {
                    if (_tagSplit.Length > 3)
                    {
                        if (_tagSplit[3].StartsWith("Tier"))
                        {
                            string tier = TG_Localizer.GetRarityLocalization(System.Convert.ToInt32(_tagSplit[4]), SO_Settings.m_CurrentLanguage._LangName);

                            string tagString = TG_Localizer.GetEventTagTranslation("GET_Spell_Draft_Tier_X", SO_Settings.m_CurrentLanguage._LangName);
                            tagString = tagString.Replace("[X]", tier);
                            return tagString;
                        }
                    }
                    else
                    {
                        string tagString = TG_Localizer.GetEventTagTranslation("GET_Spell_Draft", SO_Settings.m_CurrentLanguage._LangName);
                        return tagString;
                    }
                }
            }
            //utility
            else if (_tagSplit[1].Equals("Utility", System.StringComparison.OrdinalIgnoreCase))
            {
                if (_tagSplit[2].Equals("Random", System.StringComparison.OrdinalIgnoreCase))
                {
                    if (_tagSplit.Length > 3)
                    {
                        if (_tagSplit[3].StartsWith("Tier"))
                        {
                            string tier = TG_Localizer.GetRarityLocalization(System.Convert.ToInt32(_tagSplit[4]), SO_Settings.m_CurrentLanguage._LangName);

                            // For example, "GETFORCED_Utility_Random" looks up the key
                            // GETFORCED_Utility_Random, while "GET_Utility_Random" looks up
                            // GET_Utility_Random.
                            string tagString = TG_Localizer.GetEventTagTranslation(_tagPrefix + "_Utility_Random_Tier_X", SO_Settings.m_CurrentLanguage._LangName);
                            tagString = tagString.Replace("[X]", tier);
                            return tagString;
                        }
                    }
                    else
                    {
                        string tagString = TG_Localizer.GetEventTagTranslation(_tagPrefix + "_Utility_Random", SO_Settings.m_CurrentLanguage._LangName);
                        return tagString;
                    }
                }
                if (_tagSplit[2].Equals("RandomShown", System.StringComparison.OrdinalIgnoreCase))
                {
                    if (_tagSplit.Length > 3)
                    {
                        if (_tagSplit[3].StartsWith("Tier"))
                        {
                            string tier = TG_Localizer.GetRarityLocalization(System.Convert.ToInt32(_tagSplit[4]), SO_Settings.m_CurrentLanguage._LangName);

                            string tagString = TG_Localizer.GetEventTagTranslation(_tagPrefix + "_Utility_RandomShown_Tier_X", SO_Settings.m_CurrentLanguage._LangName);
                            tagString = tagString.Replace("[X]", tier);
                            return tagString;
                        }
                    }
                    else
                    {
                        string tagString = TG_Localizer.GetEventTagTranslation(_tagPrefix + "_Utility_RandomShown", SO_Settings.m_CurrentLanguage._LangName);
                        TG_SO_UtilityCardData utilityResult = (TG_SO_UtilityCardData)GetCommandCardResult(tag);
                        tagString = tagString.Replace("[X]", TG_Localizer.GetUtilityName(utilityResult.CardID));
                        return tagString;
                    }
                }
                if (_tagSplit[2].Equals("Preset", System.StringComparison.OrdinalIgnoreCase))
                {
                    string id = "";
                    for (int i = 3; i < _tagSplit.Length; i++)
                    {
                        id += _tagSplit[i];
                        if (i != _tagSplit.Length - 1)
                            id += "_";
                    }
                    TG_SO_UtilityCardData utility = utilityCardDatabase.GetCardDataById<TG_SO_UtilityCardData>(id);
                    string presetUtilityString = TG_Localizer.GetEventTagTranslation(_tagPrefix + "_Utility_Preset_X", SO_Settings.m_CurrentLanguage._LangName);
                    presetUtilityString = presetUtilityString.Replace("[X]", TG_Localizer.GetUtilityName(utility.CardID));
                    return presetUtilityString;
                }
                if (_tagSplit[2].Equals("Draft"))
                {
                    if (_tagSplit.Length > 3)
                    {
                        if (_tagSplit[3].StartsWith("Tier"))
                        {
                            string tier = TG_Localizer.GetRarityLocalization(System.Convert.ToInt32(_tagSplit[4]), SO_Settings.m_CurrentLanguage._LangName);

                            string tagString = TG_Localizer.GetEventTagTranslation(_tagPrefix + "_Utility_Draft_Tier_X", SO_Settings.m_CurrentLanguage._LangName);
                            tagString = tagString.Replace("[X]", tier);
                            return tagString;
                        }
                    }
                    else
                    {
                        string tagString = TG_Localizer.GetEventTagTranslation(_tagPrefix + "_Utility_Draft", SO_Settings.m_CurrentLanguage._LangName);
                        return tagString;
                    }
                }
            }
            //levelup
            else if (_tagSplit[1].Equals("LevelupSquad", System.StringComparison.OrdinalIgnoreCase))
            {
                // LevelupSquad supports the Random and Choose modes; any other mode falls through
                // to the empty string.
                if (_tagSplit[2].Equals("Random", System.StringComparison.OrdinalIgnoreCase))
                {
                    string tagString = TG_Localizer.GetEventTagTranslation("GET_LevelupSquad_Random", SO_Settings.m_CurrentLanguage._LangName);
                    return tagString;
                }
                else if (_tagSplit[2].Equals("Choose", System.StringComparison.OrdinalIgnoreCase))
                {
                    string tagString = TG_Localizer.GetEventTagTranslation("GET_LevelupSquad_Choose", SO_Settings.m_CurrentLanguage._LangName);
                    return tagString;
                }
            }
            //leveldown
            else if (_tagSplit[1].Equals("LeveldownSquad", System.StringComparison.OrdinalIgnoreCase))
            {
                // Every LeveldownSquad tag shares this one text, whatever its mode or amount part.
                string tagString = TG_Localizer.GetEventTagTranslation("GET_LeveldownSquad_Random", SO_Settings.m_CurrentLanguage._LangName);
                return tagString;
            }
            //souls
            else if (_tagSplit[1].Equals("Souls", System.StringComparison.OrdinalIgnoreCase))
            {
                // Flat values are shown as written, with "+" added in front of positive ones:
                // "GET_Souls_Flat_50" inserts "+50", "GET_Souls_Flat_-20" inserts "-20" and
                // "GET_Souls_Flat_0" inserts "0".
                if (_tagSplit[2].Equals("Flat", System.StringComparison.OrdinalIgnoreCase))
                {
                    string money = _tagSplit[3];

                    string tagString = TG_Localizer.GetEventTagTranslation("GET_Souls_Flat_X", SO_Settings.m_CurrentLanguage._LangName);
                    if (System.Convert.ToInt32(money) > 0) money = "+" + money;
                    tagString = tagString.Replace("[X]", money.ToString());
                    return tagString;
                }
                if (_tagSplit[2].Equals("RandomFlat", System.StringComparison.OrdinalIgnoreCase))
                {
                    string moneyMin = _tagSplit[3];
                    string moneyMax = _tagSplit[4];

                    string tagString = TG_Localizer.GetEventTagTranslation("GET_Souls_RandomFlat_X_Y", SO_Settings.m_CurrentLanguage._LangName);
                    if (System.Convert.ToInt32(moneyMin) > 0) moneyMin = "+" + moneyMin;
                    tagString = tagString.Replace("[X]", moneyMin);

                    if (System.Convert.ToInt32(moneyMax) > 0) moneyMax = "+" + moneyMax;
                    tagString = tagString.Replace("[Y]", moneyMax);

                    return tagString;
                }
                // Ratio previews are computed from the current souls in save data and truncated
                // toward zero. 255 souls at ratio 10 gives (int)25.5 = 25, shown as "+25"; ratio
                // -10 gives -25. The number reflects the souls held when the button was built.
                if (_tagSplit[2].Equals("Ratio", System.StringComparison.OrdinalIgnoreCase))
                {
                    int gameSoul = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Souls;
                    int _ratio = System.Convert.ToInt32(_tagSplit[3]);
                    int _additionSoulValue = (int)((float)gameSoul * ((float)_ratio / 100f));

                    string tagString = TG_Localizer.GetEventTagTranslation("GET_Souls_Ratio_X", SO_Settings.m_CurrentLanguage._LangName);
                    string _soulString = "";
                    if (_additionSoulValue > 0) _soulString = "+" + _additionSoulValue.ToString();
                    else _soulString = _additionSoulValue.ToString();
                    tagString = tagString.Replace("[X]", _soulString);
                    return tagString;
                }
                // Both ends are computed the same way: 200 souls with parts 10 and 30 give "+20"
                // for [X] and "+60" for [Y].
                if (_tagSplit[2].Equals("RandomRatio", System.StringComparison.OrdinalIgnoreCase))
                {
                    int gameSoul = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Souls;
                    int _ratioMin = System.Convert.ToInt32(_tagSplit[3]);
                    int _additionSoulValueMin = (int)((float)gameSoul * ((float)_ratioMin / 100f));
                    int _ratioMax = System.Convert.ToInt32(_tagSplit[4]);
                    int _additionSoulValueMax = (int)((float)gameSoul * ((float)_ratioMax / 100f));

                    string tagString = TG_Localizer.GetEventTagTranslation("GET_Souls_RandomRatio_X_Y", SO_Settings.m_CurrentLanguage._LangName);
                    string _soulStringMin = "";
                    string _soulStringMax = "";
                    if (_additionSoulValueMin > 0) _soulStringMin = "+" + _additionSoulValueMin;
                    else _soulStringMin = _additionSoulValueMin.ToString();

                    if (_additionSoulValueMax > 0) _soulStringMax = "+" + _additionSoulValueMax;
                    else _soulStringMax = _additionSoulValueMax.ToString();

                    tagString = tagString.Replace("[X]", _soulStringMin);
                    tagString = tagString.Replace("[Y]", _soulStringMax);

                    return tagString;
                }
            }
            //health
            else if (_tagSplit[1].Equals("Health", System.StringComparison.OrdinalIgnoreCase))
            {
                if (_tagSplit[2].Equals("Flat", System.StringComparison.OrdinalIgnoreCase))
                {
                    string healthMin = _tagSplit[3];

                    string tagString = TG_Localizer.GetEventTagTranslation("GET_Health_Flat_X", SO_Settings.m_CurrentLanguage._LangName);
                    if (System.Convert.ToInt32(healthMin) > 0) healthMin = "+" + healthMin;
                    tagString = tagString.Replace("[X]", healthMin.ToString());
                    return tagString;
                }
                if (_tagSplit[2].Equals("RandomFlat", System.StringComparison.OrdinalIgnoreCase))
                {
                    string healthMin = _tagSplit[3];
                    string healthMax = _tagSplit[4];

                    string tagString = TG_Localizer.GetEventTagTranslation("GET_Health_RandomFlat_X_Y", SO_Settings.m_CurrentLanguage._LangName);
                    if (System.Convert.ToInt32(healthMin) > 0) healthMin = "+" + healthMin;
                    if (System.Convert.ToInt32(healthMax) > 0) healthMax = "+" + healthMax;

                    tagString = tagString.Replace("[X]", healthMin);
                    tagString = tagString.Replace("[Y]", healthMax);

                    return tagString;
                }
                // RatioCurrent scales current health and RatioMax scales maximum health. Both
                // truncate like the souls ratios, so 50 maximum health at ratio 25 shows "+12".
                if (_tagSplit[2].Equals("RatioCurrent", System.StringComparison.OrdinalIgnoreCase))
                {
                    int gameHealth = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Health;
                    int _ratio = System.Convert.ToInt32(_tagSplit[3]);
                    int _additionHealthValue = (int)((float)gameHealth * ((float)_ratio / 100f));

                    string tagString = TG_Localizer.GetEventTagTranslation("GET_Health_RatioCurrent_X", SO_Settings.m_CurrentLanguage._LangName);
                    string _healthString = "";
                    if (_additionHealthValue > 0) _healthString = "+" + _additionHealthValue.ToString();
                    else _healthString = _additionHealthValue.ToString();
                    tagString = tagString.Replace("[X]", _healthString);
                    return tagString;
                }
                if (_tagSplit[2].Equals("RatioMax", System.StringComparison.OrdinalIgnoreCase))
                {
                    int gameMaxHealth = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.MaxHealth;
                    int _ratio = System.Convert.ToInt32(_tagSplit[3]);
                    int _additionHealthValue = (int)((float)gameMaxHealth * ((float)_ratio / 100f));

                    string tagString = TG_Localizer.GetEventTagTranslation("GET_Health_RatioMax_X", SO_Settings.m_CurrentLanguage._LangName);
                    string _healthString = "";
                    if (_additionHealthValue > 0) _healthString = "+" + _additionHealthValue.ToString();
                    else _healthString = _additionHealthValue.ToString();
                    tagString = tagString.Replace("[X]", _healthString);
                    return tagString;
                }
                if (_tagSplit[2].Equals("RandomRatioCurrent", System.StringComparison.OrdinalIgnoreCase))
                {
                    int gameHealth = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Health;
                    int _ratioMin = System.Convert.ToInt32(_tagSplit[3]);
                    int _additionHealthValueMin = (int)((float)gameHealth * ((float)_ratioMin / 100f));
                    int _ratioMax = System.Convert.ToInt32(_tagSplit[4]);
                    int _additionHealthValueMax = (int)((float)gameHealth * ((float)_ratioMax / 100f));

                    string tagString = TG_Localizer.GetEventTagTranslation("GET_Health_RandomRatioCurrent_X_Y", SO_Settings.m_CurrentLanguage._LangName);
                    string _healthStringMin = "";
                    string _healthStringMax = "";
                    if (_additionHealthValueMin > 0) _healthStringMin = "+" + _additionHealthValueMin;
                    else _healthStringMin = _additionHealthValueMin.ToString();

                    if (_additionHealthValueMax > 0) _healthStringMax = "+" + _additionHealthValueMax;
                    else _healthStringMax = _additionHealthValueMax.ToString();

                    tagString = tagString.Replace("[X]", _healthStringMin);
                    tagString = tagString.Replace("[Y]", _healthStringMax);

                    return tagString;
                }
                if (_tagSplit[2].Equals("RandomRatioMax", System.StringComparison.OrdinalIgnoreCase))
                {
                    int gameHealth = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.MaxHealth;
                    int _ratioMin = System.Convert.ToInt32(_tagSplit[3]);
                    int _additionHealthValueMin = (int)((float)gameHealth * ((float)_ratioMin / 100f));
                    int _ratioMax = System.Convert.ToInt32(_tagSplit[4]);
                    int _additionHealthValueMax = (int)((float)gameHealth * ((float)_ratioMax / 100f));

                    string tagString = TG_Localizer.GetEventTagTranslation("GET_Health_RandomRatioMax_X_Y", SO_Settings.m_CurrentLanguage._LangName);
                    string _healthStringMin = "";
                    string _healthStringMax = "";
                    if (_additionHealthValueMin > 0) _healthStringMin = "+" + _additionHealthValueMin;
                    else _healthStringMin = _additionHealthValueMin.ToString();

                    if (_additionHealthValueMax > 0) _healthStringMax = "+" + _additionHealthValueMax;
                    else _healthStringMax = _additionHealthValueMax.ToString();

                    tagString = tagString.Replace("[X]", _healthStringMin);
                    tagString = tagString.Replace("[Y]", _healthStringMax);

                    return tagString;
                }
            }
            //maxHealth
            else if (_tagSplit[1].Equals("MaxHealth", System.StringComparison.OrdinalIgnoreCase))
            {
                if (_tagSplit[2].Equals("Flat", System.StringComparison.OrdinalIgnoreCase))
                {
                    string maxHealthMin = _tagSplit[3];

                    string tagString = TG_Localizer.GetEventTagTranslation("GET_MaxHealth_Flat_X", SO_Settings.m_CurrentLanguage._LangName);
                    if (System.Convert.ToInt32(maxHealthMin) > 0) maxHealthMin = "+" + maxHealthMin;
                    tagString = tagString.Replace("[X]", maxHealthMin.ToString());
                    return tagString;
                }
                if (_tagSplit[2].Equals("RandomFlat", System.StringComparison.OrdinalIgnoreCase))
                {
                    string maxHealthMin = _tagSplit[3];
                    string maxHealthMax = _tagSplit[4];

                    string tagString = TG_Localizer.GetEventTagTranslation("GET_MaxHealth_RandomFlat_X_Y", SO_Settings.m_CurrentLanguage._LangName);
                    if (System.Convert.ToInt32(maxHealthMin) > 0) maxHealthMin = "+" + maxHealthMin;
                    if (System.Convert.ToInt32(maxHealthMax) > 0) maxHealthMax = "+" + maxHealthMax;

                    tagString = tagString.Replace("[X]", maxHealthMin);
                    tagString = tagString.Replace("[Y]", maxHealthMax);

                    return tagString;
                }
                if (_tagSplit[2].Equals("Ratio", System.StringComparison.OrdinalIgnoreCase))
                {
                    int gameMaxHealth = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.MaxHealth;

                    int _ratio = System.Convert.ToInt32(_tagSplit[3]);
                    int _additionMaxHealthValue = (int)((float)gameMaxHealth * ((float)_ratio / 100f));

                    string tagString = TG_Localizer.GetEventTagTranslation("GET_MaxHealth_Ratio_X", SO_Settings.m_CurrentLanguage._LangName);
                    string _maxHealthString = "";
                    if (_additionMaxHealthValue > 0) _maxHealthString = "+" + _additionMaxHealthValue.ToString();
                    else _maxHealthString = _additionMaxHealthValue.ToString();
                    tagString = tagString.Replace("[X]", _maxHealthString);
                    return tagString;
                }
                if (_tagSplit[2].Equals("RandomRatio", System.StringComparison.OrdinalIgnoreCase))
                {
                    int gameMaxHealth = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.MaxHealth;
                    int _ratioMin = System.Convert.ToInt32(_tagSplit[3]);
                    int _additionMaxHealthValueMin = (int)((float)gameMaxHealth * ((float)_ratioMin / 100f));
                    int _ratioMax = System.Convert.ToInt32(_tagSplit[4]);
                    int _additionMaxHealthValueMax = (int)((float)gameMaxHealth * ((float)_ratioMax / 100f));

                    string tagString = TG_Localizer.GetEventTagTranslation("GET_MaxHealth_RandomRatio_X_Y", SO_Settings.m_CurrentLanguage._LangName);
                    string _maxHealthStringMin = "";
                    string _maxHealthStringMax = "";
                    if (_additionMaxHealthValueMin > 0) _maxHealthStringMin = "+" + _additionMaxHealthValueMin;
                    else _maxHealthStringMin = _additionMaxHealthValueMin.ToString();

                    if (_additionMaxHealthValueMax > 0) _maxHealthStringMax = "+" + _additionMaxHealthValueMax;
                    else _maxHealthStringMax = _additionMaxHealthValueMax.ToString();

                    tagString = tagString.Replace("[X]", _maxHealthStringMin);
                    tagString = tagString.Replace("[Y]", _maxHealthStringMax);

                    return tagString;
                }
            }
            //relic
            else if (_tagSplit[1].Equals("Relic", System.StringComparison.OrdinalIgnoreCase))
            {
                // Unlike squad and spell, relic Random returns the plain text even when part 3 is
                // not a Tier word.
                if (_tagSplit[2].Equals("Random", System.StringComparison.OrdinalIgnoreCase))
                {
                    if (_tagSplit.Length > 3)
                    {
                        if (_tagSplit[3].StartsWith("Tier"))
                        {
                            string tier = TG_Localizer.GetRarityLocalization(System.Convert.ToInt32(_tagSplit[4]), SO_Settings.m_CurrentLanguage._LangName);

                            string tagString = TG_Localizer.GetEventTagTranslation("GET_Relic_Random_Tier_X", SO_Settings.m_CurrentLanguage._LangName);
                            tagString = tagString.Replace("[X]", tier);
                            return tagString;
                        }
                        else
                        {
                            string tagString = TG_Localizer.GetEventTagTranslation("GET_Relic_Random", SO_Settings.m_CurrentLanguage._LangName);
                            return tagString;
                        }
                    }
                    else
                    {
                        string tagString = TG_Localizer.GetEventTagTranslation("GET_Relic_Random", SO_Settings.m_CurrentLanguage._LangName);
                        return tagString;
                    }
                }
                // RandomShown names the relic that GetCommandRelicResult picks, except in the
                // tiered form, which shows only the rarity. The relic result is used without a
                // null check.
                if (_tagSplit[2].Equals("RandomShown", System.StringComparison.OrdinalIgnoreCase))
                {
                    if (_tagSplit.Length > 3)
                    {
                        if (_tagSplit[3].StartsWith("Tier"))
                        {
                            string tier = TG_Localizer.GetRarityLocalization(System.Convert.ToInt32(_tagSplit[4]), SO_Settings.m_CurrentLanguage._LangName);

                            string tagString = TG_Localizer.GetEventTagTranslation("GET_Relic_RandomShown_Tier_X", SO_Settings.m_CurrentLanguage._LangName);
                            tagString = tagString.Replace("[X]", tier);
                            return tagString;
                        }
                        else
                        {
                            string tagString = TG_Localizer.GetEventTagTranslation("GET_Relic_RandomShown", SO_Settings.m_CurrentLanguage._LangName);
                            string relName = TG_Localizer.GetRelicName(GetCommandRelicResult(tag).RelicID);
                            tagString = tagString.Replace("[X]", relName);
                            return tagString;
                        }
                    }
                    else
                    {
                        TG_SO_RelicData relicData = GetCommandRelicResult(tag);

                        string tagString = TG_Localizer.GetEventTagTranslation("GET_Relic_RandomShown", SO_Settings.m_CurrentLanguage._LangName);
                        string relName = TG_Localizer.GetRelicName(relicData.RelicID);
                        tagString = tagString.Replace("[X]", relName);
                        return tagString;
                    }
                }
                else
                {
                    // Relic Preset tolerates an unknown ID: when the database lookup returns null,
                    // the rejoined raw ID is shown.
                    if (_tagSplit[2].Equals("Preset", System.StringComparison.OrdinalIgnoreCase))
                    {
                        string id = "";
                        for (int i = 3; i < _tagSplit.Length; i++)
                        {
                            id += _tagSplit[i];
                            if (i != _tagSplit.Length - 1)
                                id += "_";
                        }

                        string tagString = TG_Localizer.GetEventTagTranslation("GET_Relic_Preset_X", SO_Settings.m_CurrentLanguage._LangName);
                        TG_SO_RelicData relic = relicDatabase.GetRelicDataByID(id);
                        string relicName = "";
                        if (relic == null) relicName = id;
                        else relicName = TG_Localizer.GetRelicName(relic.RelicID);
                        tagString = tagString.Replace("[X]", relicName);
                        return tagString;
                    }
                }
            }
        }
        // REMOVE_ tags get descriptions only. Only the Relic Preset form inserts a value, and it
        // takes that value from part 3 alone.
        if (tag.StartsWith("REMOVE_"))
        {
            string[] _tagSplit = tag.Split(new[] { '_' });

            //remove squad
            if (_tagSplit[1].Equals("Squad", System.StringComparison.OrdinalIgnoreCase))
            {
                if (_tagSplit[2].Equals("Random", System.StringComparison.OrdinalIgnoreCase))
                {
                    string tagString = TG_Localizer.GetEventTagTranslation("REMOVE_Squad_Random", SO_Settings.m_CurrentLanguage._LangName);
                    return tagString;
                }
                if (_tagSplit[2].Equals("Choose", System.StringComparison.OrdinalIgnoreCase))
                {
                    string tagString = TG_Localizer.GetEventTagTranslation("REMOVE_Squad_Choose", SO_Settings.m_CurrentLanguage._LangName);
                    return tagString;
                }
            }
            //remove card
            else if (_tagSplit[1].Equals("Card", System.StringComparison.OrdinalIgnoreCase))
            {
                if (_tagSplit[2].Equals("Random", System.StringComparison.OrdinalIgnoreCase))
                {
                    string tagString = TG_Localizer.GetEventTagTranslation("REMOVE_Card_Random", SO_Settings.m_CurrentLanguage._LangName);
                    return tagString;
                }
                if (_tagSplit[2].Equals("Choose", System.StringComparison.OrdinalIgnoreCase))
                {
                    string tagString = TG_Localizer.GetEventTagTranslation("REMOVE_Card_Choose", SO_Settings.m_CurrentLanguage._LangName);
                    return tagString;
                }
            }
            //remove relic
            else if (_tagSplit[1].Equals("Relic", System.StringComparison.OrdinalIgnoreCase))
            {
                if (_tagSplit[2].Equals("Random", System.StringComparison.OrdinalIgnoreCase))
                {
                    string tagString = TG_Localizer.GetEventTagTranslation("REMOVE_Relic_Random", SO_Settings.m_CurrentLanguage._LangName);
                    return tagString;
                }
                if (_tagSplit[2].Equals("Preset", System.StringComparison.OrdinalIgnoreCase))
                {
                    string tagString = TG_Localizer.GetEventTagTranslation("REMOVE_Relic_Preset_X", SO_Settings.m_CurrentLanguage._LangName);
                    string _relicID = _tagSplit[3];

                    TG_SO_RelicData relicData = relicDatabase.GetRelicDataByID(_relicID);
                    string _relicName = "";
                    if (relicData != null)
                    {
                        _relicName = TG_Localizer.GetRelicName(relicData.RelicID);
                    }
                    else
                    {
                        _relicName = _relicID;
                    }

                    tagString = tagString.Replace("[X]", _relicName);
                    return tagString;
                }
            }
        }
        // Matches any tag that begins with WORLDMAP; only the MoveUp_Random form has a text.
        if (tag.StartsWith("WORLDMAP"))
        {
            string[] _tagSplit = tag.Split(new[] { '_' });

            if (_tagSplit[1].Equals("MoveUp", System.StringComparison.OrdinalIgnoreCase))
            {
                if (_tagSplit[2].Equals("Random", System.StringComparison.OrdinalIgnoreCase))
                {
                    string tagString = TG_Localizer.GetEventTagTranslation("WORLDMAP_MoveUp_Random", SO_Settings.m_CurrentLanguage._LangName);
                    return tagString;
                }
            }
        }

        // Reached by every unmatched tag, including known prefixes with unknown modes. AddChoices
        // inserts the empty string as it is.
        return "";
    }

    /// <summary>
    /// Returns the concrete card for the RandomShown and Preset forms of Squad, Spell and Utility
    /// tags, and null for every other tag, including Random and Draft. AddChoices uses the result
    /// for hover tooltips and GetCommandTagDesc for card names.
    /// </summary>
    public TG_SO_CardData GetCommandCardResult(string tag)
    {
        if (tag.StartsWith("GET_") || tag.StartsWith("GETFORCED_"))
        {
            // The seed comes from the current node (0 in the editor) and is computed before the
            // tag is inspected, so it is requested even for tags that end up returning null.
            int _tempSeed = _isEditor ? 0 : MyTools_GenericSingleton<TG_WorldMap>.Instance.currentNode.nodeData.ReturnRandomSeed(1);

            string[] tag_Split = tag.Split(new[] { '_' });

            //get squad
            if (tag_Split[1].Equals("Squad", System.StringComparison.OrdinalIgnoreCase))
            {
                // A tier part selects that tier, and no extra parts passes tier 0 to the manager.
                // An extra part that does not start with "Tier" returns null.
                if (tag_Split[2].Equals("RandomShown", System.StringComparison.OrdinalIgnoreCase))
                {
                    if (tag_Split.Length > 3)
                    {
                        if (tag_Split[3].StartsWith("Tier"))
                        {
                            int tier = System.Convert.ToInt32(tag_Split[4]);
                            return rewardResultManager.GetRandomSquadByCardTier(_tempSeed, tier);
                        }
                    }
                    else
                    {
                        return rewardResultManager.GetRandomSquadByCardTier(_tempSeed, 0);
                    }
                }
                else if (tag_Split[2].Equals("Preset", System.StringComparison.OrdinalIgnoreCase))
                {
                    // Preset IDs are rejoined from part 3 onward, as in GetCommandTagDesc, and
                    // passed to the manager's ID lookup.
                    string id = "";
                    for (int i = 3; i < tag_Split.Length; i++)
                    {
                        id += tag_Split[i];
                        if (i != tag_Split.Length - 1)
                            id += "_";
                    }
                    return rewardResultManager.GetSquadByID(id);
                }
            }
            //spell
            else if (tag_Split[1].Equals("Spell", System.StringComparison.OrdinalIgnoreCase))
            {
                if (tag_Split[2].Equals("RandomShown", System.StringComparison.OrdinalIgnoreCase))
                {
                    if (tag_Split.Length > 3)
                    {
                        if (tag_Split[3].StartsWith("Tier"))
                        {
                            int tier = System.Convert.ToInt32(tag_Split[4]);
                            return rewardResultManager.GetRandomSpellByCardTier(_tempSeed, tier);
                        }
                    }
                    else
                    {
                        return rewardResultManager.GetRandomSpellByCardTier(_tempSeed, 0);
                    }
                }
                if (tag_Split[2].Equals("Preset", System.StringComparison.OrdinalIgnoreCase))
                {
                    string id = "";
                    for (int i = 3; i < tag_Split.Length; i++)
                    {
                        id += tag_Split[i];
                        if (i != tag_Split.Length - 1)
                            id += "_";
                    }
                    return rewardResultManager.GetSpellByID(id);
                }
            }
            //utility
            else if (tag_Split[1].Equals("Utility", System.StringComparison.OrdinalIgnoreCase))
            {
                if (tag_Split[2].Equals("RandomShown", System.StringComparison.OrdinalIgnoreCase))
                {
                    if (tag_Split.Length > 3)
                    {
                        if (tag_Split[3].StartsWith("Tier"))
                        {
                            int tier = System.Convert.ToInt32(tag_Split[4]);
                            return rewardResultManager.GetRandomUtilityByCardTier(_tempSeed, tier);
                        }
                    }
                    else
                    {
                        return rewardResultManager.GetRandomUtilityByCardTier(_tempSeed, 0);
                    }
                }
                if (tag_Split[2].Equals("Preset", System.StringComparison.OrdinalIgnoreCase))
                {
                    string id = "";
                    for (int i = 3; i < tag_Split.Length; i++)
                    {
                        id += tag_Split[i];
                        if (i != tag_Split.Length - 1)
                            id += "_";
                    }
                    return rewardResultManager.GetUtilityByID(id);
                }
            }
        }

        return null;
    }
    /// <summary>
    /// Relic counterpart of GetCommandCardResult: returns the relic for GET_/GETFORCED_ Relic tags
    /// in the RandomShown and Preset modes, and null for everything else.
    /// </summary>
    public TG_SO_RelicData GetCommandRelicResult(string tag)
    {
        if (tag.StartsWith("GET_") || tag.StartsWith("GETFORCED_"))
        {
            int _tempSeed = _isEditor ? 0 : MyTools_GenericSingleton<TG_WorldMap>.Instance.currentNode.nodeData.ReturnRandomSeed(1);

            string[] tag_Split = tag.Split(new[] { '_' });

            //get relic
            if (tag_Split[1].Equals("Relic", System.StringComparison.OrdinalIgnoreCase))
            {
                if (tag_Split[2].Equals("RandomShown", System.StringComparison.OrdinalIgnoreCase))
                {
                    // The relics currently held are taken from the persistent relic controllers
                    // and passed to the manager together with the seed and the tier.
                    List<TG_SO_RelicData> activeRelics = new List<TG_SO_RelicData>();
                    foreach (TG_RelicController relicController in relicPersistents.ActiveRelics)
                    {
                        activeRelics.Add(relicController.RelicData);
                    }

                    // An extra part that does not start with "Tier" falls back to tier 0, the same
                    // as having no extra part.
                    if (tag_Split.Length > 3)
                    {
                        if (tag_Split[3].StartsWith("Tier"))
                        {
                            int tier = System.Convert.ToInt32(tag_Split[4]);
                            return rewardResultManager.GetRandomRelicDataByRelicTier(_tempSeed, tier, activeRelics);
                        }
                        else
                        {
                            return rewardResultManager.GetRandomRelicDataByRelicTier(_tempSeed, 0, activeRelics);
                        }
                    }
                    else
                    {
                        return rewardResultManager.GetRandomRelicDataByRelicTier(_tempSeed, 0, activeRelics);
                    }
                }
                else if (tag_Split[2].Equals("Preset", System.StringComparison.OrdinalIgnoreCase))
                {
                    string id = "";
                    for (int i = 3; i < tag_Split.Length; i++)
                    {
                        id += tag_Split[i];
                        if (i != tag_Split.Length - 1)
                            id += "_";
                    }

                    return rewardResultManager.GetRelicByID(id);
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Every tag must pass. The result starts true and any failing tag sets it false, while the
    /// loop still checks the rest. An empty list and tags with unknown names pass. In the editor
    /// everything passes.
    /// </summary>
    public bool CheckRequirementTag(List<string> requirementTags)
    {
        if(_isEditor)
        {
            return true;
        }

        bool requireMetAll = true;

        foreach(string s in requirementTags)
        {
            string[] requirementdata = s.Split(new[] { '_' });

            // Thresholds traced from the comparisons: HaveSoulsMore_100 passes at 100 souls or
            // more, HaveSoulsLess_100 passes below 100, and HaveSquadLevelMore_3 passes when the
            // highest squad level is 3 or more.
            if(requirementdata[0].Equals("HaveSoulsMore"))
            {
                int money = System.Convert.ToInt32(requirementdata[1]);

                if (MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Souls < money) requireMetAll = false;
            }
            if(requirementdata[0].Equals("HaveSoulsLess"))
            {
                int money = System.Convert.ToInt32(requirementdata[1]);

                if (MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Souls >= money) requireMetAll = false;
            }
            if (requirementdata[0].Equals("HaveSquadLevelMore"))
            {
                int level = System.Convert.ToInt32(requirementdata[1]);

                if (MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.GetSquadHighestLevel() < level) requireMetAll = false;
            }
            // Mana tags come in strict and inclusive forms. ManaMore_4 needs the highest squad
            // mana above 4, ManaMoreOrEqual_4 at least 4, ManaLess_4 the lowest mana below 4, and
            // ManaLessOrEqual_4 at most 4.
            if (requirementdata[0].Equals("HaveSquadManaMore"))
            {
                int mana = System.Convert.ToInt32(requirementdata[1]);

                if (MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.GetSquadHighestMana() <= mana) requireMetAll = false;
            }
            if (requirementdata[0].Equals("HaveSquadManaMoreOrEqual"))
            {
                int mana = System.Convert.ToInt32(requirementdata[1]);

                if (MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.GetSquadHighestMana() < mana) requireMetAll = false;
            }
            if (requirementdata[0].Equals("HaveSquadManaLess"))
            {
                int mana = System.Convert.ToInt32(requirementdata[1]);

                if (MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.GetSquadLowestMana() >= mana) requireMetAll = false;
            }
            if (requirementdata[0].Equals("HaveSquadManaLessOrEqual"))
            {
                int mana = System.Convert.ToInt32(requirementdata[1]);

                if (MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.GetSquadLowestMana() > mana) requireMetAll = false;
            }
            // The ID is rebuilt from every part after the name, so "HaveRelic_ab_cd" looks for
            // "ab_cd" among the active relics' IDs by exact match.
            if (requirementdata[0].Equals("HaveRelic"))
            {
                string relicID = "";
                for (int i = 1; i < requirementdata.Length; i++)
                {
                    relicID += requirementdata[i];
                    if (i != requirementdata.Length - 1)
                        relicID += "_";
                }
                bool hasRelic = false;
                foreach (TG_RelicController relicController in relicPersistents.ActiveRelics)
                {
                    if (relicController.RelicData.RelicID == relicID) hasRelic = true;
                }
                if (!hasRelic) requireMetAll = false;
            }
            // A HaveDamageSpell tag always fails the check, so outside the editor any choice
            // carrying it is shown disabled.
            if (requirementdata[0].Equals("HaveDamageSpell"))
            {
                requireMetAll = false;
            }
        }

        return requireMetAll;
    }

    /// <summary>
    /// Applies an event's command tags to the world map singleton in list order. Only GET_ and
    /// GETFORCED_ tags are acted on; tags with other prefixes pass through untouched. StartEvent
    /// calls this only outside the editor.
    /// </summary>
    public void CheckCommandTag(List<string> commandTags)
    {
        foreach (string tag in commandTags)
        {
            //get card reward
            if (tag.StartsWith("GET_") || tag.StartsWith("GETFORCED_"))
            {
                    // GETFORCED_ differs from GET_ only in this flag, which is passed as the
                    // override-capacity argument to the acquisition and souls calls. The health,
                    // max health and level changes do not take it.
                    bool overrideCapacity = false;
                    if (tag.StartsWith("GETFORCED_")) overrideCapacity = true;

                    string[] tag_Split = tag.Split(new[] { '_' });

                    //get squad
                    if (tag_Split[1].Equals("Squad", System.StringComparison.OrdinalIgnoreCase))
                    {
                        Debug.Log(tag_Split[2]);
                        // Random and RandomShown are applied the same way here. The bool is true
                        // when no tier was given (with tier 0) and false with an explicit tier. An
                        // extra part that is not a Tier word applies nothing.
                        if (tag_Split[2].Equals("Random", System.StringComparison.OrdinalIgnoreCase) 
                            || tag_Split[2].Equals("RandomShown", System.StringComparison.OrdinalIgnoreCase))
                        {
                            if (tag_Split.Length > 3)
                            {
                                if (tag_Split[3].StartsWith("Tier"))
                                {
                                    int tier = System.Convert.ToInt32(tag_Split[4]);
                                    MyTools_GenericSingleton<TG_WorldMap>.Instance.GetRandomSquadByTier(false, tier, overrideCapacity);
                                }
                            }
                            else
                            {
                                MyTools_GenericSingleton<TG_WorldMap>.Instance.GetRandomSquadByTier(true, 0, overrideCapacity);
                            }
                        }
                        else if (tag_Split[2].Equals("Preset", System.StringComparison.OrdinalIgnoreCase))
                        {
                            string id = "";
                            for (int i = 3; i < tag_Split.Length; i++)
                            {
                                id += tag_Split[i];
                                if (i != tag_Split.Length - 1)
                                    id += "_";
                            }
                            // Preset IDs are rejoined from part 3 onward, so IDs that contain
                            // underscores survive the split.
                            MyTools_GenericSingleton<TG_WorldMap>.Instance.AcquireSquadById(id, overrideCapacity);
                        }
                        else if (tag_Split[2].Equals("Draft", System.StringComparison.OrdinalIgnoreCase))
                        {
                            if (tag_Split.Length > 3)
                            {
                                if (tag_Split[3].StartsWith("Tier"))
                                {
                                    int tier = System.Convert.ToInt32(tag_Split[4]);
                                    MyTools_GenericSingleton<TG_WorldMap>.Instance.DraftRandomSquad(false, tier, overrideCapacity);
                                }
                            }
                            else
                            {
                                MyTools_GenericSingleton<TG_WorldMap>.Instance.DraftRandomSquad(true, 0, overrideCapacity);
                            }
                        }
                    }
                    //spell
                    else if (tag_Split[1].Equals("Spell", System.StringComparison.OrdinalIgnoreCase))
                    {
                        if (tag_Split[2].Equals("Random", System.StringComparison.OrdinalIgnoreCase)
                            || tag_Split[2].Equals("RandomShown", System.StringComparison.OrdinalIgnoreCase))
                        {
                            if (tag_Split.Length > 3)
                            {
                                if (tag_Split[3].StartsWith("Tier"))
                                {
                                    int tier = System.Convert.ToInt32(tag_Split[4]);
                                    MyTools_GenericSingleton<TG_WorldMap>.Instance.GetRandomSpellByTier(false, tier, overrideCapacity);
                                }
                            }
                            else
                            {
                                MyTools_GenericSingleton<TG_WorldMap>.Instance.GetRandomSpellByTier(true, 0, overrideCapacity);
                            }
                        }
                        if (tag_Split[2].Equals("Preset", System.StringComparison.OrdinalIgnoreCase))
                        {
                            string id = "";
                            for (int i = 3; i < tag_Split.Length; i++)
                            {
                                id += tag_Split[i];
                                if (i != tag_Split.Length - 1)
                                    id += "_";
                            }
                            MyTools_GenericSingleton<TG_WorldMap>.Instance.AcquireSpellById(id, overrideCapacity);
                        }
                        // Spell and Utility Draft modes are matched case-sensitively, unlike the
                        // other modes.
                        if (tag_Split[2].Equals("Draft"))
                        {
                            if (tag_Split.Length > 3)
                            {
                                if (tag_Split[3].StartsWith("Tier"))
                                {
                                    int tier = System.Convert.ToInt32(tag_Split[4]);
                                    MyTools_GenericSingleton<TG_WorldMap>.Instance.DraftRandomSpell(false, tier, overrideCapacity);
                                }
                            }
                            else
                            {
                                MyTools_GenericSingleton<TG_WorldMap>.Instance.DraftRandomSpell(true, 0, overrideCapacity);
                            }
                        }
                    }
                    //utility
                    else if (tag_Split[1].Equals("Utility", System.StringComparison.OrdinalIgnoreCase))
                    {
                        if (tag_Split[2].Equals("Random", System.StringComparison.OrdinalIgnoreCase)
                            || tag_Split[2].Equals("RandomShown", System.StringComparison.OrdinalIgnoreCase))
                        {
                            if (tag_Split.Length > 3)
                            {
                                if (tag_Split[3].StartsWith("Tier"))
                                {
                                    int tier = System.Convert.ToInt32(tag_Split[4]);
                                    MyTools_GenericSingleton<TG_WorldMap>.Instance.GetRandomUtilityByCardTier(false, tier, overrideCapacity);
                                }
                            }
                            else
                            {
                                MyTools_GenericSingleton<TG_WorldMap>.Instance.GetRandomUtilityByCardTier(true, 0, overrideCapacity);
                            }
                        }
                        if (tag_Split[2].Equals("Preset", System.StringComparison.OrdinalIgnoreCase))
                        {
                            string id = "";
                            for (int i = 3; i < tag_Split.Length; i++)
                            {
                                id += tag_Split[i];
                                if (i != tag_Split.Length - 1)
                                    id += "_";
                            }
                            MyTools_GenericSingleton<TG_WorldMap>.Instance.AcquireUtilityById(id, overrideCapacity);
                        }
                        if (tag_Split[2].Equals("Draft"))
                        {
                            if (tag_Split.Length > 3)
                            {
                                if (tag_Split[3].StartsWith("Tier"))
                                {
                                    int tier = System.Convert.ToInt32(tag_Split[4]);
                                    MyTools_GenericSingleton<TG_WorldMap>.Instance.DraftRandomUtility(false, tier, overrideCapacity);
                                }
                            }
                            else
                            {
                                MyTools_GenericSingleton<TG_WorldMap>.Instance.DraftRandomUtility(true, 0, overrideCapacity);
                            }
                        }
                    }
                    //relic
                    else if (tag_Split[1].Equals("Relic", System.StringComparison.OrdinalIgnoreCase))
                    {
                        // For relics, the first argument is false in both the tiered and the
                        // untiered call.
                        if (tag_Split[2].Equals("Random", System.StringComparison.OrdinalIgnoreCase)
                            || tag_Split[2].Equals("RandomShown", System.StringComparison.OrdinalIgnoreCase))
                        {
                            if (tag_Split.Length > 3)
                            {
                                if (tag_Split[3].StartsWith("Tier"))
                                {
                                    int tier = System.Convert.ToInt32(tag_Split[4]);
                                    MyTools_GenericSingleton<TG_WorldMap>.Instance.GetRandomRelicByRelicTier(false, tier, overrideCapacity);
                                }
                            }
                            else
                            {
                                MyTools_GenericSingleton<TG_WorldMap>.Instance.GetRandomRelicByRelicTier(false, 0, overrideCapacity);
                            }
                        }
                        else if (tag_Split[2].Equals("Preset", System.StringComparison.OrdinalIgnoreCase))
                        {
                            string id = "";
                            for (int i = 3; i < tag_Split.Length; i++)
                            {
                                id += tag_Split[i];
                                if (i != tag_Split.Length - 1)
                                    id += "_";
                            }
                            MyTools_GenericSingleton<TG_WorldMap>.Instance.GetRelicById(id, overrideCapacity);
                        }
                    }
                    //levelup squad
                    else if (tag_Split[1].Equals("LevelupSquad", System.StringComparison.OrdinalIgnoreCase))
                    {
                        if (tag_Split[2].Equals("Random", System.StringComparison.OrdinalIgnoreCase))
                        {
                            MyTools_GenericSingleton<TG_WorldMap>.Instance.LevelUpRandomSquad();
                        }
                        else if (tag_Split[2].Equals("Choose", System.StringComparison.OrdinalIgnoreCase))
                        {
                            MyTools_GenericSingleton<TG_WorldMap>.Instance.LevelUpChosenSquad();
                        }
                    }
                    //leveldown squad
                    else if (tag_Split[1].Equals("LeveldownSquad", System.StringComparison.OrdinalIgnoreCase))
                    {
                        if (tag_Split[2].Equals("Random", System.StringComparison.OrdinalIgnoreCase))
                        {
                            // The amount is read from part 3 after removing the word "Amount":
                            // "GET_LeveldownSquad_Random_Amount2" passes 2 to
                            // LevelDownRandomSquad.
                            int amount = System.Convert.ToInt32(tag_Split[3].Replace("Amount", ""));

                            MyTools_GenericSingleton<TG_WorldMap>.Instance.LevelDownRandomSquad(amount);
                        }
                    }
                    //souls
                    else if (tag_Split[1].Equals("Souls", System.StringComparison.OrdinalIgnoreCase))
                    {
                        // Flat souls forms pass true as the second argument. The ratio forms pass
                        // the raw percentages instead of an amount.
                        if (tag_Split[2].Equals("Flat", System.StringComparison.OrdinalIgnoreCase))
                        {
                            int money = System.Convert.ToInt32(tag_Split[3]);

                            MyTools_GenericSingleton<TG_WorldMap>.Instance.AddSoulsFlat(money, true, overrideCapacity);
                        }
                        if (tag_Split[2].Equals("RandomFlat", System.StringComparison.OrdinalIgnoreCase))
                        {
                            int moneyMin = System.Convert.ToInt32(tag_Split[3]);
                            int moneyMax = System.Convert.ToInt32(tag_Split[4]);

                            MyTools_GenericSingleton<TG_WorldMap>.Instance.AddSoulsFlatRandom(moneyMin, moneyMax, true, overrideCapacity);
                        }
                        if (tag_Split[2].Equals("Ratio", System.StringComparison.OrdinalIgnoreCase))
                        {
                            int _ratio = System.Convert.ToInt32(tag_Split[3]);

                            MyTools_GenericSingleton<TG_WorldMap>.Instance.AddSoulsRatio(_ratio, overrideCapacity);
                        }
                        if (tag_Split[2].Equals("RandomRatio", System.StringComparison.OrdinalIgnoreCase))
                        {
                            int _ratioMin = System.Convert.ToInt32(tag_Split[3]);
                            int _ratioMax = System.Convert.ToInt32(tag_Split[4]);

                            MyTools_GenericSingleton<TG_WorldMap>.Instance.AddSoulsRatioRandom(_ratioMin, _ratioMax, overrideCapacity);
                        }
                    }
                    //health
                    else if (tag_Split[1].Equals("Health", System.StringComparison.OrdinalIgnoreCase))
                    {
                        // The health ratio forms choose their base with the bool: false for
                        // current health (RatioCurrent) and true for maximum health (RatioMax).
                        if (tag_Split[2].Equals("Flat", System.StringComparison.OrdinalIgnoreCase))
                        {
                            int health = System.Convert.ToInt32(tag_Split[3]);

                            MyTools_GenericSingleton<TG_WorldMap>.Instance.AddHealthFlat(health);
                        }
                        if (tag_Split[2].Equals("RandomFlat", System.StringComparison.OrdinalIgnoreCase))
                        {
                            int healthMin = System.Convert.ToInt32(tag_Split[3]);
                            int healthMax = System.Convert.ToInt32(tag_Split[4]);

                            MyTools_GenericSingleton<TG_WorldMap>.Instance.AddHealthFlatRandom(healthMin, healthMax);
                        }
                        if (tag_Split[2].Equals("RatioCurrent", System.StringComparison.OrdinalIgnoreCase))
                        {
                            int _ratio = System.Convert.ToInt32(tag_Split[3]);

                            MyTools_GenericSingleton<TG_WorldMap>.Instance.AddHealthRatio(false, _ratio);
                        }
                        if (tag_Split[2].Equals("RatioMax", System.StringComparison.OrdinalIgnoreCase))
                        {
                            int _ratio = System.Convert.ToInt32(tag_Split[3]);

                            MyTools_GenericSingleton<TG_WorldMap>.Instance.AddHealthRatio(true, _ratio);
                        }
                        if (tag_Split[2].Equals("RandomRatioCurrent", System.StringComparison.OrdinalIgnoreCase))
                        {
                            int _ratioMin = System.Convert.ToInt32(tag_Split[3]);
                            int _ratioMax = System.Convert.ToInt32(tag_Split[4]);

                            MyTools_GenericSingleton<TG_WorldMap>.Instance.AddHealthRatioRandom(false, _ratioMin, _ratioMax);
                        }
                        if (tag_Split[2].Equals("RandomRatioMax", System.StringComparison.OrdinalIgnoreCase))
                        {
                            int _ratioMin = System.Convert.ToInt32(tag_Split[3]);
                            int _ratioMax = System.Convert.ToInt32(tag_Split[4]);

                            MyTools_GenericSingleton<TG_WorldMap>.Instance.AddHealthRatioRandom(true, _ratioMin, _ratioMax);
                        }
                    }
                    //maxHealth
                    else if (tag_Split[1].Equals("MaxHealth", System.StringComparison.OrdinalIgnoreCase))
                    {
                        if (tag_Split[2].Equals("Flat", System.StringComparison.OrdinalIgnoreCase))
                        {
                            int maxHealth = System.Convert.ToInt32(tag_Split[3]);

                            MyTools_GenericSingleton<TG_WorldMap>.Instance.AddMaxHealthFlat(maxHealth);
                        }
                        if (tag_Split[2].Equals("RandomFlat", System.StringComparison.OrdinalIgnoreCase))
                        {
                            int maxHealthMin = System.Convert.ToInt32(tag_Split[3]);
                            int maxHealthMax = System.Convert.ToInt32(tag_Split[4]);

                            MyTools_GenericSingleton<TG_WorldMap>.Instance.AddMaxHealthFlatRandom(maxHealthMin, maxHealthMax);
                        }
                        if (tag_Split[2].Equals("Ratio", System.StringComparison.OrdinalIgnoreCase))
                        {
                            int _ratio = System.Convert.ToInt32(tag_Split[3]);

                            MyTools_GenericSingleton<TG_WorldMap>.Instance.AddMaxHealthRatio(_ratio);
                        }
                        if (tag_Split[2].Equals("RandomRatio", System.StringComparison.OrdinalIgnoreCase))
                        {
                            int _ratioMin = System.Convert.ToInt32(tag_Split[3]);
                            int _ratioMax = System.Convert.ToInt32(tag_Split[4]);

                            MyTools_GenericSingleton<TG_WorldMap>.Instance.AddMaxHealthRatioRandom(_ratioMin, _ratioMax);
                        }
                    }
            }
        }
    }

    /// <summary>
    /// Empties the story text, destroys every choice button and restores the default layout:
    /// continue visible, battle and shop hidden. StartEvent relies on this reset before it adjusts
    /// visibility. Destroy takes effect at the end of the frame, so old buttons stay in the
    /// hierarchy until then. The title is left as it is, since StartEvent overwrites it.
    /// </summary>
    public void Clear()
    {
        storyText.text = "";
        foreach(TG_EventChoiceButton button in choiceButtonList)
        {
            Destroy(button.gameObject);
        }
        choiceButtonList.Clear();
        defaultContinueButton.gameObject.SetActive(true);
        battleButton.gameObject.SetActive(false);
        shopButton.gameObject.SetActive(false);
    }
}

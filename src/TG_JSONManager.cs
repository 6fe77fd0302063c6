/*
 * Reads event and scenario definitions from JSON files under the streaming assets folder and turns
 * them into event and scenario objects stored in database assets. Each Init method collects file
 * paths, then a coroutine starts one web request per file and polls until every loader has removed
 * its entry from the shared list, so those lists also count the pending work. Content files must
 * be parsed before title files, because title files only name starter event IDs that are looked up
 * in the parsed content. Building an event queues its image IDs, which are then loaded as sprites,
 * and loadedEventIDList keeps any event from being built twice.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using SimpleJSON;
using UnityEngine;
using UnityEngine.Networking;

public partial class TG_JSONManager : MonoBehaviour
{
    /// <summary>
    /// Selects which starter list of the event database an ID goes to in AddEventStarterID; each
    /// value matches one starter array read from a title file.
    /// </summary>
    public enum EventType
    {
        RANDOM,
        BATTLE,
        SHOP,
        STORY,
        BOSS
    }

    /// <summary>
    /// Parsed content files. Every event lookup scans all of them, and a later match overwrites an
    /// earlier one, so the last file in list order wins; that order is the order in which the
    /// requests finished.
    /// </summary>
    private List<JSONNode> contentJsonNodeList = new List<JSONNode>();
    /// <summary>
    /// Parsed dialog files, filled during the scenario import.
    /// </summary>
    private List<JSONNode> dialogJsonNodeList = new List<JSONNode>();
    private List<JSONNode> titleJsonNodeList = new List<JSONNode>();
    /// <summary>
    /// Event IDs already handled. An ID is added before its node is built, which stops the
    /// recursion through choice, battle and shop targets from looping when events lead back to each
    /// other; the ID stays recorded even when no content file defines it.
    /// </summary>
    private List<string> loadedEventIDList = new List<string>();
    private List<string> loadedScenarioIDList = new List<string>();

    [SerializeField] private TG_SO_EventDatabase eventDatabase;
    [SerializeField] private TG_SO_ScenarioDatabase scenarioDatabase;
    [SerializeField] private TG_SO_ImageDatabase imageDatabase;

    /// <summary>
    /// Inspector-assigned sprites searched by GetEventBGSprite and GetCharaPortraitSprite; sprites
    /// loaded from disk are stored in imageDatabase instead.
    /// </summary>
    [SerializeField] private List<ImageContainer> eventImages = new List<ImageContainer>();
    [SerializeField] private List<ImageContainer> characterPortraits = new List<ImageContainer>();
    /// <summary>
    /// Serializable pair of an image ID and its sprite, so the lists above can be edited in the
    /// Inspector.
    /// </summary>
    [Serializable]
    public class ImageContainer
    {
        public string _imageID;
        public Sprite _sprite;

        public ImageContainer(string imageID, Sprite sprite)
        {
            this._imageID = imageID;
            this._sprite = sprite;
        }
    }

    /// <summary>
    /// Folders relative to Application.streamingAssetsPath; each one is combined with that root
    /// before its files are listed or requested.
    /// </summary>
    private string json_ContentPath = "json/content";
    private string json_TitlePath = "json/title";
    private string json_DialogPath = "json/dialogs";
    private string json_ScenarioPath = "json/scenario";

    private string image_charaPortraitPath = "images/charaPortrait";
    private string image_eventBGPath = "images/eventBG";

    private List<string> eventContentFilePaths = new List<string>();
    private List<string> eventTitleFilePaths = new List<string>();
    private List<string> eventDialogFilePaths = new List<string>();
    private List<string> scenarioFilePaths = new List<string>();

    /// <summary>
    /// LoadEventNode adds image IDs here; the image loaders build a .png URL from each entry and
    /// remove it when its request ends, so two empty lists mean every image request has finished.
    /// </summary>
    private List<string> imageCharaPortraitFileNames = new List<string>();
    private List<string> imageEventBGFileNames = new List<string>();

    /// <summary>
    /// Both Init methods store their callback in this one field, so starting one import while the
    /// other is still running replaces the earlier callback.
    /// </summary>
    private Action _afterLoadingCompleteAction;

    /// <summary>
    /// Keys read from the JSON files; dataTag names the top-level object that holds the starter
    /// arrays, the event nodes and the scenario data.
    /// </summary>
    const string dataTag = "data";
    const string randomEventStarterTag = "RANDOM_EVENT_STARTERS";
    const string battleEventStarterTag = "BATTLE_EVENT_STARTERS";
    const string shopEventStarterTag = "SHOP_EVENT_STARTERS";
    const string storyEventStarterTag = "STORY_EVENT_STARTERS";
    const string bossEventStarterTag = "BOSS_EVENT_STARTERS";

    const string translationTypeTag = "type";
    const string keyTag = "key";

    const string titleTag = "title";
    const string tierTag = "tier";
    const string dialogTag = "dialog";
    const string eventImageTag = "eventImg";
    const string charaPortraitTag = "portrait";
    const string charaPortraitAnimTag = "portrait_anim";
    const string choiceTag = "choice";
    const string requireTag = "require";
    const string targetEventsTag = "target_events";
    const string targetEventIDTag = "target_event_id";
    const string chanceTag = "chance";
    const string commandTag = "command";
    const string descTag = "desc";

    const string sectorTag = "sector_data";
    const string bossIDTag = "bossID";
    const string eliteEventTag = "elite_event";
    const string bossEventTag = "boss_event";
    const string customEventTag = "custom_event";
    const string customEventIndexTag = "index";

    const string battleTag = "battle";
    const string battleIDTag = "battleID";
    const string winIDTag = "winID";
    const string loseIDTag = "loseID";

    const string shopTag = "shop";
    const string inventoryTag = "inventory";
    const string buyTag = "buy";
    const string noBuyTag = "noBuy";

    /// <summary>
    /// Portrait ID that is kept on the event but never queued for loading from the portrait folder.
    /// </summary>
    const string currentCommanderSprite = "special_current_commander";
    /// <summary>
    /// The callback runs once the content, title and image requests have all ended, failed ones
    /// included.
    /// </summary>
    public void InitEvents(Action afterLoadingCompleteAction){
        _afterLoadingCompleteAction = afterLoadingCompleteAction;

        // The event database is cleared here together with loadedEventIDList and
        // contentJsonNodeList, so a repeat call rebuilds every event from the files.
        eventDatabase.ClearDatabase();
        loadedEventIDList.Clear();
        contentJsonNodeList.Clear();

        // The path lists must be filled before the coroutine starts, because the loaders iterate
        // them.
        GetEventJSONFilePaths();
        StartCoroutine(ImportFiles());
    }

    /// <summary>
    /// Events come before images because building events is what fills the image ID lists that
    /// ImportImageFiles loads.
    /// </summary>
    public IEnumerator ImportFiles(){
        yield return StartCoroutine(ImportEventJSONFiles());
        yield return StartCoroutine(ImportImageFiles());

        //after files are done importing
        if (_afterLoadingCompleteAction != null)
            _afterLoadingCompleteAction.Invoke();
    }

    /// <summary>
    /// Unlike InitEvents, this touches only the scenario database, and its callback is invoked at
    /// the end of ImportScenarioJSONFiles rather than by ImportFiles.
    /// </summary>
    public void InitScenario(Action afterLoadingCompleteAction){
        _afterLoadingCompleteAction = afterLoadingCompleteAction;

        scenarioDatabase.ClearDatabase();

        GetTextContentFilePaths();
        GetScenarioJSONFilePaths();
        StartCoroutine(ImportScenarioJSONFiles());
    }

    //--------------------Get File Paths-------------------------------//

    public void GetEventJSONFilePaths(){
        // DirectoryInfo.GetFiles throws if the folder does not exist. The full file paths
        // collected here are later passed directly to UnityWebRequest.Get.
        string files_contentType = Path.Combine(Application.streamingAssetsPath, json_ContentPath);
        DirectoryInfo directoryInfo_contentType = new DirectoryInfo(files_contentType);

        // Each call replaces the list with a new one, so paths from an earlier run are dropped.
        eventContentFilePaths = new List<string>();
        foreach (FileInfo fileInfo_contentType in directoryInfo_contentType.GetFiles("*.json"))
        {
            eventContentFilePaths.Add(Path.Combine(files_contentType,fileInfo_contentType.Name));
        }

        string files_titleType = Path.Combine(Application.streamingAssetsPath, json_TitlePath);
        DirectoryInfo directoryInfo_titleType = new DirectoryInfo(files_titleType);

        eventTitleFilePaths = new List<string>();
        foreach (FileInfo fileInfo_titleType in directoryInfo_titleType.GetFiles("*.json"))
        {
            eventTitleFilePaths.Add(Path.Combine(files_titleType,fileInfo_titleType.Name));
        }
    }

    private void GetTextContentFilePaths(){
        string files_dialog = Path.Combine(Application.streamingAssetsPath, json_DialogPath);
        DirectoryInfo directoryInfo_dialog = new DirectoryInfo(files_dialog);

        eventDialogFilePaths = new List<string>();
        foreach (FileInfo fileInfo_dialog in directoryInfo_dialog.GetFiles("*.json"))
        {
            eventDialogFilePaths.Add(Path.Combine(files_dialog,fileInfo_dialog.Name));
        }
    }
    private void GetScenarioJSONFilePaths(){
        string files_scenario = Path.Combine(Application.streamingAssetsPath, json_ScenarioPath);
        DirectoryInfo directoryInfo_scenario = new DirectoryInfo(files_scenario);

        scenarioFilePaths = new List<string>();
        foreach (FileInfo fileInfo_scenario in directoryInfo_scenario.GetFiles("*.json"))
        {
            scenarioFilePaths.Add(Path.Combine(files_scenario,fileInfo_scenario.Name));
        }
    }
    private void GetImageFilePaths(){
        string files_chara_portrait = Path.Combine(Application.streamingAssetsPath, image_charaPortraitPath);
        DirectoryInfo directoryInfo_chara_portrait = new DirectoryInfo(files_chara_portrait);

        foreach (FileInfo fileInfo_chara_portrait in directoryInfo_chara_portrait.GetFiles("*.png"))
        {
            imageCharaPortraitFileNames.Add(Path.Combine(files_chara_portrait,fileInfo_chara_portrait.Name));
        }

        string files_event_bg = Path.Combine(Application.streamingAssetsPath, image_eventBGPath);
        DirectoryInfo directoryInfo_event_bg = new DirectoryInfo(files_event_bg);

        foreach (FileInfo fileInfo_event_bg in directoryInfo_event_bg.GetFiles("*.png"))
        {
        }
    }

    //--------------------------------------------------------------//
    private IEnumerator ImportImageFiles(){
        // Both loaders start all of their requests at once. The loop then yields one frame at a
        // time until every request has removed its ID from the two lists.
        LoadAllCharaPortaits();
        LoadAllEventBG();

        while(imageCharaPortraitFileNames.Count > 0 || imageEventBGFileNames.Count > 0){
            yield return null;
        }
    }

    public void LoadAllCharaPortaits(){
        foreach (string path in imageCharaPortraitFileNames)
        {
            StartCoroutine(LoadImageCharaPortrait(path));
        }
    }

    public void LoadAllEventBG(){
        foreach (string path in imageEventBGFileNames)
        {
            StartCoroutine(LoadEventBG(path));
        }
    }

    IEnumerator LoadImageCharaPortrait(string path){
        // Example: the ID "hero" is requested as the streaming assets root followed by
        // "/images/charaPortrait/hero.png".
        string url = Application.streamingAssetsPath + "/" + image_charaPortraitPath + "/" + path + ".png";
        using (UnityWebRequest uwr = UnityWebRequest.Get(url))
        {
            // Passing true makes the downloaded texture readable from script.
            DownloadHandlerTexture texDl = new DownloadHandlerTexture(true);
            uwr.downloadHandler = texDl;
            yield return uwr.SendWebRequest();
 
            // A failed request removes its ID without logging anything, so the wait loop still
            // ends. The event keeps the ID, but no sprite is stored for it.
            if (uwr.isNetworkError || uwr.isHttpError)
            {
                imageCharaPortraitFileNames.Remove(path);
            }
            else 
            {
                Texture2D returnTexture = texDl.texture;
                // Point filtering keeps pixels sharp when the image is scaled. Compress(false)
                // selects the lower-quality compression mode.
                returnTexture.filterMode = FilterMode.Point;
                returnTexture.Compress(false);
                // The sprite covers the whole texture, with its pivot at the bottom-left corner
                // and 100 pixels per world unit. For example, a 200x100 image becomes a sprite 2
                // by 1 units in size.
                Sprite sprite = Sprite.Create(returnTexture, new Rect(0.0f, 0.0f, returnTexture.width, returnTexture.height), Vector2.zero, 100.0f);
                sprite.name = path;
                

                // The first sprite stored under an ID is kept, so a repeat import does not replace
                // it.
                if(!imageDatabase.CheckIfPortraitSpriteExist(path)){
                    imageDatabase.AddPortraitSpriteToDatabase(path, sprite);
                }

                // Removing the ID on success as well as on failure is what lets the wait loop in
                // ImportImageFiles finish.
                imageCharaPortraitFileNames.Remove(path);
            }
        }
    }

    /// <summary>
    /// Same flow as the portrait loader, but for event backgrounds stored through the event sprite
    /// methods of imageDatabase.
    /// </summary>
    IEnumerator LoadEventBG(string path){
        string url = Application.streamingAssetsPath + "/" + image_eventBGPath + "/" + path + ".png";
        using (UnityWebRequest uwr = UnityWebRequest.Get(url))
        {
            DownloadHandlerTexture texDl = new DownloadHandlerTexture(true);
            uwr.downloadHandler = texDl;
            yield return uwr.SendWebRequest();
 
            if (uwr.isNetworkError || uwr.isHttpError)
            {
                imageEventBGFileNames.Remove(path);
            }
            else 
            {
                Texture2D returnTexture = texDl.texture;
                returnTexture.filterMode = FilterMode.Point;
                Sprite sprite = Sprite.Create(returnTexture, new Rect(0.0f, 0.0f, returnTexture.width, returnTexture.height), Vector2.zero, 100.0f);
                // Here the texture is compressed after the sprite has been created from it.
                returnTexture.Compress(false);
                
                if(!imageDatabase.CheckIfEventSpriteExist(path)){
                    imageDatabase.AddEventSpriteToDatabase(path, sprite);
                }
                
                imageEventBGFileNames.Remove(path);
            }
        }
    }

    /// <summary>
    /// The two waits enforce the order. Every content file must be parsed before any title file is
    /// read, because LoadTitleFile resolves starter IDs against contentJsonNodeList.
    /// </summary>
    private IEnumerator ImportEventJSONFiles(){
        LoadAllEventFiles();
        while(eventContentFilePaths.Count > 0){
            yield return null;
        }
        // Title requests start only after the content list has been fully drained.
        LoadAllTitleFiles();
        while(eventTitleFilePaths.Count > 0){
            yield return null;
        }
    }

    // if finish import action is not null
    // do action after finish import
    private IEnumerator ImportScenarioJSONFiles(){
        // Dialog files are all waited on before any scenario file is requested.
        LoadAllDialogFiles();
        while(eventDialogFilePaths.Count > 0){
            yield return null;
        }

        LoadAllScenarioFiles();
        while(scenarioFilePaths.Count > 0){
            yield return null;
        }
        
        //after files are done importing
        if (_afterLoadingCompleteAction != null)
            _afterLoadingCompleteAction.Invoke();
    }

    //------------------Load File By Type-------------------------//
    private void LoadAllEventFiles(){
        // Every request starts in the same frame and may finish in any order, and that completion
        // order sets the order of contentJsonNodeList.
        foreach (string path in eventContentFilePaths)
        {
            StartCoroutine(LoadEventFile(path));
        }
    }

    private void LoadAllDialogFiles(){
        foreach (string path in eventDialogFilePaths)
        {
            StartCoroutine(LoadDialogFile(path));
        }
    }

    private void LoadAllTitleFiles(){
        foreach (string path in eventTitleFilePaths)
        {
            StartCoroutine(LoadTitleFile(path));
        }
    }

    private void LoadAllScenarioFiles(){
        foreach (string path in scenarioFilePaths)
        {
            StartCoroutine(LoadScenarioFile(path));
        }
    }

    //------------------Specific Type File Loading-------------------------//

    IEnumerator LoadEventFile(string path)
    {
        using (UnityWebRequest uwr = UnityWebRequest.Get(path))
        {
            yield return uwr.SendWebRequest();
 
            // On failure the path is still removed so the wait loop ends, and the events from that
            // file are simply absent from the lookups.
            if (uwr.isNetworkError || uwr.isHttpError)
            {
                Debug.LogError("www error:"+uwr.error + " " +path);
                eventContentFilePaths.Remove(path);
            }
            else 
            {
                string jsonText = uwr.downloadHandler.text;
                JSONNode node = JSON.Parse(jsonText);
                contentJsonNodeList.Add(node);
                eventContentFilePaths.Remove(path);
            }
        }
    }

    IEnumerator LoadDialogFile(string path)
    {
        using (UnityWebRequest uwr = UnityWebRequest.Get(path))
        {
            yield return uwr.SendWebRequest();
 
            if (uwr.isNetworkError || uwr.isHttpError)
            {
                Debug.LogError("www error:"+uwr.error + " " +path);
                eventDialogFilePaths.Remove(path);
            }
            else 
            {
                string jsonText = uwr.downloadHandler.text;
                JSONNode node = JSON.Parse(jsonText);

                dialogJsonNodeList.Add(node);
                eventDialogFilePaths.Remove(path);
            }
        }
    }

    IEnumerator LoadTitleFile(string path)
    {
        using (UnityWebRequest uwr = UnityWebRequest.Get(path))
        {
            yield return uwr.SendWebRequest();
 
            if (uwr.isNetworkError || uwr.isHttpError)
            {
                Debug.LogError("www error:"+uwr.error + " " +path);
                eventTitleFilePaths.Remove(path);
            }
            else 
            {
                string jsonText = uwr.downloadHandler.text;
                JSONNode node = JSON.Parse(jsonText);
                
                // The five starter arrays are processed in this fixed order. An event listed under
                // several types is built during the first of them and only registered as a starter
                // in the later ones.
                JSONNode randomEventJSON = node[dataTag][randomEventStarterTag];
                LoadEvent(randomEventJSON, EventType.RANDOM);
                
                JSONNode battleEventJSON = node[dataTag][battleEventStarterTag];
                LoadEvent(battleEventJSON, EventType.BATTLE);
                
                JSONNode shopEventJSON = node[dataTag][shopEventStarterTag];
                LoadEvent(shopEventJSON, EventType.SHOP);
                
                JSONNode storyEventJSON = node[dataTag][storyEventStarterTag];
                LoadEvent(storyEventJSON, EventType.STORY);
                
                JSONNode bossEventJSON = node[dataTag][bossEventStarterTag];
                LoadEvent(bossEventJSON, EventType.BOSS);

                // The path is removed only after all five arrays are processed, so the wait loop
                // sees this file as done once every one of its events is in the database.
                eventTitleFilePaths.Remove(path);
            }
        }
    }

    public IEnumerator LoadScenarioFile(string path)
    {
        using (UnityWebRequest uwr = UnityWebRequest.Get(path))
        {
            yield return uwr.SendWebRequest();
 
            if (uwr.isNetworkError || uwr.isHttpError)
            {
                Debug.LogError("www error:"+uwr.error + " " +path);
                scenarioFilePaths.Remove(path);
            }
            else 
            {
                string jsonText = uwr.downloadHandler.text;
                JSONNode node = JSON.Parse(jsonText);
                // Only the data object of the file is passed on for scenario parsing.
                JSONNode scenarioNode = node[dataTag];

                LoadScenario(scenarioNode);

                scenarioFilePaths.Remove(path);
            }
        }
    }
    //------------------Node Backlog Methods-------------------------//
    public void LoadEvent(JSONNode eventJSON, EventType eventType){
        for (int i = 0; i < eventJSON.Count; i++)
        {
            string key = eventJSON[i];
            // Example: if "ev_a" was first reached as a choice target while another starter was
            // being built, it is already in the list here. It then skips building and goes to the
            // else branch, which still registers it as a starter.
            if(!loadedEventIDList.Contains(key)){
                loadedEventIDList.Add(key);
                
                JSONNode eventNode = null;
                foreach (JSONNode contentJSON in contentJsonNodeList)
                {
                    // No break is used, so a match in a later content file overwrites an earlier
                    // one.
                    if(contentJSON[dataTag][key]!=null){
                        eventNode = contentJSON[dataTag][key];
                    }
                }

                TG_Event randomEvents = null;
                // A key with no content is still marked as handled, but on this first pass it gets
                // no passage and no starter entry.
                if(eventNode!=null){
                    randomEvents = LoadEventNode(key,eventNode);
                    eventDatabase.AddEventPassage(randomEvents);
                    
                    AddEventStarterID(key, eventType);
                }
            }
            else{
                // Already-built events are registered as starters here without a second passage
                // being added.
                AddEventStarterID(key, eventType);
            }
            
        }
    }

    /// <summary>
    /// Routes an ID to the starter list of its type; an EventType value not listed in the switch
    /// adds nothing.
    /// </summary>
    public void AddEventStarterID(string eventID, EventType eventType){
        switch (eventType)
        {
            case EventType.BATTLE :
                eventDatabase.AddBattleEventStarterID(eventID);
                break;

            case EventType.RANDOM :
                eventDatabase.AddRandomEventStarterID(eventID);
                break;

            case EventType.SHOP :
                eventDatabase.AddShopEventStarterID(eventID);
                break;

            case EventType.STORY :
                eventDatabase.AddStoryEventStarterID(eventID);
                break;

            case EventType.BOSS :
                eventDatabase.AddBossEventStarterID(eventID);
                break;
        }
    }

    

    public void PrettyPrint(){
    }

    /// <summary>
    /// Linear search of the Inspector list: the first matching ID wins, and null means no entry has
    /// that ID.
    /// </summary>
    public Sprite GetEventBGSprite(string BGId){
        foreach (ImageContainer c in eventImages)
        {
            if(c._imageID == BGId)
               return c._sprite;
        }
        return null;
    }

    /// <summary>
    /// Same search as GetEventBGSprite, but over the portrait list.
    /// </summary>
    public Sprite GetCharaPortraitSprite(string portraitID){
        foreach (ImageContainer c in characterPortraits)
        {
            if(c._imageID == portraitID)
               return c._sprite;
        }
        return null;
    }

    //------------------NODE TO OBJECT METHODS-------------------------//
    public TG_Event LoadEventNode(string eventID, JSONNode node){
        // Builds one TG_Event from its node. Depth first, it also builds every event this one can
        // lead to (battle results, shop outcomes, choice targets) that is not yet handled, and
        // adds those to the database before returning. Image IDs met along the way are queued for
        // ImportImageFiles.
        TG_Event loadedEvent = new TG_Event();
        loadedEvent.event_id = eventID;
        loadedEvent.tier = node[tierTag];
        // Each background ID is queued only once, even when several events share it.
        if(node[eventImageTag]){
            if(!imageEventBGFileNames.Contains(node[eventImageTag])){
                imageEventBGFileNames.Add(node[eventImageTag]);
            }
            loadedEvent.eventImageString = node[eventImageTag];
        }

        // A static portrait takes precedence: portrait_anim is read only when portrait is absent,
        // and animated portrait IDs are never queued for loading.
        if(node[charaPortraitTag]){
            if(node[charaPortraitTag] != currentCommanderSprite){
                if(!imageCharaPortraitFileNames.Contains(node[charaPortraitTag])){
                    imageCharaPortraitFileNames.Add(node[charaPortraitTag]);
                }
            }
            
            loadedEvent.eventPortrait = new TG_Event.Portrait(node[charaPortraitTag], TG_Event.PortraitType.STATIC);
        }
        else if(node[charaPortraitAnimTag]){
            loadedEvent.eventPortrait = new TG_Event.Portrait(node[charaPortraitAnimTag], TG_Event.PortraitType.ANIM);
        }

        // The title and dialog texts are both built from the key and type fields of their
        // sub-objects.
        loadedEvent.title.AddContentBulk(GetAllTextContent(node[titleTag][keyTag], node[titleTag][translationTypeTag]));
        
        loadedEvent.dialog.AddContentBulk(GetAllTextContent(node[dialogTag][keyTag], node[dialogTag][translationTypeTag]));
        
        //Battles
        if(node[battleTag] != null){
            // Missing win or lose IDs stay as empty strings. Only results that are present are
            // followed, so a battle with neither leads to no further events.
            string win_id = "";
            string lose_id = "";
            if(node[battleTag][winIDTag] != null){
                win_id = node[battleTag][winIDTag];
            }
            if(node[battleTag][loseIDTag] != null){
                lose_id = node[battleTag][loseIDTag];
            }
            loadedEvent.battle = new TG_Event.Battle(node[battleTag][battleIDTag], win_id, lose_id);

            List<string> battleResults = new List<string>();
            // Example: with winID "ev_w" and no loseID, the result list holds only "ev_w".
            if(win_id != ""){
                battleResults.Add(win_id);
            }
            
            if(lose_id != ""){
                battleResults.Add(lose_id);
            }

            for (int j = 0; j < battleResults.Count; j++)
            {
                string battleKey = battleResults[j];
                    // The ID is recorded before its node is built, so an event that leads back
                    // here stops at this check instead of recursing again.
                    if(!loadedEventIDList.Contains(battleKey)){
                        loadedEventIDList.Add(battleKey);
                        
                        JSONNode battleEventNode = null;
                        foreach (JSONNode contentJSON in contentJsonNodeList)
                        {
                            if(contentJSON[dataTag][battleKey]!=null){
                                battleEventNode = contentJSON[dataTag][battleKey];
                            }
                        }

                        if(battleEventNode!=null){
                            // Recursive call: the result event and everything it reaches are
                            // stored in the database before this event is returned.
                            eventDatabase.AddEventPassage(LoadEventNode(battleKey, battleEventNode));
                        }
                        else{
                            // A missing result is only logged. Because its ID stays recorded, it
                            // will not be looked up again.
                            Debug.Log("KEY " + battleKey + " FOR BATTLE RESULT AT " + eventID + " DOES NOT EXIST!");
                        }
                    }
            }
        }

        //Shops
        if(node[shopTag] != null){
            // Unlike battle results, both shop outcomes are read and followed without any check
            // for missing values.
            loadedEvent.shop = new TG_Event.Shop(node[shopTag][buyTag], node[shopTag][noBuyTag]);

            List<string> shopResults = new List<string>();
            shopResults.Add(node[shopTag][buyTag]); 
            shopResults.Add(node[shopTag][noBuyTag]);


            for (int j = 0; j < shopResults.Count; j++)
            {
                string shopKey = shopResults[j];
                    if(!loadedEventIDList.Contains(shopKey)){
                        loadedEventIDList.Add(shopKey);
                        
                        JSONNode shopEventNode = null;
                        foreach (JSONNode contentJSON in contentJsonNodeList)
                        {
                            if(contentJSON[dataTag][shopKey]!=null){
                                shopEventNode = contentJSON[dataTag][shopKey];
                            }
                        }

                        if(shopEventNode!=null){
                            eventDatabase.AddEventPassage(LoadEventNode(shopKey, shopEventNode));
                        }
                        else{
                            Debug.Log("KEY " + shopKey + " FOR BATTLE RESULT AT " + eventID + " DOES NOT EXIST!");
                        }
                    }
            }
        }

        // Choices
        for (int i = 0; i < node[choiceTag].Count; i++)
        {
            // Each choice collects its requirement strings and its target events with their
            // chances. Targets that are not yet handled are built recursively, in the same way as
            // battle results.
            List<string> reqs = new List<string>();
            for (int j = 0; j < node[choiceTag][i][requireTag].Count; j++)
            {
                reqs.Add(node[choiceTag][i][requireTag][j]);
            }

            List<TG_Event.TargetEvent> targetEvents = new List<TG_Event.TargetEvent>();
            for (int j = 0; j < node[choiceTag][i][targetEventsTag].Count; j++)
            {
                string key = node[choiceTag][i][targetEventsTag][j][targetEventIDTag];

                TG_Event.TargetEvent targetEvent = new TG_Event.TargetEvent();
                targetEvent.targetEventId = key;
                targetEvent.chance = node[choiceTag][i][targetEventsTag][j][chanceTag];
                targetEvents.Add(targetEvent);

                // if not loaded
                if(!loadedEventIDList.Contains(key)){
                    // Recorded before recursing for the same reason as the battle and shop
                    // results: events that point back at each other would otherwise recurse
                    // without end.
                    loadedEventIDList.Add(key);
                    
                    JSONNode choiceNode = null;
                    foreach (JSONNode contentJSON in contentJsonNodeList)
                    {
                        if(contentJSON[dataTag][key]!=null){
                            choiceNode = contentJSON[dataTag][key];
                        }
                    }

                    if(choiceNode!=null){
                        eventDatabase.AddEventPassage(LoadEventNode(key, choiceNode));
                    }
                    else{
                        Debug.Log("KEY " + key + " FOR CHOICE AT " + eventID + " DOES NOT EXIST!");
                    }
                }
            }
            
            // The choice is added only after its targets are resolved, so every target that
            // content defines is already in the database at this point.
            loadedEvent.AddEventChoice(reqs,
                GetAllTextContent(node[choiceTag][i][dialogTag][keyTag], 
                node[choiceTag][i][dialogTag][translationTypeTag]),
                targetEvents);
        }

        // Commands are copied as plain strings in file order and replace any list the event
        // already holds.
        List<string> commands = new List<string>();
        for (int i = 0; i < node[commandTag].Count; i++)
        {
            commands.Add(node[commandTag][i]);
        }

        loadedEvent.eventCommands = commands;

        return loadedEvent;
    }

    /// <summary>
    /// Builds a scenario from the title and description texts plus one sector per entry of
    /// sector_data, each with its boss ID, its custom events and its elite and boss event ID lists.
    /// These event IDs are stored as strings and are not checked against the event database.
    /// </summary>
    public TG_Scenario LoadScenarioNode(string scenarioID, JSONNode node){
        TG_Scenario loadedScenario = new TG_Scenario();
        loadedScenario.scenario_id = scenarioID;

        loadedScenario.title.AddContentBulk(GetAllTextContent(node[titleTag][keyTag], node[titleTag][translationTypeTag]));
        loadedScenario.desc.AddContentBulk(GetAllTextContent(node[descTag][keyTag], node[descTag][translationTypeTag]));

        for (int i = 0; i < node[sectorTag].Count; i++)
        {
            TG_Scenario.TG_SectorData loadedSectorData = new TG_Scenario.TG_SectorData();

            loadedSectorData.bossID = node[sectorTag][i][bossIDTag];
            
            for (int j = 0; j < node[sectorTag][i][customEventTag].Count; j++)
            {   
                // The index is read as a string and then parsed, so it may be written as "3" or 3
                // in the JSON. A non-numeric value makes int.Parse throw a FormatException.
                int index = int.Parse((string)node[sectorTag][i][customEventTag][j][customEventIndexTag]);
                string targetEventID = node[sectorTag][i][customEventTag][j][targetEventIDTag];

                TG_Scenario.TG_CustomScenarioEvent scenarioEvent = new TG_Scenario.TG_CustomScenarioEvent(index, targetEventID);

                loadedSectorData.customEventList.Add(scenarioEvent);
            }

            // Elite and boss event IDs are appended in file order.
            for (int j = 0; j < node[sectorTag][i][eliteEventTag].Count; j++)
            {
                loadedSectorData.eliteEventIds.Add(node[sectorTag][i][eliteEventTag][j]);
            }

            for (int j = 0; j < node[sectorTag][i][bossEventTag].Count; j++)
            {
                loadedSectorData.bossEventIds.Add(node[sectorTag][i][bossEventTag][j]);
            }

            loadedScenario.sectorDataList.Add(loadedSectorData);
        }

        // Sectors keep the order of the sector_data array.
        return loadedScenario;
    }

    public void LoadRandomEvents(JSONNode randomEventNode){
    }
}

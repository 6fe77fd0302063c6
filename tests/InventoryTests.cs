// Job 16: the player inventory over a saved run, opened on the world map as the host builds it.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InventoryTests : EngineTest
{
    /// <summary>
    /// Player.Find throws ArgumentException when the path can't be found, and the exit check at the
    /// end relies on that.
    /// </summary>
    static string Text(string path) => Player.Find(path).GetComponent<Text>().text;

    /// <summary>
    /// Only active children are named, so cards a filter has hidden drop out of the list and the
    /// count.
    /// </summary>
    static string[] ListedCards() =>
        Player.Find("SlotPanel/Deck").transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name).ToArray();

    [Fact]
    public void TheInventoryListsTheSavedDeckByTypeAndACardOpensItsDetails()
    {
        Program.Boot();
        // The save is written before any menu click, so the save slot picked next opens a run
        // holding this starter deck.
        TG_SaveDataManager.SaveGameData(TG_SaveDataManager.CreateNewSaveData(1,
            AssetStore.Get<TG_SO_InitiateGameDataManager>("TG_SO_InitiateGameDataManager"), 7,
            starterDeck: AssetStore.Get<TG_SO_DeckData>("deck_succubus_horde")));
        Play("click NewGameButton", "click SaveSlots/Prefab_SaveSlotButton(Clone)/MainButton", "wait 5", "click InventoryButton");
        // With no filter, the six squads and one utility seen below leave one more card, the
        // Firebolt spell.
        Assert.Equal(8, ListedCards().Length);

        Play("click SquadFilter");
        // Each copy is its own child with the same name, so duplicates appear once per copy, in
        // the panel's order.
        Assert.Equal(new[] { "Skeleton Warriors", "Skeleton Warriors", "Skeleton Warriors", "Ghoul Pack", "Ghoul Pack", "Skeleton Archers" }, ListedCards());
        Play("click UtilityFilter");
        Assert.Equal(new[] { "Soul Harvest" }, ListedCards());

        Play("click SpellFilter", "hover Deck/Firebolt/CardButton");
        // The hover tooltip's title is "Hostile", not the card's name; the name shows only in the
        // details panel after a click.
        Assert.Equal("Hostile", Text("TextTooltips/Prefab_TooltipText/Title"));
        Play("click Deck/Firebolt/CardButton");
        Assert.Equal("Firebolt", Text("InfoPanel/BaseDetail/Firebolt/Name"));
        Assert.Equal("2", Text("InfoPanel/BaseDetail/SpellDetail/m_ManaCostText"));

        Play("click RelicTab");
        Assert.Equal("Soul Lantern", Text("SlotPanel/Relics/Soul Lantern/Name"));
        Play("click PlayerInventoryUI/ExitButton");
        // Once the exit is clicked, the inventory's exit button can no longer be found, so Find
        // throws.
        Assert.Throws<System.ArgumentException>(() => Player.Find("PlayerInventoryUI/ExitButton"));
    }
}

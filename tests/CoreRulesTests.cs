using UnityEngine;
using Xunit;

public class CoreRulesTests : EngineTest
{
    [Fact]
    public void SlotIsSavedLoadedAndDeleted()
    {
        var data = new TG_GameData { saveDataName = "savedata_1", versionNumber = "1.0.0", randomSeed = 42 };
        TG_SaveDataManager.SaveGameData(data);

        TG_GameData loaded = TG_SaveDataManager.LoadGameData(1, false, "1.0.0");
        Assert.Equal(42, loaded.randomSeed);

        TG_SaveDataManager.DeleteGameDataByIndex(1);
        Assert.Null(TG_SaveDataManager.LoadGameData(1, false, "1.0.0"));
    }

    [Fact]
    public void OlderSaveVersionFailsTheComparison()
    {
        Assert.False(TG_SaveDataManager.CompareVersion("0.9.2", "1.0.0"));
        Assert.True(TG_SaveDataManager.CompareVersion("1.0.10", "1.0.9"));
        Assert.True(TG_SaveDataManager.CompareVersion("1.0.0", "1.0.0"));
    }

    [Fact]
    public void TermIsReadInTheCurrentLanguageAndAMissingOneGivesTheFallback()
    {
        TG_Localizer.SetLanguage(TG_Languages.GetLanguageGroup("English"));
        string english = TG_Localizer.GetTranslation("GeneralUI/profile");
        TG_Localizer.SetLanguage(TG_Languages.GetLanguageGroup("German"));
        string german = TG_Localizer.GetTranslation("GeneralUI/profile");
        TG_Localizer.SetLanguage(TG_Languages.GetLanguageGroup("English"));

        Assert.Equal("Profile", english);
        Assert.Equal("Profil", german);
        Assert.Null(TG_Localizer.GetTranslation("GeneralUI/no_such_term"));
        Assert.Equal("fallback", TG_Localizer.GetTranslation("GeneralUI/no_such_term", "fallback"));
    }

    [Fact]
    public void ManaGainTakesItsModifiersAndStopsAtTheCap()
    {
        var mana = ScriptableObject.CreateInstance<TG_SO_BattleResources>();
        mana.Init();
        float start = mana.GetCurrentMana();
        mana.IncreaseManaGainMod = 1f;
        mana.MultiplyManaGainMod = 0.5f;

        mana.AddMana(1f);
        Assert.Equal(start + 3f, mana.GetCurrentMana(), 3);

        mana.AddMana(100f);
        Assert.Equal(mana.GetMaxMana(), mana.GetCurrentMana());
        mana.AddMana(-100f);
        Assert.Equal(0f, mana.GetCurrentMana());
    }
}

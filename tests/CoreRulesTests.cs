/*
 * Checks small rules without a scene: version strings compare number by number, so 1.0.10 is newer
 * than 1.0.9; a missing localization term gives null or the given fallback; and mana gain applies
 * its modifiers and stays between zero and the cap.
 */
using UnityEngine;
using Xunit;

public class CoreRulesTests : EngineTest
{
    [Fact]
    public void SaveVersionsCompareNumberByNumber()
    {
        Assert.True(TG_SaveDataManager.CompareVersion("1.0.10", "1.0.9"));
    }

    [Fact]
    public void AMissingTermGivesNullOrTheFallback()
    {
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

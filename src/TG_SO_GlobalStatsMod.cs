/*
 * Holds game-wide modifiers for units, buildings and squad, spell and utility cards, along with
 * extra unit abilities, attack effect mods for hits and kills, and two chunk time values. Each
 * stat group has two lists of TG_Stat: one for Increase mods and one for Multiply mods. Code
 * writes to these lists through the Save methods, which pass a value and a stat type to
 * TG_Stat.SaveStatMod on the matching list; the card methods pick the list by TG_CardType. The
 * data lives on the asset, so it stays until ResetData or a setter replaces it.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;

[CreateAssetMenu(fileName = "GlobalStatsMod", menuName = "Static/GlobalStatsMod")]
public class TG_SO_GlobalStatsMod : ScriptableObject
{
    /// <summary>
    /// Odin's ReadOnly lets the inspector show these serialized fields but not edit them, so values
    /// come in through the Save methods or the property setters.
    /// </summary>
    [SerializeField][ReadOnly]
    private List<TG_Stat> m_Unit_IncreaseStatsMods = new List<TG_Stat>();
    [SerializeField][ReadOnly]
    private List<TG_Stat> m_Unit_MultiplyStatsMods = new List<TG_Stat>();
    
    /// <summary>
    /// No Save method covers this list, so entries are added through the Unit_AdditionalAbilities
    /// property.
    /// </summary>
    [SerializeField][ReadOnly]
    private List<TG_SO_Ability> m_Unit_AdditionalAbilities = new List<TG_SO_Ability>();
    
    /// <summary>
    /// Attack effect mods kept for hits; the next list holds those for killing a target. Both are
    /// filled only through their properties.
    /// </summary>
    [SerializeField][ReadOnly]
    private List<TG_AttackEffectMod> m_Unit_OnHitAttackEffectMods = new List<TG_AttackEffectMod>();
    [SerializeField][ReadOnly]
    private List<TG_AttackEffectMod> m_Unit_OnTargetKilledAttackEffectMods = new List<TG_AttackEffectMod>();
    
    [SerializeField][ReadOnly]
    private List<TG_Stat> m_Building_IncreaseStatsMods = new List<TG_Stat>();
    [SerializeField][ReadOnly]
    private List<TG_Stat> m_Building_MultiplyStatsMods = new List<TG_Stat>();

    [SerializeField][ReadOnly]
    private List<TG_Stat> m_CardSquad_IncreaseStatsMods = new List<TG_Stat>();
    [SerializeField][ReadOnly]
    private List<TG_Stat> m_CardSquad_MultiplyStatsMods = new List<TG_Stat>();
    
    [SerializeField][ReadOnly]
    private List<TG_Stat> m_CardSpell_IncreaseStatsMods = new List<TG_Stat>();
    [SerializeField][ReadOnly]
    private List<TG_Stat> m_CardSpell_MultiplyStatsMods = new List<TG_Stat>();
    
    [SerializeField][ReadOnly]
    private List<TG_Stat> m_CardUtility_IncreaseStatsMods = new List<TG_Stat>();
    [SerializeField][ReadOnly]
    private List<TG_Stat> m_CardUtility_MultiplyStatsMods = new List<TG_Stat>();

    /// <summary>
    /// Both chunk time values start at 0, and ResetData sets them back to 0.
    /// </summary>
    [SerializeField][ReadOnly]
    private float m_IncreaseChunkTimeMod = 0;
    [SerializeField][ReadOnly]
    private float m_MultiplyChunkTimeMod = 0;
    
    #region GET SET

    /// <summary>
    /// Each getter returns the live list, so a caller that changes it changes the asset. A setter
    /// swaps in a new list, and later Save calls write to that new list, because they use the
    /// backing field.
    /// </summary>
    public List<TG_Stat> Unit_IncreaseStatsMods
    {
        get { return m_Unit_IncreaseStatsMods; }
        set { m_Unit_IncreaseStatsMods = value; }
    }

    public List<TG_Stat> Unit_MultiplyStatsMods
    {
        get { return m_Unit_MultiplyStatsMods; }
        set { m_Unit_MultiplyStatsMods = value; }
    }

    public List<TG_SO_Ability> Unit_AdditionalAbilities
    {
        get { return m_Unit_AdditionalAbilities; }
        set { m_Unit_AdditionalAbilities = value; }
    }

    public List<TG_AttackEffectMod> Unit_OnHitAttackEffectMods
    {
        get { return m_Unit_OnHitAttackEffectMods; }
        set { m_Unit_OnHitAttackEffectMods = value; }
    }
    public List<TG_AttackEffectMod> Unit_OnTargetKilledAttackEffectMods
    {
        get { return m_Unit_OnTargetKilledAttackEffectMods; }
        set { m_Unit_OnTargetKilledAttackEffectMods = value; }
    }

    public List<TG_Stat> Building_IncreaseStatsMods
    {
        get { return m_Building_IncreaseStatsMods; }
        set { m_Building_IncreaseStatsMods = value; }
    }

    public List<TG_Stat> Building_MultiplyStatsMods
    {
        get { return m_Building_MultiplyStatsMods; }
        set { m_Building_MultiplyStatsMods = value; }
    }

    public List<TG_Stat> CardSquad_IncreaseStatsMods
    {
        get { return m_CardSquad_IncreaseStatsMods; }
        set { m_CardSquad_IncreaseStatsMods = value; }
    }

    public List<TG_Stat> CardSquad_MultiplyStatsMods
    {
        get { return m_CardSquad_MultiplyStatsMods; }
        set { m_CardSquad_MultiplyStatsMods = value; }
    }

    public List<TG_Stat> CardSpell_IncreaseStatsMods
    {
        get { return m_CardSpell_IncreaseStatsMods; }
        set { m_CardSpell_IncreaseStatsMods = value; }
    }

    public List<TG_Stat> CardSpell_MultiplyStatsMods
    {
        get { return m_CardSpell_MultiplyStatsMods; }
        set { m_CardSpell_MultiplyStatsMods = value; }
    }

    public List<TG_Stat> CardUtility_IncreaseStatsMods
    {
        get { return m_CardUtility_IncreaseStatsMods; }
        set { m_CardUtility_IncreaseStatsMods = value; }
    }

    public List<TG_Stat> CardUtility_MultiplyStatsMods
    {
        get { return m_CardUtility_MultiplyStatsMods; }
        set { m_CardUtility_MultiplyStatsMods = value; }
    }

    public float IncreaseChunkTimeMod
	{
    	get { return m_IncreaseChunkTimeMod; }
    	set { m_IncreaseChunkTimeMod = value; }
	}

    public float MultiplyChunkTimeMod
	{
    	get { return m_MultiplyChunkTimeMod; }
    	set { m_MultiplyChunkTimeMod = value; }
	}

	#endregion
	
    /// <summary>
    /// Odin's Button adds this method to the inspector. Every list must be non-null, because Clear
    /// is called on each one through its getter. Clearing keeps the same list objects, so anyone
    /// holding a reference sees them empty.
    /// </summary>
    [Button("Reset Data")]
    public void ResetData()
    {
        Unit_IncreaseStatsMods.Clear();
        Unit_MultiplyStatsMods.Clear();
        Unit_AdditionalAbilities.Clear();
        Unit_OnHitAttackEffectMods.Clear();
        Unit_OnTargetKilledAttackEffectMods.Clear();
        Building_IncreaseStatsMods.Clear();
        Building_MultiplyStatsMods.Clear();
        CardSquad_IncreaseStatsMods.Clear();
        CardSquad_MultiplyStatsMods.Clear();
        CardSpell_IncreaseStatsMods.Clear();
        CardSpell_MultiplyStatsMods.Clear();
        CardUtility_IncreaseStatsMods.Clear();
        CardUtility_MultiplyStatsMods.Clear();
        
        IncreaseChunkTimeMod = 0;
        MultiplyChunkTimeMod = 0;
    }

    /// <summary>
    /// How a value joins a list that already has the same stat type is decided inside
    /// TG_Stat.SaveStatMod, not here.
    /// </summary>
    public void SaveUnitIncreaseStatMod(float value, TG_StatsType statsType)
    {
        TG_Stat.SaveStatMod(m_Unit_IncreaseStatsMods, value, statsType);
    }

    public void SaveUnitMultiplyStatMod(float value, TG_StatsType statsType)
    {
        TG_Stat.SaveStatMod(m_Unit_MultiplyStatsMods, value, statsType);
    }

    public void SaveBuildingIncreaseStatMod(float value, TG_StatsType statsType)
    {
        TG_Stat.SaveStatMod(m_Building_IncreaseStatsMods, value, statsType);
    }

    public void SaveBuildingMultiplyStatMod(float value, TG_StatsType statsType)
    {
        TG_Stat.SaveStatMod(m_Building_MultiplyStatsMods, value, statsType);
    }

    /// <summary>
    /// A card type other than SQUAD, SPELL or UTILITY matches no case, so nothing is saved.
    /// </summary>
    public void SaveCardIncreaseStatMod(float value, TG_StatsType statsType, TG_CardType cardType)
    {
        switch (cardType)
        {
            case TG_CardType.SQUAD:
                TG_Stat.SaveStatMod(m_CardSquad_IncreaseStatsMods, value, statsType);
                break;
            case TG_CardType.SPELL:
                TG_Stat.SaveStatMod(m_CardSpell_IncreaseStatsMods, value, statsType);
                break;
            case TG_CardType.UTILITY:
                TG_Stat.SaveStatMod(m_CardUtility_IncreaseStatsMods, value, statsType);
                break;
        }
    }

    /// <summary>
    /// Uses the same card type routing as SaveCardIncreaseStatMod, but writes to the Multiply
    /// lists.
    /// </summary>
    public void SaveCardMultiplyStatMod(float value, TG_StatsType statsType, TG_CardType cardType)
    {
        switch (cardType)
        {
            case TG_CardType.SQUAD:
                TG_Stat.SaveStatMod(m_CardSquad_MultiplyStatsMods, value, statsType);
                break;
            case TG_CardType.SPELL:
                TG_Stat.SaveStatMod(m_CardSpell_MultiplyStatsMods, value, statsType);
                break;
            case TG_CardType.UTILITY:
                TG_Stat.SaveStatMod(m_CardUtility_MultiplyStatsMods, value, statsType);
                break;
        }
    }
}

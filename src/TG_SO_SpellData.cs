using System.Collections.Generic;
using UnityEngine;
using Sirenix.OdinInspector;

/// <summary>
/// Represents the data of a spell, including its effects, visual and sound effects, and upgrade options.
/// </summary>
[CreateAssetMenu(fileName = "SpellData", menuName = "Data/Spell/Container")]
public class TG_SO_SpellData : TG_SO_CardData
{
    // x -> what this spell can do. (deal dmg, stun, heal, summonmine, etc.)
    [SerializeField, BoxGroup("SpellData"), BoxGroup("SpellData/Effect")]
    private List<TG_SO_SpellEffect> m_SpellEffects;

    // x -> Visual Extra
    [SerializeField, BoxGroup("SpellData/Vfx")]
    private GameObject m_MagicCirclePrefab;

    // x -> how spell visualize when manifest on world space. destroy after end of its life span.
    [SerializeField, BoxGroup("SpellData/Vfx")]
    private GameObject m_VisualEffectPrefab;

    // x -> Sound Extra
    [SerializeField, BoxGroup("SpellData/Sfx")]
    private AudioClip m_SpellSfx;

    // SPELL TREES variable
    [SerializeField, BoxGroup("SpellData/SPELL TREES"), ListDrawerSettings(ListElementLabelName = "m_CardName")]
    private List<TG_SO_SpellData> m_SpellUpgradeFrom;

    // SPELL TREES variable
    [SerializeField, BoxGroup("SpellData/SPELL TREES"), ListDrawerSettings(ListElementLabelName = "m_CardName")]
    private List<TG_SO_SpellData> m_SpellUpgradeChoiceData;

    public GameObject MagicCirclePrefab
    {
        get { return m_MagicCirclePrefab; }
        set { m_MagicCirclePrefab = value; }
    }

    public GameObject VisualEffectPrefab => m_VisualEffectPrefab;

    public AudioClip SpellSfx
    {
        get { return m_SpellSfx; }
        private set { m_SpellSfx = value; }
    }
    public List<TG_SO_SpellData> SpellUpgradeFrom { get => m_SpellUpgradeFrom; set => m_SpellUpgradeFrom = value; }
    public List<TG_SO_SpellData> SpellUpgradeChoiceData { get => m_SpellUpgradeChoiceData; set => m_SpellUpgradeChoiceData = value; }
    public List<TG_SO_SpellEffect> SpellEffects { get => m_SpellEffects; set => m_SpellEffects = value; }

    /// <summary>
    /// Activates the spell at the specified spawn point.
    /// </summary>
    /// <param name="spawnPoint">The spawn point where the spell is activated.</param>
    public void ActivateSpell(Vector3 spawnPoint)
    {
        // Effects run in list order on the same point. For example, a damage effect placed before
        // a heal hits before the heal lands.
        for(int i = 0; i < SpellEffects.Count; i++)
        {
            SpellEffects[i].InvokeEffect(spawnPoint);
        }
    }

    /// <summary>
    /// Returns the largest effect radius. With no effects, or only radii of zero or less, it
    /// returns 0.
    /// </summary>
    public float GetSpellRadius()
    {
        float holder = 0;
        for (int i = 0; i < SpellEffects.Count; i++)
        {
            if(SpellEffects[i].Radius > holder)
            {
                holder = SpellEffects[i].Radius;
            }
        }
        return holder;
    }

    public int GetSpellWorldMapCost()
    {
        return ShopCost;
    }

    /// <summary>
    /// An empty list is returned as null, so callers only need a null check. A null list would
    /// throw here.
    /// </summary>
    public List<TG_SO_SpellData> GetUpgradeChoices()
    {
        if (SpellUpgradeChoiceData.Count <= 0)
        {
            return null;
        }

        return SpellUpgradeChoiceData;
    }
}

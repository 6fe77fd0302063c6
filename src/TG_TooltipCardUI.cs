/*
 * Previews one card at a time in a tooltip. Four serialized preview buttons cover the squad,
 * spell, utility and relic kinds. Each Assign method activates its matching button, hides the
 * other three, initializes that button with the given data and no inventory data, and then
 * refreshes its display. The Assign methods never activate the tooltip's own GameObject, so Show
 * must also be called for anything to appear.
 */
using UnityEngine;

public class TG_TooltipCardUI : TG_TooltipUI
{
    [SerializeField]
    private TG_SquadInventoryButton m_SquadPreviewCard;

    [SerializeField]
    private TG_SpellInventoryButton m_SpellPreviewCard;

    [SerializeField]
    private TG_UtilityInventoryButton m_UtilityPreviewCard;

    [SerializeField]
    private TG_RelicInventoryButton m_RelicPreviewCard;

    /// <summary>
    /// The Assign methods read through these properties, so a card replaced from code is what the
    /// next Assign uses.
    /// </summary>
    public TG_SquadInventoryButton SquadPreviewCard
    {
        get => m_SquadPreviewCard;
        set => m_SquadPreviewCard = value;
    }

    public TG_SpellInventoryButton SpellPreviewCard
    {
        get => m_SpellPreviewCard;
        set => m_SpellPreviewCard = value;
    }

    public TG_UtilityInventoryButton UtilityPreviewCard
    {
        get => m_UtilityPreviewCard;
        set => m_UtilityPreviewCard = value;
    }

    public TG_RelicInventoryButton RelicPreviewCard
    {
        get => m_RelicPreviewCard;
        set => m_RelicPreviewCard = value;
    }

    public void AssignSquad(TG_SO_SquadData squadData, TG_UnitModelViewer modelViewer)
    {
        // Hiding the other three cards keeps a card from an earlier Assign call from staying
        // visible beside this one.
        SquadPreviewCard.gameObject.SetActive(true);
        SpellPreviewCard.gameObject.SetActive(false);
        UtilityPreviewCard.gameObject.SetActive(false);
        RelicPreviewCard.gameObject.SetActive(false);

        // Only the squad preview gets a model viewer with initViewer set, and only it plays a card
        // animation afterwards.
        SquadPreviewCard.Init(squadData, inventoryMiscData: null, modelViewer: modelViewer, initViewer: true);
        SquadPreviewCard.UpdateButtonWithAssignedData();
        SquadPreviewCard.PlayCardAnimation();
    }

    public void AssignSpell(TG_SO_SpellData spellData)
    {
        SquadPreviewCard.gameObject.SetActive(false);
        SpellPreviewCard.gameObject.SetActive(true);
        UtilityPreviewCard.gameObject.SetActive(false);
        RelicPreviewCard.gameObject.SetActive(false);

        // A null inventoryMiscData leaves the preview card without inventory data.
        SpellPreviewCard.Init(spellData, inventoryMiscData: null);
        SpellPreviewCard.UpdateButtonWithAssignedData();
    }

    public void AssignUtility(TG_SO_UtilityCardData utilityCardData)
    {
        SquadPreviewCard.gameObject.SetActive(false);
        SpellPreviewCard.gameObject.SetActive(false);
        UtilityPreviewCard.gameObject.SetActive(true);
        RelicPreviewCard.gameObject.SetActive(false);

        UtilityPreviewCard.Init(utilityCardData, inventoryMiscData: null);
        UtilityPreviewCard.UpdateButtonWithAssignedData();
    }

    public void AssignRelic(TG_SO_RelicData relicData)
    {
        SquadPreviewCard.gameObject.SetActive(false);
        SpellPreviewCard.gameObject.SetActive(false);
        UtilityPreviewCard.gameObject.SetActive(false);
        RelicPreviewCard.gameObject.SetActive(true);

        RelicPreviewCard.Init(relicData, invMiscData: null);
        RelicPreviewCard.UpdateButtonWithAssignedData();
    }

    /// <summary>
    /// Only the panel itself is activated here; which card shows depends on the last Assign call.
    /// </summary>
    public void Show()
    {
        gameObject.SetActive(true);
    }
}

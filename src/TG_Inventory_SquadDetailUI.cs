/*
 * Fills a detail panel with a squad card's per-member stats. When a previously shown squad is
 * given, it also colours each stat to mark gains and losses against that squad. AssignStats writes
 * the texts and gets its colours from AdjustStatsTextColor. AssignSquadDetailModel has a viewer
 * build the squad's 3D model and sends that viewer's camera output into a RenderTexture shown by
 * the RawImage.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro ;


public class TG_Inventory_SquadDetailUI : MonoBehaviour
{
	[Header("UI Elements")]
	public Text healthText;
	public Text armorText;
	public Text attackText;
	public Text attackSpeedText;
	public Text moveSpeedText;
	public Text rangeText;
	public Text critChanceText;
	public Text costText;
	public Text descText;
	public Text rarityText;
	public Text squadSizeText;

	 [Header("Text Stats Color")]
	[SerializeField] private Color		m_StatsDefColor;
	[SerializeField] private Color		m_StatsPositiveColor;
	[SerializeField] private Color		m_StatsNegativeColor;

	[Header("Model Viewer")]
	public RawImage					squadModelViewImage;
	/// <summary>
	/// Depth buffer bits for the RenderTexture created in AssignSquadDetailModel.
	/// </summary>
	[SerializeField] private int						m_RenderTextureDepth = 16;

	private TG_SquadModelViewer							m_SquadModelViewer;
	private RenderTexture								m_RenderTexture;
	public TG_SquadModelViewer SquadModelViewer
	{
		get { return m_SquadModelViewer; }
		set { m_SquadModelViewer = value; }
	}

	

	
	/// <summary>
	/// Every stat text is written from currentSquadData. Comparison colours are set only when
	/// prevSquadData is given, so without it the texts keep whatever colours an earlier call left
	/// on them.
	/// </summary>
	public void AssignStats(TG_SO_SquadData currentSquadData, TG_SO_SquadData prevSquadData = null)
	{
		// Turn on squad model viewer if off
		if (squadModelViewImage != null)
		{
			squadModelViewImage.gameObject.SetActive(true);
		}

		// Health
		float normalizer = currentSquadData.GetMemberCount();

		int curSquadHeath = Mathf.RoundToInt(currentSquadData.GetTotalHealth() / normalizer);
		healthText.text = curSquadHeath.ToString();
		
		// Armor
		int curSquadArmor = Mathf.RoundToInt(currentSquadData.GetTotalArmor() / normalizer);
		armorText.text = curSquadArmor.ToString();
		
		// Attack
		TG_MinMax totalDamage = currentSquadData.GetTotalDamage();
		TG_MinMax newDamage = new TG_MinMax(totalDamage.minValue / normalizer, totalDamage.maxValue / normalizer);

		// Per-member damage is shown as a range with both ends rounded, so a total of 30-45 over 3
		// members shows "10-15".
		string attackText = Mathf.Round(newDamage.minValue) + "-" + Mathf.Round(newDamage.maxValue);
		this.attackText.text = attackText;

		// Attack Speed
		int curSquadAttackSpeed = Mathf.RoundToInt(currentSquadData.GetTotalAttackSpeed() / normalizer);
		attackSpeedText.text = curSquadAttackSpeed.ToString();

		// Move Speed
		int curSquadMoveSpeed = Mathf.RoundToInt(currentSquadData.GetTotalMoveSpeed() / normalizer);
		moveSpeedText.text = curSquadMoveSpeed.ToString();

		// Attack Range
		int curSquadAttackRange = Mathf.RoundToInt(currentSquadData.GetTotalAttackRange() / normalizer);
		rangeText.text = curSquadAttackRange.ToString();
		// Crit Chance
		float curSquadCritChance = currentSquadData.GetTotalCriticalChance() / normalizer;
		// Multiplying and dividing by 100 leaves the value unchanged, so a per-member chance of
		// 0.25 is displayed as "25%" without rounding.
		float criticalChanceNormalizer = curSquadCritChance * 100.0f / 100.0f;
		critChanceText.text = (criticalChanceNormalizer * 100.0f) + "%";

		// Cost
		costText.text = currentSquadData.UsageCost.ToString();

		// Description
		descText.text = TG_Localizer.GetSquadFlavorText(currentSquadData.CardID);
		// Rarity
		rarityText.text = TG_Localizer.GetRarityLocalization(currentSquadData.CardTier);

		// Squad Size
		squadSizeText.text = normalizer.ToString();


		// Previous values are derived the same way, each divided by the previous squad's own
		// member count.
		if (prevSquadData)
		{
			int prevSquadHealth = Mathf.RoundToInt(prevSquadData.GetTotalHealth() / prevSquadData.GetMemberCount());
			AdjustStatsTextColor(healthText, curSquadHeath, prevSquadHealth);

			// Armor
			int prevSquadArmor = Mathf.RoundToInt(prevSquadData.GetTotalArmor() / prevSquadData.GetMemberCount());
			AdjustStatsTextColor(armorText, curSquadArmor, prevSquadArmor);
		
			// Attack
			TG_MinMax prevDamage = new TG_MinMax(prevSquadData.GetTotalDamage().minValue / prevSquadData.GetMemberCount(), prevSquadData.GetTotalDamage().maxValue / prevSquadData.GetMemberCount());
			// Attack is compared through the rounded GetMidValue of each per-member range, not
			// through the range's two ends.
			AdjustStatsTextColor(this.attackText, Mathf.Round(
				(newDamage.GetMidValue())), Mathf.Round(prevDamage.GetMidValue()));

			// Attack Speed
			int prevSquadAttackSpeed = Mathf.RoundToInt(prevSquadData.GetTotalAttackSpeed() / prevSquadData.GetMemberCount());
			AdjustStatsTextColor(attackSpeedText, curSquadAttackSpeed, prevSquadAttackSpeed);
			// Move Speed
			int prevSquadMoveSpeed = Mathf.RoundToInt(prevSquadData.GetTotalMoveSpeed() / prevSquadData.GetMemberCount());
			AdjustStatsTextColor(moveSpeedText, curSquadMoveSpeed, prevSquadMoveSpeed);

			// Attack Range
			int prevSquadAttackRange = Mathf.RoundToInt(prevSquadData.GetTotalAttackRange() / prevSquadData.GetMemberCount());
			AdjustStatsTextColor(rangeText, curSquadAttackRange, prevSquadAttackRange);

			// Crit Chance
			float prevSquadCritChance = prevSquadData.GetTotalCriticalChance() / prevSquadData.GetMemberCount();
			// Unlike the other averaged stats, crit chance is compared without rounding.
			AdjustStatsTextColor(critChanceText, curSquadCritChance, prevSquadCritChance);

			// Cost
			AdjustStatsTextColor(costText, currentSquadData.UsageCost, prevSquadData.UsageCost, true);

			// Rarity
			AdjustStatsTextColor(rarityText, currentSquadData.CardTier, prevSquadData.CardTier);

			// Squad Size
			AdjustStatsTextColor(squadSizeText, currentSquadData.GetMemberCount(), prevSquadData.GetMemberCount());
		}
	}

	/// <summary>
	/// Picks one of the three colours by comparing the current value with the previous one. A
	/// higher value gets the positive colour and a lower value the negative colour, or the other
	/// way round when reverse is set. Equal values, such as 4 against 4, get the default colour.
	/// </summary>
	void AdjustStatsTextColor(Text statText, float currentStatValue, float prevStatValue, bool reverse = false)
	{
		if (reverse)
		{
			if (currentStatValue < prevStatValue)
			{
				statText.color = m_StatsPositiveColor;
			}
			else if (currentStatValue > prevStatValue)
			{
				statText.color = m_StatsNegativeColor;
			}
			else
			{
				statText.color = m_StatsDefColor;
			}
		}
		else
		{
			if (currentStatValue > prevStatValue)
			{
				statText.color = m_StatsPositiveColor;
			}
			else if (currentStatValue < prevStatValue)
			{
				statText.color = m_StatsNegativeColor;
			}
			else
			{
				statText.color = m_StatsDefColor;
			}
		}
	}


	/// <summary>
	/// Gives the viewer the squad data so it can build the model, then renders the viewer's camera
	/// into a new texture on the RawImage.
	/// </summary>
	public void AssignSquadDetailModel(TG_SquadModelViewer squadModelViewer, TG_SO_SquadData squadData)
	{
		SquadModelViewer = squadModelViewer;
		
		// Create 3D Model on squadModelViewer based on squadData
		SquadModelViewer.Init(squadData);

		// Fit it on UI by creating Render Texture
		if (m_RenderTexture != null)
		{
			// Release frees the previous texture's GPU memory before the field is pointed at a new
			// texture.
			m_RenderTexture.Release();
		}

		// Create a new RenderTexture that matches to the rawImage
		m_RenderTexture = new RenderTexture((int)squadModelViewImage.rectTransform.rect.width, (int)squadModelViewImage.rectTransform.rect.height, m_RenderTextureDepth, RenderTextureFormat.ARGB32);
		m_RenderTexture.filterMode = FilterMode.Point;
		m_RenderTexture.Create();
		squadModelViewImage.texture = m_RenderTexture;
		SquadModelViewer.Camera.targetTexture = m_RenderTexture;
		// An opaque white tint lets the rendered model show with its colours unchanged.
		squadModelViewImage.color = new Color(1,1,1,1);
	}
}

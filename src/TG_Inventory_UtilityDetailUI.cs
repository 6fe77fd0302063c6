/*
 * Shows a utility card's localized description, usage cost, localized rarity and icon on a detail
 * panel, switching the icon image on first.
 */
using UnityEngine;
using UnityEngine.UI;

using TMPro;


public class TG_Inventory_UtilityDetailUI : MonoBehaviour
{
	public Text 	m_FlavorText;
	public Text 	m_ManaCostText;
	public Text 	m_RarityText;
	public Image 					m_UtilityImage;


	public void AssignStats(TG_SO_UtilityCardData utilityData)
	{
		// The icon image is activated on every call, so the icon shows even if its object was off.
		m_UtilityImage.gameObject.SetActive(true);

		m_FlavorText.text = TG_Localizer.GetUtilityDescription(utilityData.CardID);
		m_ManaCostText.text = utilityData.UsageCost.ToString();
		m_RarityText.text = TG_Localizer.GetRarityLocalization(utilityData.CardTier);
		m_UtilityImage.sprite = utilityData.CardIcon;
	}
}

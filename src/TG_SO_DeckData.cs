/*
 * A named deck asset listing its card assets. The property setter is private, but the list it
 * returns is the asset's own mutable list.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "Deck", menuName = "Data/Card/Deck")]
public class TG_SO_DeckData : ScriptableObject
{
    public string deckName;
    public List<TG_SO_CardData> CardDataList { get => cardDataList; private set => cardDataList = value; }

    [SerializeField]
    List<TG_SO_CardData> cardDataList = new List<TG_SO_CardData>();
}

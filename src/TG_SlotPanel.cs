/*
 * Exposes two parent transforms; the shop instantiates every button under deckGroup.
 */
using UnityEngine;

public class TG_SlotPanel : MonoBehaviour
{
    [Header("Transform Group")]
    public Transform deckGroup;
    public Transform relicGroup;
}

/*
 * Declares the draw, discard and new-card-drawn hooks every in-hand card behavior implements.
 */
using UnityEngine;

public abstract class TG_SO_InHandBehavior : ScriptableObject
{
    public abstract void OnDiscard();
    public abstract void OnDraw();

    public abstract void OnNewCardDrawn(TG_BattleCard newCardDrawn);
}

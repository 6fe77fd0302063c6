/*
 * Base for attack animation assets; each subclass builds a DOTween Sequence for an attacker and is
 * given a hit callback.
 */
using System;
using DG.Tweening;
using UnityEngine;

public abstract class TG_SO_AttackAnim : ScriptableObject
{
    [SerializeField] private string m_AnimName;
    [SerializeField, TextArea] public string m_Description;
    
    public abstract Sequence GetHitSequence(TG_IAttacker attacker, Action onHitAction);
}

/*
 * Runs spell casting as a singleton. PickSpell stores the chosen spell and shows its magic circle,
 * reusing a spawned circle with the same ID or instantiating one, and it turns off camera mouse
 * control while the circle is shown. IsOnCorrectTarget raycasts from the mouse onto the ground
 * layer while the pointer is not over UI, and UpdateMagicCirclePos moves the circle. ActivateSpell
 * hides the circle, plays the spell's sound and gives the spell's activation to a pooled visual
 * effect, which calls it after the effect's own delay. The selected spell is not cleared when it
 * is cast.
 */
using DG.Tweening;
using Sirenix.OdinInspector;
using System;
using System.Collections.Generic;
using Rensarex.FFT.IsometricCamera;
using UnityEngine;
using UnityEngine.EventSystems;

public class TG_SpellManager : MyTools_GenericSingleton<TG_SpellManager>
{

    [SerializeField, ReadOnly] TG_SO_SpellData m_CurrentSpellData;
    [SerializeField] LayerMask m_GroundLayer;
    Camera m_MainCamera;

    [Header("Magic Circles")]
    [SerializeField, ReadOnly] List<TG_MagicCircle> m_SpawnedMagicCircle = new List<TG_MagicCircle>();
    [SerializeField, ReadOnly] TG_MagicCircle m_CurrentMagicCircle;

    [Header("Spell Visual Effect")]
    [SerializeField, ReadOnly] List<TG_SpellVisualEffect> m_SpawnedVisualEffect = new List<TG_SpellVisualEffect>();

    [Header("Resource")]
    [SerializeField] TG_SO_BattleResources m_BattleResources;

    [Header("Others")]
    [SerializeField] TG_SO_Persistents m_Persistents;

    public override void Awake()
    {
        base.Awake();
        // Cached once here. IsOnCorrectTarget builds its ray from this camera.
        m_MainCamera = Camera.main;
    }

    public bool IsAnySpellSelected()
    {
        if (m_CurrentSpellData != null)
        {
            return true;
        }

        return false;
    }

    public void PickSpell(TG_SO_SpellData spellData)
    {
        m_CurrentSpellData = spellData;
        // Picking null hides the current circle and turns camera mouse control back on.
        SetMagicCircleVisibility(m_CurrentSpellData != null);
    }

    public bool IsOnCorrectTarget(out Vector3 hitPoint)
    {
        bool isOnTargetUI = EventSystem.current.IsPointerOverGameObject();

        RaycastHit rayHit;
        bool isOnTarget = Physics.Raycast(m_MainCamera.ScreenPointToRay(Input.mousePosition), out rayHit, Mathf.Infinity, m_GroundLayer);

        // When the ray misses, rayHit keeps its default values, so hitPoint is the zero vector.
        // Callers should check the returned bool before using it.
        hitPoint = rayHit.point;

        if (!isOnTargetUI && isOnTarget)
            return true;

        return false;
    }

    public void ActivateSpell(Vector3 hitPoint)
    {

        TG_SO_SpellData spellData = m_CurrentSpellData;
        Action activateSpellDelegate = () =>
        {
            // The spell selected at cast time is captured, so a spell picked during the
            // effect's delay does not replace it.
            spellData.ActivateSpell(hitPoint);
        };

        // Hiding the circle also gives mouse control back to the camera before the effect plays.
        SetMagicCircleVisibility(false);

        PlaySpellSfx();

        SpawnSpellVisualEffect(hitPoint, activateSpellDelegate);
    }

    public void SetMagicCircleVisibility(bool value)
    {
        // Spawned circles with another ID are deactivated, and a circle with the same ID is
        // reused. If several share the ID, the last one in the list is chosen.
        if (value)
        {
            TG_MagicCircle magicCircle = m_CurrentSpellData.MagicCirclePrefab.GetComponent<TG_MagicCircle>();
            m_CurrentMagicCircle = null;
            for (int i = 0; i < m_SpawnedMagicCircle.Count; i++)
            {
                if (m_SpawnedMagicCircle[i].ID == magicCircle.ID)
                {
                    m_CurrentMagicCircle = m_SpawnedMagicCircle[i];
                }
                else
                {
                    m_SpawnedMagicCircle[i].gameObject.SetActive(false);
                }
            }

            if(m_CurrentMagicCircle == null)
            {
                TG_MagicCircle spawnedMagicCircle = Instantiate(m_CurrentSpellData.MagicCirclePrefab, this.transform, false).GetComponent<TG_MagicCircle>();
                m_SpawnedMagicCircle.Add(spawnedMagicCircle);
                m_CurrentMagicCircle = spawnedMagicCircle;
            }


            // The size is set again on every show, so a reused circle takes the radius of the
            // spell now selected.
            m_CurrentMagicCircle.Init(m_CurrentSpellData.GetSpellRadius());
        }

        // On hide, only the circle last shown is deactivated. Circles with other IDs were already
        // switched off when it was chosen.
        if (m_CurrentMagicCircle)
        {
            m_CurrentMagicCircle.gameObject.SetActive(value);
        }

        TG_IsometricCameraController.Instance.SetMouseControl(!value);
    }

    public void UpdateMagicCirclePos(Vector3 pos)
    {
        // Needs a circle to have been shown at least once; before that, m_CurrentMagicCircle is
        // null.
        m_CurrentMagicCircle.transform.position = pos;
    }

    /// <summary>
    /// Reuses an inactive effect that has the same ID. Active effects with that ID are skipped, so
    /// overlapping casts each get their own instance, and effects with other IDs are deactivated.
    /// Example: casting the same spell twice quickly, the first effect is still active, so a second
    /// one is instantiated and added to the pool. With no prefab, the spell activates at once.
    /// </summary>
    void SpawnSpellVisualEffect(Vector3 spawnPosition, Action activateSpell)
    {
        if (m_CurrentSpellData.VisualEffectPrefab)
        {
            TG_SpellVisualEffect requestedVfx = m_CurrentSpellData.VisualEffectPrefab.GetComponent<TG_SpellVisualEffect>();
            TG_SpellVisualEffect spawnedVfx = null;

            for (int i = 0; i < m_SpawnedVisualEffect.Count; i++)
            {
                if (m_SpawnedVisualEffect[i].ID == requestedVfx.ID)
                {
                    if (m_SpawnedVisualEffect[i].gameObject.activeInHierarchy == false)
                    {
                        // If several inactive effects match, the last one in the list is used.
                        spawnedVfx = m_SpawnedVisualEffect[i];
                    }
                    else
                    {
                        continue;
                    }
                }
                else
                {
                    m_SpawnedVisualEffect[i].gameObject.SetActive(false);
                }
            }

            if (spawnedVfx == null)
            {
                TG_SpellVisualEffect spawnedMagicCircle = Instantiate(m_CurrentSpellData.VisualEffectPrefab, this.transform, false).GetComponent<TG_SpellVisualEffect>();
                m_SpawnedVisualEffect.Add(spawnedMagicCircle);
                spawnedVfx = spawnedMagicCircle;
            }

            spawnedVfx.Init(m_CurrentSpellData.GetSpellRadius(), spawnPosition, activateSpell);
        }
        else
        {
            Debug.LogWarning("Spell Visual Effect Not Found!");
            activateSpell();
        }
    }

    void PlaySpellSfx()
    {
        // Sound plays only when the spell defines one, through the audio manager singleton.
        if (m_CurrentSpellData.SpellSfx != null)
        {
            MyTools_GenericSingleton<TG_AudioManager>.Instance.PlaySfx(m_CurrentSpellData.SpellSfx);
        }
    }
}

using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace Rensarex.FFT.IsometricCamera
{
    /// <summary>
    /// Camera rig of the battle and the level editor. The rig's position is the ground point the
    /// camera looks at; the camera is a child that keeps its isometric angle and zooms by its
    /// orthographic size, or by backing off along its view when it has a perspective. Every move
    /// stays inside the map's limiter once one is set.
    /// </summary>
    public class TG_IsometricCamera : MonoBehaviour
    {
        private const string CINEMATIC_TWEEN_ID = "isometricCamera cinematic";

        private static TG_IsometricCamera s_Instance;
        /// <summary>
        /// The camera of the loaded scene. It is scene-bound, not a MyTools_GenericSingleton, so it
        /// never outlives its scene; read before its Awake, it is found in the scene.
        /// </summary>
        public static TG_IsometricCamera Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = FindObjectOfType<TG_IsometricCamera>();
                }
                return s_Instance;
            }
        }

        [Header("Components")]
        [SerializeField] private Camera m_Camera;

        [Header("Zoom")]
        // The closest and farthest zoom: orthographic size, or distance from the rig.
        [SerializeField] private float m_MinZoom = 6f;
        [SerializeField] private float m_MaxZoom = 16f;
        [SerializeField] private float m_DefaultZoom = 10f;

        [Header("Movement")]
        [SerializeField] private float m_MoveDuration = 0.5f;

        [Header("Cinematic")]
        [SerializeField] private float m_CinematicMoveDuration = 0.8f;
        [SerializeField] private float m_CinematicHoldDuration = 0.4f;
        [SerializeField] private float m_VictoryHoldDuration = 2.5f;

        private Transform m_MyTransform;
        private float m_CurrentZoom;
        // Kept for the colour-grading volume, which this build does not draw.
        private float m_CurrentSaturation;

        private bool m_HasPosLimiter;
        private float m_PosXStart;
        private float m_PosZStart;
        private float m_PosXLimit;
        private float m_PosZLimit;

        private Tween m_MoveTween;
        private Sequence m_CinematicSequence;
        private bool m_IsCinematicCameraPlaying;

        public bool IsCinematicCameraPlaying => m_IsCinematicCameraPlaying;
        public Camera MainCamera => m_Camera;

        private void Awake()
        {
            s_Instance = this;
            m_MyTransform = transform;
            if (!m_Camera)
            {
                m_Camera = GetComponentInChildren<Camera>();
            }

            m_CurrentZoom = Mathf.Clamp(m_DefaultZoom, m_MinZoom, m_MaxZoom);
            ApplyZoom();
        }

        private void OnDestroy()
        {
            KillMoveTween();
            if (m_CinematicSequence != null)
            {
                m_CinematicSequence.Kill();
            }
            if (ReferenceEquals(s_Instance, this))
            {
                s_Instance = null;
            }
        }

        #region Position
        /// <summary>
        /// Bounds the rig's ground point to x in [posXStart, posXLimit] and z in [posZStart,
        /// posZLimit], and pulls the rig inside at once.
        /// </summary>
        public void SetCameraPosLimiter(float posXStart, float posZStart, float posXLimit, float posZLimit)
        {
            m_PosXStart = posXStart;
            m_PosZStart = posZStart;
            m_PosXLimit = posXLimit;
            m_PosZLimit = posZLimit;
            m_HasPosLimiter = true;

            m_MyTransform.position = ClampPosition(m_MyTransform.position);
        }

        /// <summary>
        /// Centres the camera on the position, gliding there when smooth. Ignored while a cinematic
        /// plays.
        /// </summary>
        public void MoveCameraTo(Vector3 position, bool isSmooth)
        {
            if (m_IsCinematicCameraPlaying)
            {
                return;
            }

            KillMoveTween();
            Vector3 target = GetRigPosition(position);
            if (isSmooth)
            {
                m_MoveTween = m_MyTransform.DOMove(target, m_MoveDuration).SetEase(Ease.OutCubic);
            }
            else
            {
                m_MyTransform.position = target;
            }
        }

        /// <summary>
        /// Moves the rig by a ground offset (the player's pan), stopping a glide under way.
        /// </summary>
        public void MoveCameraBy(Vector3 offset)
        {
            if (m_IsCinematicCameraPlaying)
            {
                return;
            }

            KillMoveTween();
            offset.y = 0f;
            m_MyTransform.position = ClampPosition(m_MyTransform.position + offset);
        }

        private void KillMoveTween()
        {
            if (m_MoveTween != null)
            {
                m_MoveTween.Kill();
                m_MoveTween = null;
            }
        }

        // The rig keeps its height and follows the position on the ground plane, within the limiter.
        private Vector3 GetRigPosition(Vector3 position)
        {
            return ClampPosition(new Vector3(position.x, m_MyTransform.position.y, position.z));
        }

        private Vector3 ClampPosition(Vector3 position)
        {
            if (m_HasPosLimiter)
            {
                position.x = Mathf.Clamp(position.x, m_PosXStart, m_PosXLimit);
                position.z = Mathf.Clamp(position.z, m_PosZStart, m_PosZLimit);
            }
            return position;
        }
        #endregion

        #region Zoom
        /// <summary>
        /// Positive amounts zoom out, negative ones zoom in, within the zoom range.
        /// </summary>
        public void Zoom(float amount)
        {
            if (m_IsCinematicCameraPlaying)
            {
                return;
            }

            m_CurrentZoom = Mathf.Clamp(m_CurrentZoom + amount, m_MinZoom, m_MaxZoom);
            ApplyZoom();
        }

        /// <summary>
        /// 0 when zoomed out as far as it goes, 1 when zoomed in as close as it goes.
        /// </summary>
        public float GetZoomRatio()
        {
            return Mathf.InverseLerp(m_MaxZoom, m_MinZoom, m_CurrentZoom);
        }

        private void ApplyZoom()
        {
            if (!m_Camera)
            {
                return;
            }

            if (m_Camera.orthographic)
            {
                m_Camera.orthographicSize = m_CurrentZoom;
            }
            else
            {
                // Backing off along its own view keeps the camera aimed at the rig.
                Transform cameraTransform = m_Camera.transform;
                cameraTransform.localPosition = cameraTransform.localRotation * Vector3.back * m_CurrentZoom;
            }
        }
        #endregion

        /// <summary>
        /// World saturation from -100 (grey) to 100; the battle greys the world while a card is aimed.
        /// </summary>
        public void AdjustSaturation(float value)
        {
            m_CurrentSaturation = Mathf.Clamp(value, -100f, 100f);
        }

        #region Cinematic
        /// <summary>
        /// Opens the battle: from the map's middle the camera visits the enemy base, the enemy
        /// villages and ends on the player's base, then hands the camera back.
        /// </summary>
        public void PlayCinematicCamera_BattleStart(Vector3 midPos, TG_Building playerBase, TG_Building enemyBase, List<TG_Building> enemyVillages)
        {
            StartCinematic();
            m_MyTransform.position = GetRigPosition(midPos);

            m_CinematicSequence.AppendInterval(m_CinematicHoldDuration);
            AppendCinematicVisit(enemyBase.GetPosition(), m_CinematicHoldDuration);
            for (int i = 0; i < enemyVillages.Count; i++)
            {
                AppendCinematicVisit(enemyVillages[i].GetPosition(), m_CinematicHoldDuration);
            }
            AppendCinematicVisit(playerBase.GetPosition(), m_CinematicHoldDuration);

            m_CinematicSequence.Play();
        }

        /// <summary>
        /// Goes to the fallen enemy base and stays on it a moment.
        /// </summary>
        public void PlayCinematicCamera_BattleVictorious(TG_Building enemyBase)
        {
            StartCinematic();
            AppendCinematicVisit(enemyBase.GetPosition(), m_VictoryHoldDuration);
            m_CinematicSequence.Play();
        }

        private void StartCinematic()
        {
            KillMoveTween();
            if (m_CinematicSequence != null)
            {
                m_CinematicSequence.Kill();
            }

            m_IsCinematicCameraPlaying = true;
            m_CurrentZoom = Mathf.Clamp(m_DefaultZoom, m_MinZoom, m_MaxZoom);
            ApplyZoom();

            // The flag clears when the sequence ends by itself, which the battle waits for.
            m_CinematicSequence = DOTween.Sequence().SetId(CINEMATIC_TWEEN_ID);
            m_CinematicSequence.OnComplete(() =>
            {
                m_IsCinematicCameraPlaying = false;
                m_CinematicSequence = null;
            });
        }

        private void AppendCinematicVisit(Vector3 position, float holdDuration)
        {
            m_CinematicSequence.Append(m_MyTransform.DOMove(GetRigPosition(position), m_CinematicMoveDuration).SetEase(Ease.InOutSine));
            m_CinematicSequence.AppendInterval(holdDuration);
        }
        #endregion
    }
}

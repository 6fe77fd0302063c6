// Stand-in for DOTween Pro's DOTweenAnimation component (DG.Tweening): a tween set up in the Inspector.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public class DOTweenAnimation : MonoBehaviour
    {
        public enum AnimationType { None, Move, LocalMove, Scale, Color, Fade }

        public AnimationType animationType;
        public Component target;                 // left empty: this object's transform or its Graphic/SpriteRenderer/CanvasGroup
        public string id = "";
        public float duration = 1f, delay;
        public Ease easeType = Ease.OutQuad;
        public int loops = 1;
        public LoopType loopType;
        public bool isRelative, autoGenerate = true, autoPlay = true, autoKill = true;
        public float endValueFloat;
        public Vector3 endValueV3;
        public Color endValueColor = new Color(1f, 1f, 1f, 1f);

        [NonSerialized] public Tween tween;

        void Awake()
        {
            if (autoGenerate) CreateTween();
        }

        void OnDestroy()
        {
            DOKill();
        }

        public void CreateTween()
        {
            if (tween != null && tween.active) tween.Kill();
            tween = null;
            Transform tr = target is Transform t ? t : transform;
            Component c = target != null ? target : (Component)GetComponent<Graphic>() ?? (Component)GetComponent<SpriteRenderer>() ?? GetComponent<CanvasGroup>();
            switch (animationType)
            {
                case AnimationType.Move: tween = tr.DOMove(endValueV3, duration); break;
                case AnimationType.LocalMove: tween = tr.DOLocalMove(endValueV3, duration); break;
                case AnimationType.Scale: tween = tr.DOScale(endValueV3, duration); break;
                case AnimationType.Color:
                    if (c is Graphic g) tween = g.DOColor(endValueColor, duration);
                    else if (c is SpriteRenderer sr) tween = sr.DOColor(endValueColor, duration);
                    break;
                case AnimationType.Fade:
                    if (c is Graphic fg) tween = fg.DOFade(endValueFloat, duration);
                    else if (c is SpriteRenderer fs) tween = fs.DOFade(endValueFloat, duration);
                    else if (c is CanvasGroup cg) tween = cg.DOFade(endValueFloat, duration);
                    break;
            }
            if (tween == null) return;
            tween.SetDelay(delay).SetEase(easeType).SetLoops(loops, loopType).SetRelative(isRelative).SetAutoKill(autoKill).SetId(id);
            if (!autoPlay) tween.Pause();
        }

        public void DOPlay()
        {
            tween.Play();
        }

        public void DOKill()
        {
            tween.Kill();
            tween = null;
        }

        // Restarts this animation from its start values when its id matches; a killed one is made anew first.
        public void DORestartById(string id)
        {
            if (this.id != id) return;
            if (tween == null || !tween.active) CreateTween();
            tween?.Restart();
        }
    }
}

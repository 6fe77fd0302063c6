// Stand-in for UnityEngine's Canvas and CanvasGroup (UI module): values kept, no rendering.
using System;

namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
        [SerializeField] private int m_SortingOrder;
        public int sortingOrder { get => m_SortingOrder; set => m_SortingOrder = value; }
    }

    public sealed class CanvasGroup : Behaviour
    {
        [SerializeField] private float m_Alpha = 1f;
        [SerializeField] private bool m_Interactable = true;
        [SerializeField] private bool m_BlocksRaycasts = true;

        public float alpha { get => m_Alpha; set => m_Alpha = Mathf.Clamp01(value); }
        // Read by Selectable.IsInteractable and EventSystem.RaycastAll for everything below this group.
        public bool interactable { get => m_Interactable; set => m_Interactable = value; }
        public bool blocksRaycasts { get => m_BlocksRaycasts; set => m_BlocksRaycasts = value; }

        // True when every enabled CanvasGroup on go and its parents passes the test.
        internal static bool AllAllow(GameObject go, Func<CanvasGroup, bool> test)
        {
            for (Transform t = go != null ? go.transform : null; t != null; t = t.parent)
                foreach (var g in t.GetComponents<CanvasGroup>())
                    if (g.enabled && !test(g)) return false;
            return true;
        }
    }
}

using UnityEngine.EventSystems;

/// <summary>
/// A UI element that shows a tooltip while the pointer is over it.
/// </summary>
public interface TG_ITooltipable : IPointerEnterHandler, IPointerExitHandler
{
}

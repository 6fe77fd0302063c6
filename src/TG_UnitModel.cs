using UnityEngine;

/// <summary>
/// The sprite rig of one unit for the UI previews: the same four parts and Animator that TG_Unit
/// dresses in battle, without any of its behaviour.
/// </summary>
public class TG_UnitModel : MonoBehaviour
{
    [Header("Renderer")]
    [SerializeField] private Animator m_Animator;
    [SerializeField] private SpriteRenderer m_HeadRenderer;
    [SerializeField] private SpriteRenderer m_BodyRenderer;
    [SerializeField] private SpriteRenderer m_ArmLRenderer;
    [SerializeField] private SpriteRenderer m_ArmRRenderer;

    /// <summary>
    /// Dresses the rig as TG_Unit.Init does: a part without a sprite is hidden, and the unit's
    /// controller drives the Animator.
    /// </summary>
    public void Init(TG_SO_UnitData unitData)
    {
        SetPart(m_HeadRenderer, unitData.HeadSprite);
        SetPart(m_BodyRenderer, unitData.BodySprite);
        SetPart(m_ArmLRenderer, unitData.ArmLSprite);
        SetPart(m_ArmRRenderer, unitData.ArmRSprite);

        m_Animator.runtimeAnimatorController = unitData.AnimController;
    }

    /// <summary>
    /// A disabled Animator holds the current pose, the same way TG_Unit freezes it during an
    /// attack sequence.
    /// </summary>
    public void PlayAnimation()
    {
        m_Animator.enabled = true;
    }

    public void PauseAnimation()
    {
        m_Animator.enabled = false;
    }

    private void SetPart(SpriteRenderer partRenderer, Sprite sprite)
    {
        if (sprite)
        {
            partRenderer.sprite = sprite;
        }
        partRenderer.gameObject.SetActive(sprite);
    }
}

/*
 * From the inspector context menu, sets m_Material on each Renderer of this object and its active
 * descendants.
 */
using UnityEngine;
using Sirenix.OdinInspector;

public class TG_ChildrenMaterialChanger : MonoBehaviour
{
    [SerializeField]
    private Material m_Material = null;
    [ContextMenu("ChangeChildrenMaterial")]
    private void ChangeChildrenMaterial()
    {
        Renderer[] children = GetComponentsInChildren<Renderer>();
        foreach (Renderer item in children)
        {
            item.material = m_Material;
        }
    }

}

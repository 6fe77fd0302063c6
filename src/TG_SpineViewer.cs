/*
 * Preview of a Spine skeleton. ChangeSkeletonDataAsset swaps the asset only when it differs, plays
 * its last animation, reinitializes the skeleton and recenters the camera vertically on the
 * resulting mesh.
 */
using DG.Tweening;
using Spine.Unity;
using UnityEngine;

public class TG_SpineViewer : MonoBehaviour
{
    [SerializeField] private SkeletonAnimation skeletonAnimation;
    [SerializeField] private MeshFilter skeletonMesh;

    public Camera Camera
    {
        get => m_Camera;
        set => m_Camera = value;
    }

    [SerializeField] private Camera m_Camera;
    
    
    public void ChangeSkeletonDataAsset(SkeletonDataAsset skeletonDataAsset)
    {
        if (skeletonAnimation.skeletonDataAsset != skeletonDataAsset)
        {
            skeletonAnimation.skeletonDataAsset = skeletonDataAsset;
            // The last entry is picked, e.g. index 3 of 4 animations; an asset needs at least one
            // animation.
            skeletonAnimation.AnimationName = skeletonDataAsset.GetSkeletonData(false)
                .Animations.Items[skeletonDataAsset.GetSkeletonData(false).Animations.Items.Length - 1].Name;
            skeletonAnimation.Initialize(true);
            // Only y moves, to half the mesh height; x and z stay.
            m_Camera.transform.localPosition = new Vector3(m_Camera.transform.localPosition.x,
                skeletonMesh.mesh.bounds.size.y / 2f, m_Camera.transform.localPosition.z);
        }
    }

    public void Disable()
    {
        gameObject.SetActive(false);
    }
    
    public void Enable()
    {
        gameObject.SetActive(true);
    }
}

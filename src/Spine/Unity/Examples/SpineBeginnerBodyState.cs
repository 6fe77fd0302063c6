/*
 * Names three body states; Idle is zero, so it is the default.
 */
namespace Spine.Unity.Examples
{
    public enum SpineBeginnerBodyState
    {
        Idle,
        Running,
        Jumping
    }
}

using UnityEngine;

/// <summary>
/// Only holds the circle count and the object to affect. Awake does nothing.
/// </summary>
public class CircleGesture : MonoBehaviour
{
    /// <summary>
    /// Number of circles to be present to make the action
    /// Value of 2 for example
    /// This will literally need the user to do
    /// circle gesture 2 times in a row to 
    /// run the action
    /// </summary>
    public int numOfCirclesToShow = 1;
    public GameObject targetCheatObject;

    public void Awake()
    {
    }
}

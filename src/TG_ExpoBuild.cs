/*
 * Singleton component with idle and confirmation timer settings and notification UI references; on
 * Awake it destroys its own game object straight away.
 */
using UnityEngine;
using UnityEngine.UI;

public class TG_ExpoBuild : MyTools_GenericSingleton<TG_ExpoBuild>
{
    [Header("Timer Setting")]
    [SerializeField] float idleTimer;
    float idleTimerCounter;
    [SerializeField] float confirmationTimer;
    float confirmationTimerCounter;

    [Header("UI Reference")]
    [SerializeField] GameObject notificationUI;
    [SerializeField] Text notificationText;
    [SerializeField] Button confirmationButton;

    [Header("Others")]
    Vector3 lastMousePos;

    public override void Awake()
    {
        Destroy(gameObject);
    }

    private void OnDestroy()
    {
    }
}

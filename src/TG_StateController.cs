/*
 * Base for components driven by state assets: Start and Update hand this controller to the current
 * state's StartState and UpdateState and do nothing while no state is set; subclasses decide how
 * ChangeToState switches.
 */
using UnityEngine;

public abstract class TG_StateController : MonoBehaviour
{
    [Header("State Properties")]
    protected TG_SO_State m_CurrentState;
    public TG_SO_State CurrentState => m_CurrentState;

    protected TG_SO_State m_LastState;
    public TG_SO_State LastState => m_LastState;

    [SerializeField] protected TG_SO_State m_RemainInState;

    protected virtual void Start()
    {
        if(m_CurrentState)
            m_CurrentState.StartState(this);
    }

    protected virtual void Update()
    {
        if(m_CurrentState)
            m_CurrentState.UpdateState(this);
    }

    public abstract void ChangeToState(TG_SO_State newState);
}

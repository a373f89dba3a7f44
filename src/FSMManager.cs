using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// State machine keyed by id: ChangeState ends the current state and starts the new one, and
/// Update runs the current state once a frame unless the machine is paused.
/// </summary>
public class FSMManager : MonoBehaviour
{
    protected Dictionary<int, FSMState> m_dicState = new Dictionary<int, FSMState>();
    public int m_currentState = -1;
    protected bool m_pause = false;

    void Awake ()
    {
        Init();
    }

    protected virtual void Init ()
    {
    }

    public void AddState (int id, FSMState state)
    {
        m_dicState[id] = state;
    }

    public void ChangeState (int id)
    {
        // A change to the current state does nothing, so a state may select itself on start.
        if (id == m_currentState)
        {
            return;
        }
        FSMState state;
        if (m_dicState.TryGetValue(m_currentState, out state))
        {
            state.EndState();
        }
        m_currentState = id;
        if (m_dicState.TryGetValue(m_currentState, out state))
        {
            state.StartState();
        }
    }

    public int GetCurrentState ()
    {
        return m_currentState;
    }

    public void Pause ()
    {
        m_pause = true;
    }

    public void Resume ()
    {
        m_pause = false;
    }

    void Update ()
    {
        FSMState state;
        if (!m_pause && m_dicState.TryGetValue(m_currentState, out state))
        {
            state.UpdateState();
        }
    }
}

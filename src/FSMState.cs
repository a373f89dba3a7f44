using UnityEngine;

/// <summary>
/// Base of every state that an FSMManager drives; Init runs once from the state's own Awake.
/// </summary>
public class FSMState : MonoBehaviour
{
    void Awake ()
    {
        Init();
    }

    protected virtual void Init ()
    {
    }

    public virtual void StartState ()
    {
    }

    public virtual void UpdateState ()
    {
    }

    public virtual void EndState ()
    {
    }
}

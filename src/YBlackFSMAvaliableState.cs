using UnityEngine;

/// <summary>
/// State with no behaviour; the manager selects it at startup.
/// </summary>
public class YBlackFSMAvaliableState : FSMState
{
    public FSMManager m_mgr;

    public Animation m_animation;
    public Yblack m_enemy;

    public override void StartState()
    {
        base.StartState();
    }

    public override void UpdateState()
    {
        base.UpdateState();
    }

    public override void EndState()
    {
        base.EndState();
    }

}

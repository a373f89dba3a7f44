using UnityEngine;

public class YBlackFSMManager : FSMManager
{
    public enum State
    {
        None = -1,
        Move = 0,
        Hurt,
        Attack,
        Die,
        Resurgence,
        Available
    }


    public YBlackFSMMoveState m_stateFSMMove;
    public YBlackFSMAttackState m_stateFSMAttack;
    public YBlackFSMHurtState m_stateFSMHurt;
    public YBlackFSMDieState m_stateFSMDie;
    public YBlackFSMResurgence m_stateFSMResurgence;
    public YBlackFSMAvaliableState m_stateFSMAvaliable;

  


    /// <summary>
    /// The ids must match the State enum; Available is selected at startup so nothing moves until
    /// something changes state.
    /// </summary>
    override protected void Init()
    {
        base.Init();
        AddState(0, m_stateFSMMove);
        AddState(1, m_stateFSMHurt);
        AddState(2, m_stateFSMAttack);
        AddState(3, m_stateFSMDie);
        AddState(4, m_stateFSMResurgence);
        AddState(5, m_stateFSMAvaliable);
        ChangeState(5);
    }
}

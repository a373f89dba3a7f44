/*
 * Enemy state machine that registers the six states under their State values, so each field must
 * match its enum entry. States move on through ChangeState with these values: Move goes to Attack,
 * Hurt to Die or Move, Die to Resurgence, and Attack and Resurgence back to Move.
 */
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
    /// Available is selected at startup so nothing moves until something changes state.
    /// </summary>
    override protected void Init()
    {
        base.Init();
        AddState((int)State.Move, m_stateFSMMove);
        AddState((int)State.Hurt, m_stateFSMHurt);
        AddState((int)State.Attack, m_stateFSMAttack);
        AddState((int)State.Die, m_stateFSMDie);
        AddState((int)State.Resurgence, m_stateFSMResurgence);
        AddState((int)State.Available, m_stateFSMAvaliable);
        ChangeState((int)State.Available);
    }
}

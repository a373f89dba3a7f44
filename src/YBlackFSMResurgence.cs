/*
 * Revival state. It plays the fall animation backward at half speed from its end, stops the coin
 * particles and re-enables the collider. Once the clip stops playing, it restores 500 health and
 * returns to Move.
 */
using UnityEngine;

public class YBlackFSMResurgence : FSMState
{
    public FSMManager m_mgr;

    public Yblack m_enemy;

    public override void StartState()
    {
        base.StartState();
        m_enemy.animation["Y_jidao"].speed = -0.5f;
        m_enemy.animation["Y_jidao"].time = m_enemy.animation["Y_jidao"].length;
        m_enemy.animation.Play("Y_jidao");
        m_enemy.ParticleCoin.Stop();
        m_enemy.Y_collider.enabled = true;
    }

    public override void UpdateState()
    {
        base.UpdateState();

        if (!m_enemy.animation.IsPlaying("Y_jidao"))
        {
            m_enemy.m_hp = 500.0f;
            m_mgr.ChangeState((int)YBlackFSMManager.State.Move);
        }

    }

    public override void EndState()
    {

        base.EndState();
    }
}

/*
 * Death state. It plays the fall animation forward, starts the coin particles, disables the
 * collider and plays clip 2. It then counts 10 seconds after the animation stops before switching
 * to Resurgence.
 */
using UnityEngine;

public class YBlackFSMDieState : FSMState
{
    public FSMManager m_mgr;

    public Animation m_animation;
    public Yblack m_enemy;


    private float m_time = 0.0f;

    public override void StartState()
    {
        base.StartState();
        // The speed is set back to 1 because Resurgence leaves this clip at -0.5.
        m_enemy.animation["Y_jidao"].speed = 1.0f;
        m_enemy.animation.Play("Y_jidao");
        m_enemy.ParticleCoin.Play();
        m_enemy.Y_collider.enabled = false;
        m_enemy.GetComponent<AudioSource>().clip = m_enemy.m_AudioClips[2];
        m_enemy.GetComponent<AudioSource>().Play();
    }

    public override void UpdateState()
    {
        base.UpdateState();

        if (!m_enemy.animation.IsPlaying("Y_jidao"))
        {
            m_time += Time.deltaTime;

            if (m_time >= 10.0f)
            {
                m_time = 0.0f;
                m_mgr.ChangeState((int)YBlackFSMManager.State.Resurgence);
            }
        }
    }

    public override void EndState()
    {

        base.EndState();
    }

}

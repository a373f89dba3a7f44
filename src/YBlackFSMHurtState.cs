/*
 * Reaction to a hit. It plays the hurt particles and the jump animation and may drop loot, and its
 * first update moves to Die or Move depending on IsDie. The loot depends on the distance to the
 * object tagged Player: beyond 15 units the enemy can drop a coin or a gun near itself, and nearer
 * it can drop a coin pile near the player.
 */
using UnityEngine;

public class YBlackFSMHurtState : FSMState
{
    public FSMManager m_mgr;

    public Animation m_animation;
    public Yblack m_enemy;

    public GameObject m_coin;
    public GameObject m_coins;

    public GameObject[] m_gun;

    public override void StartState()
    {
        base.StartState();
        m_enemy.ParticleEnemyHurt.Play();

        if (DistancePlayerWithEnemy() > 15.0f)
        {
            // Random.Range(0, 5) gives 0 to 4, so a drop happens 4 times in 5. Random.Range(0, 10)
            // <= 5 then picks the coin 6 times in 10 and a gun otherwise.
            int roll = Random.Range(0, 5);
            if (roll <= 3)
            {
                if (Random.Range(0, 10) <= 5)
                {
                    m_enemy.GetComponent<AudioSource>().clip = m_enemy.m_AudioClips[3];
                    m_enemy.GetComponent<AudioSource>().Play();
                    Instantiate(m_coin, randomPosition(gameObject.transform.position), Quaternion.identity);
                }
                else
                {
                    // Random.Range(0, 3) picks index 0, 1 or 2, so m_gun needs at least three
                    // entries, and the gun appears 2 units above the enemy.
                    Instantiate(m_gun[Random.Range(0, 3)], new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 2.0f, gameObject.transform.position.z), Quaternion.identity);
                }

            }

        }
        else
        {
            // Values 0 to 3 out of 0 to 9 give the coin pile 4 times in 10, placed 3 units below a
            // point near the player.
            int roll = Random.Range(0, 10);
            if (roll <= 3)
            {
                m_enemy.GetComponent<AudioSource>().clip = m_enemy.m_AudioClips[3];
                m_enemy.GetComponent<AudioSource>().Play();
                Vector3 target = randomPosition(InstanceManager.GetInstance().m_player.transform.position);
                target.y -= 3.0f;
                Instantiate(m_coins, target, Quaternion.identity);


            }
        }

        m_animation.Play("Y_tiaoyue");
    }


    /// <summary>
    /// Shifts x and z by up to 2 units either way and keeps y.
    /// </summary>
    private Vector3 randomPosition(Vector3 original)
    {
        float x = original.x + Random.Range(-2.0f, 2.0f);
        float y = original.y;
        float z = original.z + Random.Range(-2.0f, 2.0f);
        return new Vector3(x, y, z);
    }

    public override void UpdateState()
    {
        base.UpdateState();

        if (m_enemy.IsDie())
            m_mgr.ChangeState((int)YBlackFSMManager.State.Die);
        else
            m_mgr.ChangeState((int)YBlackFSMManager.State.Move);

    }

    public override void EndState()
    {
        base.EndState();

    }

    private float DistancePlayerWithEnemy()
    {
        return Vector3.Distance(transform.position, GameObject.FindWithTag("Player").transform.position);
    }

}

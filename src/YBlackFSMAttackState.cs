/*
 * Charge attack state. The enemy rushes its target, damages the player and takes gold once it is
 * within 10 units, then walks back to where the state began and hands control to Move. isReturning
 * splits UpdateState into the outbound and return legs, and StartState records the start point in
 * oldPos.
 */
using UnityEngine;

public class YBlackFSMAttackState : FSMState
{
    public FSMManager m_mgr;

    public Yblack m_enemy;
    public Animation m_animation;

    private Transform targetTransform;

    private bool isReturning = false;
    private float speed = 60.0f;   //移动速度

    public TrailRenderer trailRenderer;

    private ParticleSystem PlayAttack;
    private ParticleSystem CoinParticle;


    private Vector3 oldPos;

    public override void StartState()
    {
        base.StartState();
        targetTransform = m_enemy.targetTransform;
        PlayAttack = m_enemy.ParticlePlayHurt;
        animation.Play("Y_chongzhuanggongji");
        m_enemy.GetComponent<AudioSource>().clip = m_enemy.m_AudioClips[1];
        m_enemy.GetComponent<AudioSource>().Play();

        oldPos = gameObject.transform.position;


    }

    public override void UpdateState()
    {
        base.UpdateState();
        if (!isReturning)
        {
            Vector3 direction = targetTransform.position - gameObject.transform.position;
            // Aiming 2 units below the target lowers the path, while the facing below uses only
            // the target's x and z.
            Vector3 directionLowered = direction + new Vector3(0, -2, 0);
            // At 60 units per second and 30 frames per second, each frame covers 2 units.
            Vector3 velocity = directionLowered.normalized * speed * Time.deltaTime;
            transform.position += velocity;   //角色缓慢移动
            transform.rotation = Quaternion.LookRotation(new Vector3(targetTransform.position.x, transform.position.y, targetTransform.position.z) - transform.position, Vector3.up); //角色朝向玩家

            trailRenderer.enabled = true;

            if (DistancePlayWithEnemy() <= 10.0f)
            {
                // Two rolls of Random.Range(1, 6), each from 1 to 5, sum to 2 to 10. Only 6 of the
                // 25 outcomes fall under 5, so Player plays its second clip for 19 of 25 hits.
                // Gold uses separate rolls with the same spread.
                InstanceManager.GetInstance().m_player.DeductHP(Random.Range(1, 6) + Random.Range(1, 6));
                PlayAttack.Play();
                InstanceManager.GetInstance().DeductGold(Random.Range(1, 6) + Random.Range(1, 6));
                // Setting isReturning at once limits each charge to a single hit.
                isReturning = true;
            }
        }
        else
        {
            Vector3 direction = oldPos - gameObject.transform.position;
            Vector3 velocity = direction.normalized * speed * Time.deltaTime;
            // The last step stops at the start point instead of passing it.
            transform.position += Vector3.ClampMagnitude(velocity, direction.magnitude);   //角色缓慢移动
            transform.rotation = Quaternion.LookRotation(new Vector3(oldPos.x, transform.position.y, oldPos.z) - transform.position, Vector3.up); //角色朝向出生点

          

            // The return ends within 1 unit of oldPos, and clearing isReturning makes the next
            // charge start outbound.
            if (DistanceEnemyWithOld() <= 1.0f)
            {
                isReturning = false;
                m_mgr.ChangeState((int)YBlackFSMManager.State.Move);
            }
        }
    }

    public override void EndState()
    {
        base.EndState();

    }

    private float DistancePlayWithEnemy()
    {
        return Vector3.Distance(targetTransform.position, gameObject.transform.position);
    }

    private float DistanceEnemyWithOld()
    {
        return Vector3.Distance(gameObject.transform.position, oldPos);
    }

}

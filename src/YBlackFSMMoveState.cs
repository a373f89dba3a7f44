/*
 * Wandering state. Each frame it plays the run clip, may switch to Attack, sometimes snaps the
 * heading to one of four world directions, and otherwise walks forward at moveSpeed, 5 units per
 * second. StartState plays audio clip 0 and hides the trail that Attack turns on.
 */
using UnityEngine;

public class YBlackFSMMoveState : FSMState 
{
    public FSMManager m_mgr;

    public Animation m_animation;
    private Vector3 m_speed;

    public float m_maxSpeed = 50.0f;
    public float m_minSpeed = 20.0f;

    public Yblack m_enemy;

    private Quaternion mm_speed;

    private float moveSpeed = 5.0f;

    public TrailRenderer trailRenderer;

    public override void StartState()
    {
        base.StartState();
        m_animation.Play("Y_benpao");
        m_enemy.GetComponent<AudioSource>().clip = m_enemy.m_AudioClips[0];
        m_enemy.GetComponent<AudioSource>().Play();

        trailRenderer.enabled = false;
    }

    public override void UpdateState()
    {
        base.UpdateState();

        base.animation.Play("Y_benpao");

        if (willAttack())
            m_mgr.ChangeState((int)YBlackFSMManager.State.Attack);
        else
        {

            // Values 0 to 5 out of 0 to 99 make a turn attempt on 6 frames in 100.
            if (Random.Range(0, 100) <= 5)
            {
                GetRandomRotate();
            }


            // The movement is along the creature's facing, so turns change the path.
            transform.Translate(Vector3.forward * Time.deltaTime * moveSpeed, Space.Self);

        }


    }

    public override void EndState()
    {
        base.EndState();

    }

    /// <summary>
    /// Both sides are scaled by deltaTime, which cancels when it is positive and leaves
    /// Random.Range(0, 1000) &lt;= 5, a chance of 6 in 1000 per frame. At 60 frames per second that
    /// averages one attack about every 2.8 seconds. With a zero deltaTime both sides are zero and
    /// the test passes.
    /// </summary>
    private bool willAttack()
    {
        return Random.Range(0, 1000) * Time.deltaTime <= 5.0f * Time.deltaTime;
    }

    private void HandleMovement()
    {
        Vector3 position = gameObject.transform.localPosition;
        Vector3 forwardDir = gameObject.transform.forward;
        Vector3 rightDir = gameObject.transform.right;
        Vector3 translation = m_speed.x * rightDir + m_speed.z * forwardDir;
        position += translation * Time.deltaTime;
        transform.localPosition = position;

     
    }

    private Vector3 GetRandomSpeed()
    {
        bool isdirectionX = Random.Range(0, 100) * Time.deltaTime <= 50.0f * Time.deltaTime;
        bool isdirectionY = Random.Range(0, 100) * Time.deltaTime <= 50.0f * Time.deltaTime;

        float speedRange = m_maxSpeed - m_minSpeed;
        Vector3 speed = Vector3.zero;
        if (isdirectionX)
        {
            this.transform.eulerAngles = new Vector3(gameObject.transform.rotation.x, gameObject.transform.rotation.y - 90f, gameObject.transform.rotation.z);
            speed.x = -Random.Range(m_minSpeed, speedRange) * 20.0f * Time.deltaTime;
        }
        else
        {
            this.transform.eulerAngles = new Vector3(gameObject.transform.rotation.x, gameObject.transform.rotation.y + 90f, gameObject.transform.rotation.z);
            speed.x = Random.Range(m_minSpeed, speedRange) * 20.0f * Time.deltaTime;
        }

        if (isdirectionY)
        {
            this.transform.eulerAngles = new Vector3(gameObject.transform.rotation.x, 0.0f, gameObject.transform.rotation.z);
            speed.z = Random.Range(m_minSpeed, speedRange) * 20.0f * Time.deltaTime;
        }
        else
        {
            this.transform.eulerAngles = new Vector3(gameObject.transform.rotation.x, gameObject.transform.rotation.y + 180f, gameObject.transform.rotation.z);
            speed.z = -Random.Range(m_minSpeed, speedRange) * 20.0f * Time.deltaTime;
        }

        return speed;
    }

    private void GetRandomRotate()
    {
        // Only odd remainders of random % 8 turn the enemy, each to a fixed world yaw that keeps
        // pitch and roll. Even remainders, half the draws, leave the heading as it is. Example: 13
        // % 8 is 5, which gives yaw -180.
        Vector3 rotation = gameObject.transform.eulerAngles;
        int random = Random.Range(0, 10000);
        if (random % 8 == 1)
        {

            transform.rotation = Quaternion.Euler(rotation.x, -90.0f, rotation.z);
        }
        if (random % 8 == 3)
        {
            transform.rotation = Quaternion.Euler(rotation.x, 90.0f, rotation.z);
        }
        if (random % 8 == 5)
        {
            transform.rotation = Quaternion.Euler(rotation.x, -180.0f, rotation.z);
        }
        if (random % 8 == 7)
        {
            transform.rotation = Quaternion.Euler(rotation.x, 0.0f, rotation.z);
        }
    }


 
}

using UnityEngine;

/// <summary>
/// Enemy with health, a freeze timer and a state machine; damage is ignored while the machine is in
/// the Die state.
/// </summary>
public class Yblack : MonoBehaviour
{
	#region 委托
	//玩家攻击到处理函数
	public delegate void OnEnemyHurt(Yblack anEnemy);
	public event OnEnemyHurt OnEnemyHurtHandler;

	//敌人死亡的出来函数
	public delegate void OnEnemyDead(Yblack anEnemy);
	public event OnEnemyDead OnEnemyDeadHandler;

	#endregion
	//------------------------------------------

	//敌人巡逻区域范围
	static public Vector3 farPlane = new Vector3 (800.0f, 0.0f, 800.0f);
	static public Vector3 nearPlane = new Vector3 (0.0f, 20.0f, 500.0f);

	public Transform targetTransform;	//追踪点的transform信息
	public AudioClip[] m_AudioClips;	//敌人受到伤害时的音效
	public FSMManager m_manager;		//每个敌人都能获得自己的FSM状态机
	public float m_hp;					//敌人的健康值
	protected float m_alpha;			//敌人模型的透明度

	//是否启动冰冻模式
	public bool m_fraze;
	public float m_frazeTime;

	//敌人使用的碰撞体
	public Collider Y_collider;

	//敌人的特效
	public ParticleSystem ParticlePlayHurt;
	public ParticleSystem ParticleEnemyHurt;
	public ParticleSystem ParticleCoin;

	//敌人手里拿着的武器
	public GameObject[] m_gun;

	private Vector3 m_position;	//敌人将要出现的位置

	//--------------------------------------------------------
	void Awake ()
	{
		m_hp = 100.0f;
		Alpha = 1.0f;
		targetTransform = GameObject.Find ("VRCamera").transform;
		ParticlePlayHurt = GameObject.Find("Parti_PlayerHurt").particleSystem;
	}

	public void PauseFSM ()
	{
		m_manager.Pause ();
	}

	public void ResumeFSM ()
	{
		m_manager.Resume ();
	}

	void Update ()
	{
		// Freeze counts down each frame; once the time runs out the flag is cleared and the time
		// pinned at zero, so a negative value never lingers.
		if (m_frazeTime > 0) {
			m_frazeTime -= Time.deltaTime;
		} else {
            m_fraze = false;
            m_frazeTime = 0;
		}
	}

	//---------------------------属性--------------------------
	public float HP {
		get { return m_hp; }
	}

	//--------------------------方法---------------------------
	public void StartMove ()
	{
		IsVisible = true;
        Move();
	}

	/// <summary>
	/// The position argument is ignored; only the state machine is started, and visibility is left
	/// unchanged.
	/// </summary>
	public void StartMove (Vector3 pos)
	{
		Move ();
	}
	
	public virtual void Move ()
	{
		m_manager.ChangeState ((int)YBlackFSMManager.State.Move);
	}

	public void SetPosition (Vector3 position)
	{
		Position (position);
	}

	/// <summary>
	/// 冰冻敌人
	/// </summary>
	/// <param name="frazeTime">冰冻时间</param>
	public void Fraze (float frazeTime)
	{
		m_fraze = true;
		m_frazeTime = frazeTime;
	}

	/// <summary>
	/// 敌人受到伤害
	/// </summary>
	/// <param name="aDamage">损失的血量</param>
	public virtual void Hurt (float aDamage)
	{
		//根据当前状态决定是否可以产生Hurt状态
		if (m_manager.GetCurrentState () != (int)YBlackFSMManager.State.Die) 
		{
			GotHurt (aDamage);
		}
	}

	/// <summary>
	/// 敌人受到伤害
	/// </summary>
	/// <param name="aDamage">损失的血量</param>
	/// <param name="collider">受伤的碰撞点</param>
	public virtual void Hurt (float aDamage, Collider collider)
	{
		//根据当前状态决定是否可以产生Hurt状态
		if (m_manager.GetCurrentState () != (int)YBlackFSMManager.State.Die) 
		{
			GotHurt (aDamage);
		}
	}
	
	private void GotHurt (float aDamage)
	{
		// Health is lowered before the switch to Hurt, so that state sees the new value.
		DoHurt (aDamage);

		m_manager.ChangeState ((int)YBlackFSMManager.State.Hurt);
	}

	private void DoHurt (float aDamage)
	{
		DeductHP (aDamage);
	}

	/// <summary>
	/// 扣除敌人的血量
	/// </summary>
	/// <param name="aDamage">损失的血量</param>
	public void DeductHP (float aDamage)
	{
		// No lower bound: health may go below zero, and IsDie treats any value at or below zero as
		// dead.
		m_hp -= aDamage;
	}

	/// <summary>
	/// 判断敌人的状态，是否可以攻击
	/// </summary>
	/// <returns><c>true</c>, if avaviable was ised, <c>false</c> otherwise.</returns>
	public virtual bool IsAvaviable ()
	{
		return m_manager.GetCurrentState () == (int)YBlackFSMManager.State.Available;
	}

	public bool IsDie ()
	{
		return HP <= 0;
	}

	public bool IsVisible {
		get {
			return m_isVisible;
		}
		set {
			m_isVisible = value;
			// Deactivating the object also stops Update, so a freeze timer pauses while hidden.
			gameObject.active = value;
		}
	}

	protected bool m_isVisible;	//敌人的显隐

	public float Alpha {
		get {
			return m_alpha;
		}
		set {
			m_alpha = value;
		}
	}

	public void ResetDefaultPosition ()
	{
		// Parks the enemy far out of view instead of disabling it.
		transform.localPosition = new Vector3 (0, -100000, -100000);
	}

	[RPC]
	void Position (Vector3 position)
	{
		//根据传过来的位置设定敌人的具体位置
		transform.localPosition = position;
		transform.LookAt (Vector3.zero);	//朝向我们
		// Keeps only yaw and roll so the enemy faces the origin without tilting up or down.
		transform.eulerAngles = new Vector3 (0.0f, transform.eulerAngles.y, transform.eulerAngles.z);
	}

	protected virtual void GeneratePosition ()
	{
		Vector3 tPosition = farPlane;
		// Fixed 1 degree: x becomes about 800 * 0.0175 = 14, z about 800 * 0.9998 = 800.
		tPosition.x = Mathf.Sin (1 * Mathf.Deg2Rad) * tPosition.x;
		tPosition.z = Mathf.Cos (1 * Mathf.Deg2Rad) * tPosition.z;
		SetPosition (tPosition);
	}

	public void SendDeadHandler ()
	{
		// Throws if no listener is subscribed to the death event.
		OnEnemyDeadHandler (this);
	}

	float DistancePlayerWithEnemy ()
	{
		return Vector3.Distance (transform.position, GameObject.FindWithTag ("Player").transform.position);
	}
}

using UnityEngine;

public class Player : MonoBehaviour {

    public float m_hpMax = 100;
    public float m_hp;

    public AudioClip[] m_AudioClips;
    public AudioSource m_PlayerAudioSource;

	// Use this for initialization
	void Start () {
        m_hp = m_hpMax;
	}
	
	// Update is called once per frame
	void Update () {

    }

    /// <summary>
    /// Health can go below zero here; callers decide what that means.
    /// </summary>
    public void DeductHP(float aDamage)
    {
        m_hp -= aDamage;
        // Hits under 5 play the light-hit clip, so m_AudioClips needs at least two entries.
        if (aDamage < 5.0f)
        {
            m_PlayerAudioSource.PlayOneShot(m_AudioClips[0]);
        }
        else
        {
            m_PlayerAudioSource.PlayOneShot(m_AudioClips[1]);
        }
    }

}

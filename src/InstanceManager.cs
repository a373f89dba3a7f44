using UnityEngine;

/// <summary>
/// The scene's one holder of the player and the player's gold.
/// </summary>
public class InstanceManager : MonoBehaviour
{
    public Player m_player;
    public int m_gold;

    private static InstanceManager s_instance = null;

    void Awake ()
    {
        s_instance = this;
    }

    public static InstanceManager GetInstance ()
    {
        return s_instance;
    }

    public void DeductGold (int aGold)
    {
        m_gold -= aGold;
    }
}

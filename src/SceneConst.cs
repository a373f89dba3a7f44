using UnityEngine;

public class SceneConst : MonoBehaviour
{
    /// <summary>
    /// These values are build-settings scene indices; None (-1) is not a valid scene.
    /// </summary>
    public enum SceneIndex
    {
        None = -1,
        Menu = 0,
        Game,
        GameOver,
        GameWin
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

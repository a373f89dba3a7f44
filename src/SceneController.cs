using UnityEngine;

/// <summary>
/// Base scene controller, which only carries the page manager that subclasses drive.
/// </summary>
public class SceneController : MonoBehaviour
{
	
    public PageManager m_mgrPage;
	// Use this for initialization
	void Start ()
    {
	}	
	// Update is called once per frame
	void Update ()
    {
	}
}

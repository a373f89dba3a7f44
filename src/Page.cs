using UnityEngine;


public class Page : FSMState
{
    //UI([Page])
    public GameObject m_objRoot;
	/// <summary>
	/// A page is hidden by moving its root far away rather than by disabling it, so its scripts
	/// keep running.
	/// </summary>
	protected static Vector3 s_posPageInvisible = new Vector3(0.0f, 10000.0f, 10000.0f);
    protected static Vector3 s_posPageVisible = Vector3.zero;
}

/*
 * Counts frames over real-time intervals and shows the average frame rate, to two decimals, in a
 * TextMesh on the assigned renderer.
 */
using UnityEngine;

/// <summary>
/// 显示当前平台FPS
/// </summary>
public class fpsShow : MonoBehaviour {
	public MeshRenderer mFps;
	public float f_UpdateInterval = 0.5F;
	private float f_LastInterval;
	private int i_Frames;
	private float f_Fps;
	void Start() {
		f_LastInterval = Time.realtimeSinceStartup;
		i_Frames = 0;
	}
	void Update() {
		++i_Frames;
		if( Time.realtimeSinceStartup > f_LastInterval + f_UpdateInterval ) {
			// For example, 31 frames over 0.52 seconds gives about 59.62.
			f_Fps = i_Frames/(Time.realtimeSinceStartup - f_LastInterval);
			i_Frames = 0;
			f_LastInterval = Time.realtimeSinceStartup;
		}
		mFps.GetComponent<TextMesh>().text = f_Fps.ToString("f2");
	}
}

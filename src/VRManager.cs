/*
 * On Android, registers the native plug-in at Awake and applies full screen and the screen-lock
 * setting, and the object survives scene loads. Returning from pause reapplies both settings, and
 * entering pause turns full screen off.
 */
using UnityEngine;

public class VRManager : MonoBehaviour
{
	// Use this for initialization
    void Awake()
    {
        DontDestroyOnLoad(this);
        if (Application.platform == RuntimePlatform.Android)
        {
            PluginManager.Plugin20RegisterPlugin();
            AndroidUtility.FullScreenOn();
            AndroidUtility.DisableScreenLock();
        }
    }
    void OnApplicationPause(bool pauseStatus)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (pauseStatus == false)
            {
                AndroidUtility.FullScreenOn();
                AndroidUtility.DisableScreenLock();
            }
            else
            {
                AndroidUtility.FullScreenOff();
            }
        }
    }
}

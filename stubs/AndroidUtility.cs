// Stand-in for the phone's window calls: there is no phone here, so each says what it sets.
using UnityEngine;

public class AndroidUtility
{
    public static void FullScreenOn()
    {
        Debug.Log("AndroidUtility: full screen on");
    }

    public static void FullScreenOff()
    {
        Debug.Log("AndroidUtility: full screen off");
    }

    public static void DisableScreenLock()
    {
        Debug.Log("AndroidUtility: screen lock off");
    }
}

using UnityEngine;

public class MenuSeneController : SceneController
{
    public enum MenuScenePageIndex
    {
        MenuPage = 0,
    }

    static public int m_target = (int)MenuScenePageIndex.MenuPage;

	// Use this for initialization
	void Start ()
    {
        // This opens the page selected by the static index, which keeps its value across scene
        // loads.
        m_mgrPage.ChangeState(m_target);

        // Landscape is locked with every autorotation disabled, matching the gyro mapping that
        // assumes landscape left.
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        Screen.autorotateToLandscapeLeft = false;
        Screen.autorotateToLandscapeRight = false;
        Screen.autorotateToPortrait = false;
        Screen.autorotateToPortraitUpsideDown = false;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}

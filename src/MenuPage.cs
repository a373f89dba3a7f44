using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Menu page: holding the gaze ray on the start button accumulates time, and reaching the threshold
/// loads the game scene.
/// </summary>
public class MenuPage : Page
{
    //UI(MenuPage)
    public PageManager	m_mgrPage       = null;

    float time = 0.0f;

    public MeshRenderer target_on;
    public MeshRenderer target_off;

    public ParticleSystem button_ParticleSystem ;

    public Camera CameraToRay;

	protected override void Init ()
    {
        base.Init();
        // The page starts parked far off-screen with the idle button mesh shown, and only
        // StartState moves it into view.
        m_objRoot.transform.localPosition = s_posPageInvisible;
        target_on.enabled = false;
        target_off.enabled = true;

	}

	public override void StartState ()
	{
		base.StartState ();

        m_objRoot.transform.localPosition = s_posPageVisible;
        m_mgrPage.ChangeState((int)MenuSeneController.MenuScenePageIndex.MenuPage);
	}
	
	public override void UpdateState ()
	{
		base.UpdateState ();

        CheckTargeted();
        if (Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }
	}
	
	public override void EndState ()
	{
		base.EndState ();

        m_objRoot.transform.localPosition = s_posPageInvisible;
	}



    private void CheckTargeted()
    {
       // The ray is cast from three quarters of the screen width, so in a side-by-side stereo view
       // it passes through the centre of the right half.
       Ray  centerRay = CameraToRay.ScreenPointToRay(new Vector3(Screen.width * 3 / 4 , Screen.height / 2));
     
        RaycastHit hitInfo;
        if (Physics.Raycast(centerRay, out hitInfo, 5000f) && hitInfo.collider.name == "molButton_StartGame")
        {
         
            // The match is by object name, so renaming the button in the scene stops the menu from
            // ever starting the game.
            // This block fills a gaze timer while the ray stays on the button.
            time += Time.deltaTime;
            target_on.enabled = true;
            target_off.enabled = false;

            // From 1.5 s the timer gains an extra deltaTime per frame, so the last half second
            // passes in about a quarter second of gazing.
            if (time >= 1.5f)
            {
                button_ParticleSystem.Play();
                time += Time.deltaTime;
            }
            // After the extra gain, the scene change comes at roughly 1.75 s of real gaze.
            if (time >= 2.0f)
            {
                time = 0.0f;
                button_ParticleSystem.Stop();
                SceneUtils.GetInstance().ChangeSceneWithoutLoading((int)SceneConst.SceneIndex.Game);
            }
        }
        else
        {
            
            // The timer resets when the ray leaves the button, onto nothing or some other collider.
            time = 0.0f;
            target_on.enabled = false;
            target_off.enabled = true;
        }
    }


}

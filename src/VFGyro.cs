/*
 * Singleton component that reads device orientation, drives its own transform from it and then
 * notifies registered callbacks. On Android it pulls a quaternion from the native plug-in.
 * Elsewhere it adds MouseLook, and UpdateTransform leaves the rotation alone. UpdateOrientation is
 * called from Update, FixedUpdate, LateUpdate and an end-of-frame coroutine, and each call passes
 * its stage constant so listeners can act on one stage. Find creates the object on demand, and
 * Awake stores the instance and keeps it across scene loads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class VFGyro : MonoBehaviour
{
    public delegate void OnGyroChanged(int states);

    public const int inUpdate = 0;
    public const int inFixedUpdate = 1;
    public const int inLateUpdate = 2;
    public const int inEndofFrame = 3;
    public const int inPreCullLeftEye = 4;
    public const int inPreCullRightEye = 5;
    public const int inOnPreRenderLeftEye = 6;
    public const int inOnPreRenderRightEye = 7;
    public const int inOnPostRenderLeftEye = 8;
    public const int inOnPostRenderRightEye = 9;
    public const int inOnRenderImage = 10;
    private float q0 = 0.0f;
    private float q1 = 0.0f;
    private float q2 = 0.0f;
    private float q3 = 0.0f;
    private Quaternion landscapeLeft = Quaternion.Euler(90, 0, 0);
    private Quaternion orientation = Quaternion.identity;
    [HideInInspector]
    public float _y = 0.0f;
    //static known as singleton
    protected static VFGyro instance;
    protected List<OnGyroChanged> callbackList = new List<OnGyroChanged>();
    public static void RegisterCallback(OnGyroChanged callback)
    {
        if (instance == null)
            Find();
        // Duplicate registrations are ignored, so a callback runs once per stage.
        if (instance.callbackList.Contains(callback))
            return;
        instance.callbackList.Add(callback);
        Debug.Log("VFGyro::Callback Added!" + callback);
    }
    public static void UnRegisterCallback(OnGyroChanged callback)
    {
        if (instance == null)
            return;
        if (!instance.callbackList.Contains(callback))
            return;
        instance.callbackList.Remove(callback);
        Debug.Log("VFGyro::Callback Removed!" + callback);
    }
    public static VFGyro Find()
    {
        if (instance == null)
        {
            // AddComponent runs Awake at once, which sets instance, so the return below gets the
            // new component.
            GameObject _go = new GameObject("JFGyro");
            _go.AddComponent<VFGyro>();
        }
        return instance;
    }
    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(this);
        if (Application.platform == RuntimePlatform.Android)
        {
            PluginManager.init(); //Gyro初始化
        }
        else
        {
            gameObject.AddComponent<MouseLook>();
        }
        StartCoroutine(OnEndofFrame());
    }
    //////手机位置更新
    public Quaternion UpdateOrientation(int state)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            PluginManager.get_q(ref q0, ref q1, ref q2, ref q3);  //获得四元数的数据
        }
        // The plug-in's components are remapped, with x taken from q1 and y from the negated q0.
        // Off Android the q fields keep their zero values, so the returned quaternion is all zero.
        orientation.x = q1;
        orientation.y = -q0;
        orientation.z = q2;
        orientation.w = q3;
        UpdateTransform(state);
        return orientation;
    }

    //设置四元数的偏移差
    public void CurrentAsPivot()
    {
        // UpdateTransform subtracts _y from the yaw, so folding the current yaw into _y makes the
        // current heading read as zero. Example with no parent: a shown yaw of 30 and _y 0 set _y
        // to 30, and the next update shows yaw 0.
        _y = transform.localEulerAngles.y + _y;
    }
    public static bool Exists()
    {
        return instance != null;
    }
    void Update()
    {
        UpdateOrientation(inUpdate);

    }
    void FixedUpdate()
    {
        UpdateOrientation(inFixedUpdate);
    }
    void LateUpdate()
    {
        UpdateOrientation(inLateUpdate); //跟新陀螺仪

    }
    protected void UpdateTransform(int states)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            Quaternion q = landscapeLeft * orientation; // 绕X轴旋转90°

            transform.eulerAngles = new Vector3(q.eulerAngles.x, q.eulerAngles.y - _y, q.eulerAngles.z);  //摄像机和偏转角保持一致
        }

        // Callbacks run at every stage, including off Android where the transform is not set, and
        // null entries are skipped.
        foreach (OnGyroChanged c in callbackList)
        {
            if (c != null)
                c(states);
        }

    }
    IEnumerator OnEndofFrame()
    {
        while (true)
        {
            yield return new WaitForEndOfFrame();
            UpdateOrientation(inEndofFrame);
        }
    }
}

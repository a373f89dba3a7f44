/*
 * Makes this camera follow the gyro. On the first LateUpdate-stage callback it creates a neck
 * object at neck_pos below and behind the camera and parents the camera under it. From then on it
 * copies VFGyro's rotation onto the neck at each LateUpdate stage, so the camera pivots around the
 * neck.
 */
using UnityEngine;

public class VRFPSCamera : MonoBehaviour
{
    protected GameObject neck_go;
    public Vector3 neck_pos = new Vector3(0.0f, 0.13f, 0.1f);
    // Use this for initialization
    void Start()
    {
        VFGyro.RegisterCallback(OnGyroChanged);
    }
    void OnDestroy()
    {
        VFGyro.UnRegisterCallback(OnGyroChanged);
    }
    void OnGyroChanged(int state)
    {
        if (state == VFGyro.inLateUpdate)
        {
            if (neck_go == null)
            {
                neck_go = new GameObject("neck");
                neck_go.transform.position = transform.position - neck_pos;
                this.transform.parent = neck_go.transform;
            }
            neck_go.transform.rotation = VFGyro.Find().transform.rotation;
        }
    }
}

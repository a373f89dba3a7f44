// Stand-in for Unity's MouseLook script, written from VFGyro's use of it: turns its own transform
// by the mouse, yaw from "Mouse X" and pitch from "Mouse Y".
using UnityEngine;

public class MouseLook : MonoBehaviour
{
    public float sensitivity = 1.0f;

    float m_yaw = 0.0f;
    float m_pitch = 0.0f;

    void Update()
    {
        m_yaw += Input.GetAxis("Mouse X") * sensitivity;
        m_pitch += Input.GetAxis("Mouse Y") * sensitivity;
        transform.localEulerAngles = new Vector3(-m_pitch, m_yaw, 0.0f);
    }
}

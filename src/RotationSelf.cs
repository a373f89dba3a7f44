using UnityEngine;

public class RotationSelf : MonoBehaviour
{
    public float xx;
    public float yy;
    public float zz;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The rotation is applied per frame, not per second, so the spin speed depends on frame
        // rate.
        gameObject.transform.Rotate(new Vector3(xx, yy, zz));
    }

    float RandomSpeed()
    {
        return Random.Range(1,10);
    }

}

using UnityEngine;

public class gold : MonoBehaviour {

	float m_liveTime;	//生存时间

	void Start () {
		// Coins ignore collisions with each other and with layer 10.
		Physics.IgnoreLayerCollision(9,9);
		Physics.IgnoreLayerCollision(9,10);

		// Each coin lives a random 3 to 10 seconds.
		m_liveTime = Random.Range (3f, 10f);
	}
	
	// Update is called once per frame
	void Update () {
		//始终保持自身旋转
		gameObject.transform.Rotate (new Vector3 (0.0f, 5.0f, 0.0f));
		m_liveTime -= Time.deltaTime;
		if (m_liveTime <= 0) {
			Destroy (gameObject);
		}
	}
}

using UnityEngine;

public class ExplosionScaling : MonoBehaviour {

	public float scale;
	float scaleFactor = 10.0f;
	
	// Update is called once per frame
	void Update () {
		transform.localScale = Vector3.one * scale;
		// Scale grows by 10 units per second, starting from whatever value the inspector set.
		scale = scale + scaleFactor*Time.deltaTime;
	}
	
}

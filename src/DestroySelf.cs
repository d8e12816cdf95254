using UnityEngine;

public class DestroySelf : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The object is removed on its first frame, so anything carrying this script lives only
		// until Start.
		Destroy (gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

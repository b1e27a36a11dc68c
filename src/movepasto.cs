using UnityEngine;

public class movepasto : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Moves 0.2 units per frame regardless of frame rate, so scrolling speed changes with fps.
		transform.position = new Vector3(transform.position.x -0.2f, transform.position.y, transform.position.z);
		
	}
}

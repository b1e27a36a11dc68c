using UnityEngine;

public class movecontrolador : MonoBehaviour {
	public static float x;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// x is stored before moving, so readers see the position from the start of this frame.
		x = transform.position.x;
		transform.position = new Vector3(transform.position.x + 0.2f, transform.position.y, transform.position.z);
	}
}

using UnityEngine;

public class movecamera : MonoBehaviour {
		public GameObject player;
		private Vector3 offset;

		// Use this for initialization
		void Start () {
			// The offset is captured once at start, so the camera keeps its initial distance from
			// the player.
			offset = transform.position - player.transform.position;

		}
		
		// Update is called once per frame
		void Update () {
			transform.position = player.transform.position + offset; 
		}
	}

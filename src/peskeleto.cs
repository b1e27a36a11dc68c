/*
 * When the object named "run" touches it, it spawns the explosion prefab at its x and y on z = 0
 * and destroys itself, changing no shared state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class peskeleto : MonoBehaviour {

	public GameObject explosion;
	private GameObject explota;
	
	void Start () {
	
	}
	
	void Update () {
	}
	void OnCollisionEnter(Collision collision)
	{
		if ((collision.gameObject).name == "run") {
			
			
			explota = Instantiate (explosion, new Vector3(transform.position.x, transform.position.y,0), transform.rotation);
			
			
			Destroy (gameObject);
		}
		
	}
}

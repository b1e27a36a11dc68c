/*
 * On its first collision with anything, it spawns the explosion prefab at its own x and y on z = 0
 * and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class explotafuego : MonoBehaviour {

	public GameObject explosion;
	private GameObject explota;
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	void OnCollisionEnter(Collision collision)
	{

		explota = Instantiate (explosion, new Vector3(transform.position.x, transform.position.y,0), transform.rotation);
			
			
		Destroy (gameObject);
		
	}
}

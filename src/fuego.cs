/*
 * A pickup: when the object named "run" touches it, it spawns an explosion at its x and y on z =
 * 0, sets controlador.bazoca to 0 and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class fuego : MonoBehaviour {

	public GameObject explosion;
	private GameObject explota;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision collision)
	{
		if ((collision.gameObject).name == "run") {
			
			
			explota = Instantiate (explosion, new Vector3 (transform.position.x, transform.position.y, 0), transform.rotation);
			
			controlador.bazoca=0;
			Destroy (gameObject);
		}
		
	}
}

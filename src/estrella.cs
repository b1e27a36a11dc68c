/*
 * A pickup: when the object named "run" touches it, it spawns an explosion at its x and y on z =
 * 0, sets controlador.bazoca to 4 and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class estrella : MonoBehaviour {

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
			
			controlador.bazoca=4;
			Destroy (gameObject);
		}
		
	}
}

/*
 * Moves a platform up and down without end. Each time more than 0.05 seconds build up, it steps
 * 0.1 units; after 80 steps, which is 8 units, it reverses. direccion 1 is up and 2 is down. Each
 * leg lasts over 4 seconds.
 */
using UnityEngine;

public class viga : MonoBehaviour {
	private float x;
	private float y;
	private bool subiendo;
	private float tiempoviga;
	private float tiempoi;
	private int distancia;
	private int direccion= 1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		x = transform.position.x;
		y = transform.position.y;
		if (direccion == 1) {
			if (distancia < 80) {
				tiempoi = tiempoi + 1 * Time.deltaTime;
				if (tiempoi > 0.05f) {
					transform.position = new Vector3 (transform.position.x, transform.position.y + 0.1f, transform.position.z);
					tiempoi = 0;
					distancia = distancia + 1;
				}
			} else {
				direccion=2;
				distancia=0;
			}
		}
		// This is not an else, so on the frame the direction flips to 2, this block also runs and
		// the downward leg starts at once.
		if (direccion == 2) {
			if (distancia < 80) {
				tiempoi = tiempoi + 1 * Time.deltaTime;
				if (tiempoi > 0.05f) {
					transform.position = new Vector3 (transform.position.x, transform.position.y - 0.1f, transform.position.z);
					tiempoi = 0;
					distancia = distancia + 1;
				}
			} else {
				direccion=1;
				distancia=0;
			}
		}

	}
}

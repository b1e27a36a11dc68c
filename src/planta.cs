/*
 * Runs a stationary plant that cycles three bite clips on independent timers. It is destroyed,
 * leaving an explosion, when hit by an object named tag_rweapon or by one of four named projectile
 * clones.
 */
using UnityEngine;

public class planta : MonoBehaviour {

	public GameObject explosion;
	private GameObject explota;
	public Animation anim;
	private float tiempo1;
	private float tiempo2;
	private float tiempo3;
	/// <summary>
	/// Set in the Inspector; at 0 or below, the matching CrossFade fires on every frame.
	/// </summary>
	public float valor1;
	public float valor2;
	public float valor3;

	void Start () {

	}

	void Update () {
		// Three separate timers drive three bite animations. valor1, valor2 and valor3 are their
		// periods in seconds.
		tiempo1 = tiempo1 + 1 * Time.deltaTime;
		// Resetting to 0 drops the overshoot, so the real interval is valor1 plus up to one frame.
		// With valor1 = 2 and 0.03-second frames, 67 frames pass, about 2.01 seconds.
		if (tiempo1 > valor1) {
			anim.CrossFade ("BiteUp");
			tiempo1 = 0;
		}
		tiempo2 = tiempo2 + 1 * Time.deltaTime;
		if (tiempo2 > valor2) {
			anim.CrossFade ("BiteLeft");
			tiempo2 = 0;
		}
		tiempo3 = tiempo3 + 1 * Time.deltaTime;
		if (tiempo3 > valor3) {
			anim.CrossFade ("BiteRight");
			tiempo3 = 0;
		}
	}
	void OnCollisionEnter(Collision collision)
	{
		if ((collision.gameObject).name == "tag_rweapon") {
			explota = Instantiate (explosion, new Vector3 (transform.position.x, transform.position.y, 0), transform.rotation);
			Destroy (gameObject);

		}
		// The projectile branches call Destroy before Instantiate. Destroy is deferred to the end
		// of the frame, so transform.position is still valid for placing the explosion.
		if ((collision.gameObject).name == "bala(Clone)")
		{
			Destroy(gameObject);
			explota = Instantiate (explosion, new Vector3 (transform.position.x, transform.position.y, 0), transform.rotation);


		}
		if ((collision.gameObject).name == "extrella(Clone)")
		{
			Destroy(gameObject);
			explota = Instantiate (explosion, new Vector3 (transform.position.x, transform.position.y, 0), transform.rotation);


		}
		if ((collision.gameObject).name == "FireBeamMobile(Clone)")
		{
			Destroy(gameObject);
			explota = Instantiate (explosion, new Vector3 (transform.position.x, transform.position.y, 0), transform.rotation);


		}
		if ((collision.gameObject).name == "PhotonShotMobile(Clone)")
		{
			Destroy(gameObject);
			explota = Instantiate (explosion, new Vector3 (transform.position.x, transform.position.y, 0), transform.rotation);


		}

	}
}

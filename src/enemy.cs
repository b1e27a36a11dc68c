/*
 * Drives one melee enemy each frame as a small state machine built on timers. While alive it walks
 * toward the player and idles inside a short distance window. Otherwise it rolls a random number
 * that picks a pause, a thrown projectile or a close attack. The flags ataque, parado, caido and
 * golpeado each last a fixed time counted with Time.deltaTime, and while set they block movement
 * or new rolls. Named collisions lower vida and add the same amount to barravida.vida2. At zero or
 * below, the enemy plays its death clip and removes itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class enemy : MonoBehaviour {
	public Animation anim;
	/// <summary>
	/// Static, so every enemy instance writes it and the last one to run Update holds the value
	/// that game.Update copies into game.xe.
	/// </summary>
	public static float x = 0;
	public GameObject sespada;
	public GameObject spuño;
	public GameObject spatada;
	public GameObject spoder;
	public GameObject spoder2;
	public GameObject ecubriendo;

	private GameObject psespada;
	private GameObject pspuño;
	private GameObject pspatada;
	private GameObject pspoder;
	private GameObject pspoder2;
	private GameObject pcubriendo;

	public GameObject Sangrepokita;
	public GameObject Sangremucha;
	public GameObject Sangremaso;
	private GameObject pSangrepokita;
	private GameObject pSangreMucha;
	private GameObject psangremaso;


	private bool golpeado;
	private float tiempogolpeado;
	private float tiempocaido;
	private bool caido;

	public static float y;
	public static float z;
	private bool ataque;
	private float accion;
	private bool accionactivada;
	private float tiempoaccion;
	private bool corriendo;
	private float tiemposonidos;
	private bool bsespada;
	private bool bspuño;
	private bool bpspatada;
	private float escudo;
	private bool parado;
	private float tiempoparado;
	private float tiempoperder;
	public static bool perdio;
	/// <summary>
	/// Reset to 500 in Start. For scale, nine "bala(Clone)" hits at 60 each take it from 500 to
	/// -40, past the death check.
	/// </summary>
	private float vida = 500f;

	void Start () {
		
		transform.rotation = Quaternion.Euler (0, 270, 0);
		// Zeroes the shared bar counters so the damage tally in vida2 starts fresh for this enemy;
		// OnCollisionEnter adds each hit's damage to vida2.
		barravida.vida2 = 0;
		barravida.vidadec = 0;

		corriendo = false;
		caido = false;
		golpeado = false;
		ataque = false;
		vida = 500;
		tiempoparado = 0;
		tiemposonidos = 0;
		tiempoaccion = 0;
		tiempocaido = 0;
		tiempogolpeado = 0;
		tiempoperder = 0;
		perdio = false;

	}


	void Update () {

		if (vida > 0) {
			// While the player has lost, only the victory clip plays; movement, attacks and every
			// timer below stay frozen.
			if (controlador.perdio) {
				anim.CrossFade ("Victory");
			} else {
				x = transform.position.x;
				// Writes game.xe directly rather than waiting for game.Update to copy enemy.x.
				game.xe = transform.position.x;

				// Each flag marks a spawned effect object that is destroyed after just over one
				// second; all three branches share the one tiemposonidos counter and reset it to
				// zero.
				if (bspuño) {
					tiemposonidos = tiemposonidos + 1 * Time.deltaTime;
					if (tiemposonidos > 1) {
						Destroy (pspuño);
						bspuño = false;
						tiemposonidos = 0;
					}

				}
				if (bsespada) {
					tiemposonidos = tiemposonidos + 1 * Time.deltaTime;
					if (tiemposonidos > 1) {
						Destroy (psespada);
						bsespada = false;
						tiemposonidos = 0;
					}

				}
				if (bpspatada) {
					tiemposonidos = tiemposonidos + 1 * Time.deltaTime;
					if (tiemposonidos > 1) {
						Destroy (pspatada);
						bpspatada = false;
						tiemposonidos = 0;
					}

				}


				//esta moviendose si no hay interacciones (corriendo o caminando)
				if (!ataque && !golpeado && !caido) {
					// Worked case with game.xw = 10: at x = 12.5 the enemy idles. At x = 11 it is
					// pushed to 13, and since 13 is not below 13 it runs left to 12.9 on the next
					// frame and then idles.
					if (x < game.xw + 3 && x > game.xw + 2) {
						anim.CrossFade ("Standby");
						corriendo = false;


					} else if (x < game.xw + 2) {
						// Y is locked to controlador.PositionY, so the enemy follows the player's
						// height rather than its own physics.
						transform.position = new Vector3 (transform.position.x + 2, controlador.PositionY, transform.position.z);


					} else {
						anim.CrossFade ("run");

						// The step is 0.1 units per frame, not scaled by Time.deltaTime, so
						// running speed follows the frame rate.
						transform.position = new Vector3 (transform.position.x - 0.1f, controlador.PositionY, transform.position.z);

						// corriendo stays set after a run frame and blocks the attack roll below;
						// only the idle branch clears it, so the push-back branch leaves it
						// unchanged.
						corriendo = true;

					}

				}
				//Ataques
				if (!ataque && !corriendo && !caido && !golpeado && !parado) {
					// One roll per eligible frame. Above 0.6 the enemy pauses; between 0.1 and 0.2
					// it roars and fires spoder; 0.2 to 0.4 and 0.4 to 0.6 play Attack1 or
					// Attack2. Values up to 0.1, or exactly on a boundary, pick nothing and the
					// roll repeats next frame. Example: 0.35 plays Attack1.
					accion = Random.value;
					if (accion > 0.6f) {
						anim.CrossFade ("Standby");
						parado = true;
					}
					if (accion > 0.1f && accion < 0.2f) {
						anim.CrossFade ("Roar");
						ataque = true;

						pspoder = Instantiate (spoder, new Vector3 (transform.position.x - 1, transform.position.y + 2, -9.14f), spoder.transform.rotation);
						// One AddForce of 500 toward negative x launches the projectile, so the
						// spoder prefab must carry a Rigidbody.
						pspoder.GetComponent<Rigidbody> ().AddForce (new Vector3 (-500, 0, 0));
					}
					if (accion > 0.2f && accion < 0.4f) {
						anim.CrossFade ("Attack1");
						// The hit object appears 2 units along +x at z = 0, and bpspatada starts
						// the timer that destroys it.
						pspatada = Instantiate (spatada, new Vector3 (transform.position.x + 2, transform.position.y, 0), sespada.transform.rotation);
						ataque = true;
						bpspatada = true;
					}
					if (accion > 0.4f && accion < 0.6f) {
						anim.CrossFade ("Attack2");

						pspatada = Instantiate (spatada, new Vector3 (transform.position.x + 2, transform.position.y, 0), sespada.transform.rotation);
						ataque = true;
						bpspatada = true;
					}

				}
				// An attack lasts just over one second of accumulated deltaTime; until it clears,
				// neither movement nor a new roll happens.
				if (ataque) {
					tiempoaccion = tiempoaccion + 1 * Time.deltaTime;
					if (tiempoaccion > 1) {
						ataque = false;
						tiempoaccion = 0;
					}
				}

				// Read again after movement so x, y and z hold this frame's final position.
				x = transform.position.x;
				y = transform.position.y;
				z = transform.position.z;

				// A pause lasts 0.7 seconds; caido and golpeado below each last one second.
				if (parado) {
					tiempoparado = tiempoparado + 1 * Time.deltaTime;
					if (tiempoparado > 0.7f) {
						parado = false;
						tiempoparado = 0;
					}
				}
				if (caido) {

					tiempocaido = tiempocaido + 1 * Time.deltaTime;
					if (tiempocaido > 1) {
						caido = false;
						tiempocaido = 0;
					}
				}
				if (golpeado) {

					tiempogolpeado = tiempogolpeado + 1 * Time.deltaTime;
					if (tiempogolpeado > 1) {
						golpeado = false;
						tiempogolpeado = 0;
					}
				}

			}

		} else {
			// Nothing in this class raises vida again, so this branch runs on every frame until
			// Destroy.
			anim.CrossFade ("Death");
			// The body stays one second so that the death animation plays. The bar is hidden on
			// the first frame only, so that it stays for an enemy spawned in that second.
			if (tiempoperder == 0) {
				barravida.enemigo = false;
			}
			tiempoperder = tiempoperder + 1 * Time.deltaTime;
			if (tiempoperder > 1) {
				Destroy (gameObject);
			}

		}
	}


	void OnCollisionEnter(Collision collision)
	{
		// Each projectile branch requires caido to be false and then sets it, so a second
		// projectile within the next second deals no damage. Damage is 60 for bala, 70 for
		// extrella, 90 for FireBeamMobile and 100 for PhotonShotMobile.
		if ((collision.gameObject).name == "bala(Clone)" && caido == false)
		{
			anim.CrossFade ("recover");
			caido = true;
			vida = vida - 60;
			barravida.vida2 = barravida.vida2 + 60;


		}
		if ((collision.gameObject).name == "extrella(Clone)" && caido == false)
		{
			anim.CrossFade ("recover");
			caido = true;
			vida = vida - 70;
			barravida.vida2 = barravida.vida2 + 70;


		}
		if ((collision.gameObject).name == "FireBeamMobile(Clone)" && caido == false)
		{
			anim.CrossFade ("recover");
			caido = true;
			vida = vida - 90;
			barravida.vida2 = barravida.vida2 + 90;


		}
		if ((collision.gameObject).name == "PhotonShotMobile(Clone)" && caido == false)
		{
			anim.CrossFade ("recover");
			caido = true;
			vida = vida - 100;
			barravida.vida2 = barravida.vida2 + 100;


		}
		// The melee hit checks only caido, not golpeado, so every contact with tag_rweapon takes
		// 40 and spawns blood even while Beaten is running.
		if ((collision.gameObject).name == "tag_rweapon" && caido == false)
		{
			anim.CrossFade ("Beaten");
			golpeado = true;
			vida = vida - 40;
			barravida.vida2 = barravida.vida2 + 40;
			pSangreMucha = Instantiate (Sangrepokita, new Vector3(transform.position.x, transform.position.y+2, -9.14f),Sangrepokita.transform.rotation);

		}



	}
}

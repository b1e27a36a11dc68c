/*
 * Drives the touch-controlled player character. Start resets both instance and static state, which
 * persists across scene loads, and places the character at its spawn point. Each Update publishes
 * the position to statics, moves the character by `dir`, counts down the timers that clear
 * animator flags, regenerates power, and turns a finished touch into a jump, shot, walk or sword
 * combo. OnCollisionEnter lowers health by the name of the object hit, keeping `barravida.vida` in
 * step so the HUD bar shrinks one pixel per point. Falling into `vacio` or running out of health
 * loads scene 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class controlador : MonoBehaviour {
	private Animator animacion;
	/// <summary>
	/// Combo step for taps: 1, 2, 3, then back to 1.
	/// </summary>
	private int ataque = 1;
	/// <summary>
	/// Cleared by a jump and set again on landing on a Plane object; the run animation is only
	/// switched on while it is true.
	/// </summary>
	private bool correr = true;
    public static bool perdio;
    private GameObject pexplo;
    public GameObject explo;
    private GameObject Psangre;
    public GameObject Sangre;
    private GameObject Pespadazo;
    public GameObject espadazo;
    /// <summary>
    /// Player health. Game over triggers only below 0, so exactly 0 still counts as alive.
    /// </summary>
    public static float vida = 300;
    public GameObject bala;
    private GameObject pbala;
    public GameObject bzoca;
    private GameObject pbzoca;
    public GameObject bzocai;
    private GameObject pbzocai;
    public GameObject bzoca2;
    private GameObject pbzoca2;
    public GameObject bzocai2;
    private GameObject pbzocai2;
    public GameObject bzocai3;
    private GameObject pbzocai3;
    public GameObject bzoca3;
    private GameObject pbzoca3;
    private bool salto;
	private Vector2 PosicionInicial;
	/// <summary>
	/// Minimum swipe distances in screen pixels, because touch positions are in pixels.
	/// </summary>
	[SerializeField] private float SwipMinY;
	[SerializeField] private float SwipMinX;
	private float tiempojump,tiempodisparo;
	private bool disparo;
	/// <summary>
	/// Shot direction: 1 spawns to the right with +x force, 2 to the left with -x force.
	/// </summary>
	private float dirbala;
    /// <summary>
    /// Read by `barravida`, which shows the enemy bar once this passes 150.
    /// </summary>
    public static float PositionX;
    /// <summary>
    /// `dir` is 0 to stand, 1 to move right and 2 to move left. `bazoca` picks the projectile: 0
    /// `bala`, 1 `bzoca`, 2 `bzoca2`, 4 `bzoca3`. Any other value spawns nothing.
    /// </summary>
    public static int dir, bazoca;
    /// <summary>
    /// Timers for the 0.5 s delay before a fresh walk starts.
    /// </summary>
    private float activacamina, activacaminai;

    // ATAQUE1
    private float at1;
    private bool golpe1;
    private bool golpe2;
    private float tiempog2;

    private bool golpe3;
    private float at3;

 
    private bool golpe4;
    private float at4;

    private bool golpe5;
    private float at5;

 
    private bool golpe6;
    private float at6;

    /// <summary>
    /// Energy spent on shots, 50 each, mirrored in `barravida.vida3`.
    /// </summary>
    private int poder = 250;
    private bool kameja = false;
    /// <summary>
    /// Wind-up timer between the shot swipe and the projectile spawn.
    /// </summary>
    private float kamet = 0;
    private bool camina;
    private bool caminai;
    private bool sespadas;
    private float tiempoespadas;
    public static float PositionY;
    private float tiempogolpeado;
    private bool golpeado;
    private float tiempopoder;
    // Use this for initialization
    void Start () {
        // Static fields keep their values when a scene reloads, so every one shared with other
        // scripts is reset here.
        instanciador.instancia = 0;
        poder = 250;
        barravida.vida3 = 256;
        barravida.enemigo = false;
        tiempopoder = 0;
        golpeado = false;
        perdio = false;
        tiempoespadas = 0;
        sespadas = false;
        caminai = false;
        camina = false;
        activacaminai = 0;
        activacamina = 0;
        kameja = false;
        golpe3 = false;
        golpe4 = false;
        golpe5 = false;
        golpe6 = false;
        kamet = 0;
        at1 = 0;
        at3 = 0;
        at4 = 0;
        at5 = 0;
        at6 = 0;
        golpe1 = false;
        golpe2 = false;
		ataque = 1;
		animacion  = GetComponent<Animator> ();
        bazoca = 0;
        vida = 300;
        dir = 0;
		dirbala = 1;
        barravida.vida = 300;
		salto = false;
		disparo = false;
		tiempojump = 0;
		tiempodisparo = 0;
        transform.position = new Vector3(5, 7.9f, -9.14f);

    }
	
	// Update is called once per frame
	void Update () {
        // Published every frame before anything else, so other scripts read this frame's position.
        PositionY = transform.position.y;
        PositionX = transform.position.x;
        game.xw = PositionX;
        // GAMEEOVER
        if (vida < 0) {
            Destroy(gameObject);

            SceneManager.LoadScene(2);

        }

		// Movement is a fixed 0.12 units per frame, not scaled by deltaTime.
		if (dir == 1) {
            transform.position = new Vector3(transform.position.x + 0.12f,transform.position.y,transform.position.z);
        }
		if (dir == 2) {
			transform.position = new Vector3 (transform.position.x - 0.12f, transform.position.y, transform.position.z);
		}
		if (dir == 0) {
			transform.position = new Vector3 (transform.position.x , transform.position.y , transform.position.z);
		}
	    // DISPARO
		if (disparo) {
            kamet = kamet + 1 * Time.deltaTime;
            if (kamet>1.1f)
            {
                if (dirbala == 1)
                {
                    if (bazoca == 2)
                        pbzoca2 = Instantiate(bzoca2, new Vector3(transform.position.x + 3, transform.position.y + 2, -9.14f), transform.rotation);
                    if (bazoca == 1)
                        pbzoca = Instantiate(bzoca, new Vector3(transform.position.x + 3, transform.position.y + 2, -9.14f), transform.rotation);


                    if (bazoca == 0)
                    {
                        pbala = Instantiate(bala, new Vector3(transform.position.x + 3, transform.position.y + 2, -9.14f), transform.rotation);
                        pbala.GetComponent<Rigidbody>().AddForce(new Vector3(500, 0, 0));
                    }
                    if (bazoca == 4)
                    {
                        pbzoca3 = Instantiate(bzoca3, new Vector3(transform.position.x + 3, transform.position.y + 2, -9.14f), transform.rotation);
                        pbzoca3.GetComponent<Rigidbody>().AddForce(new Vector3(500, 0, 0));
                    }
                }
                if (dirbala == 2)
                {
                    if (bazoca == 2)
                        pbzocai2 = Instantiate(bzocai2, new Vector3(transform.position.x - 3, transform.position.y + 2, -9.14f), transform.rotation);
                    if (bazoca == 1)
                        pbzocai = Instantiate(bzocai, new Vector3(transform.position.x - 3, transform.position.y + 2, -9.14f), transform.rotation);

                    if (bazoca == 4)
                    {
                        pbzocai3 = Instantiate(bzocai3, new Vector3(transform.position.x - 3, transform.position.y + 2, -9.14f), transform.rotation);
                        pbzocai3.GetComponent<Rigidbody>().AddForce(new Vector3(-500, 0, 0));
                    }
                    if (bazoca == 0)
                    {
                        pbala = Instantiate(bala, new Vector3(transform.position.x - 3, transform.position.y + 2, -9.14f), transform.rotation);
                        pbala.GetComponent<Rigidbody>().AddForce(new Vector3(-500, 0, 0));
                    }
                }
                // Resetting `disparo` lets the next down swipe fire again.
                kamet = 0;
                disparo = false;
                animacion.SetBool("kameja", false);
            }
		}

        // Every 5 s, while `poder` is under 256, 50 power is added. For example, 150 becomes 200.
        tiempopoder = tiempopoder + 1 * Time.deltaTime;
        if(tiempopoder>5 && poder < 256)
        {
            poder = poder + 50;
            barravida.vida3 += 50;

            tiempopoder = 0;
        }
        // Each attack flag stays set for a fixed time (1.1 s here, 1.3 s for the others). While
        // any flag is set, the combo cannot advance.
        if (golpe1)
        {
            at1 = at1 + 1 * Time.deltaTime;
            if (at1 > 1.1f)
            {
                animacion.SetBool("ataque2", false);
                at1 = 0;
                golpe1 = false;
            }
        }
        // While hit, `dir` is forced to 0 every frame for 1.3 s, so swipes cannot move the
        // character.
        if (golpeado)
        {
            dir = 0;
            animacion.SetBool("run", false);
            tiempogolpeado = tiempogolpeado + 1 * Time.deltaTime;
            if(tiempogolpeado > 1.3f)
            {
                golpeado = false;
                tiempogolpeado = 0;
                animacion.SetBool("golpeado", false);
            }

        }
        if (golpe2)
        {
            tiempog2 = tiempog2 + 1 * Time.deltaTime;
            if (tiempog2 > 1.3f)
            {

                golpe2 = false;
                tiempog2 = 0;
                animacion.SetBool("ataque4", false);
            }
        }
        // A walk from standing starts only after 0.5 s; a reversal while moving switches at once
        // (see the swipe handling below).
        if (camina)
        {
            activacamina = activacamina + 1 * Time.deltaTime;
            if (activacamina > 0.5f)
            {
                dir = 1;
                activacamina = 0;
                camina = false;
            }
        }
        if (caminai)
        {
            activacaminai = activacaminai + 1 * Time.deltaTime;
            if (activacaminai > 0.5f)
            {

                activacaminai = 0;
                dir = 2;
                caminai = false;
            }
        }
        if (golpe3)
        {
            at3 = at3 + 1 * Time.deltaTime;
            if (at3 > 1.3f)
            {

                golpe3 = false;
                at3 = 0;
                animacion.SetBool("ataque5", false);
            }
        }
        // Removes the sword effect 1.3 s after a tap. A tap that spawns no new effect still sets
        // `sespadas`.
        if (sespadas)
        {
            tiempoespadas = tiempoespadas + 1 * Time.deltaTime;
            if (tiempoespadas > 1.3f)
            {
                sespadas = false;
                tiempoespadas = 0;
                Destroy(Pespadazo);
            }
        }
        // `salto` blocks another jump for 1.3 s, because the up swipe checks it.
        if(salto)
		{
			tiempojump = tiempojump + 1 * Time.deltaTime;
			if (tiempojump > 1.3f) {
                animacion.SetBool("golpeado", false);
                animacion.SetBool("brincar", false);
				tiempojump = 0;
				salto = false;
			}
		}
 
		// Two stationary touches are ignored; otherwise only the first touch is read.
		if(Input.touchCount == 2 && (Input.GetTouch(0).phase == TouchPhase.Stationary && Input.GetTouch(1).phase == TouchPhase.Stationary)){
			
		}else if(Input.touchCount > 0){
			Touch touch = Input.touches[0];
		if (touch.phase == TouchPhase.Began){
			PosicionInicial = touch.position;
		}else if (touch.phase == TouchPhase.Ended){
					float swipeDistanceVertical = (new Vector3(0 , touch.position.y , 0) - new Vector3(0 , PosicionInicial.y , 0)).magnitude;
					if(swipeDistanceVertical > SwipMinY){
						float swipeValue = Mathf.Sign(touch.position.y - PosicionInicial.y);
						// A jump pushes up with 600 force and clears `correr` until the character
						// lands on a Plane.
						if(swipeValue > 0 && salto == false){   // ARRIBA / SALTO
                                animacion.SetBool("golpeado", false);
                                animacion.SetBool("run", false);
                                animacion.SetBool("brincar", true);
                            correr = false;
                            GetComponent<Rigidbody>().AddForce(new Vector3(0,600 , 0));
						    salto = true;
						}
						if(swipeValue < 0){  // ABAJO /  DISPARO
                            // A shot needs at least 50 power. The character stops even if the shot
                            // is refused.
                            if (disparo == false && poder>=50)
                            {
                                animacion.SetBool("golpeado", false);
                                animacion.SetBool("run", false);
                                animacion.SetBool("kameja", true);
                                disparo = true;
                                poder = poder - 50;
                                barravida.vida3 -= 50;
                            }
						    dir = 0;
						}
					}
					// The horizontal test runs on its own, so a diagonal swipe can trigger both a
					// vertical and a horizontal action.
					float swipeDistanceHorizontal = (new Vector3(touch.position.x , 0, 0) - new Vector3(PosicionInicial.x , 0, 0)).magnitude;
					if(swipeDistanceHorizontal > SwipMinX){
						float swipeValue = Mathf.Sign(touch.position.x - PosicionInicial.x);
						if(swipeValue > 0){  // CAMINA A DER
                            // A Y rotation of 90 faces +x; 270 below faces -x.
                            transform.rotation =  Quaternion.Euler(0, 90, 0);
                        animacion.SetBool("golpeado", false);
                        if (correr == true)
                        {
                            animacion.SetBool("run", true);
                        }
                        dirbala = 1;

                            // Reversing from left to right switches at once; otherwise the delayed
                            // start is queued.
                            if (dir == 2) {
                                dir = 1;
                            } else {
                                camina = true;
                            }
                        }
					if(swipeValue < 0){ // CAMINA A IZQ
                            transform.rotation = Quaternion.Euler(0, 270, 0);
                            animacion.SetBool("golpeado", false);
                            if (correr==true)
                            {
                                animacion.SetBool("run", true);
                            }
                            dirbala = 2;

                            if (dir == 1) {
                                dir = 2;
                            } else {
                                caminai = true;
                            }
                        }
				}
				// A tap, with both distances under their minimums, stops the character and
				// advances the sword combo.
				if(swipeDistanceHorizontal < SwipMinX && swipeDistanceVertical < SwipMinY )
				{
					dir = 0;
                    sespadas = true;
                    // The three checks run in order, but each step sets its own flag, so the
                    // following check fails and one tap advances just one step.
                    if (ataque == 1 && !golpe1 && !golpe2 && !golpe3 && !golpe4 && !golpe5)
                    {
                        animacion.SetBool("golpeado", false);
                        animacion.SetBool("run", false);
                        animacion.SetBool("ataque2", true);
                        Pespadazo = Instantiate(espadazo, new Vector3(transform.position.x - 3, transform.position.y + 2, -10), transform.rotation);
                        golpe1 = true;
						ataque	= 2;
					}
			
					if(ataque == 2 && !golpe2 && !golpe1 && !golpe3 && !golpe4 && !golpe5 ){
                        animacion.SetBool("golpeado", false);
                        animacion.SetBool("run", false);
                        animacion.SetBool("ataque4", true);
						golpe2 = true;
						ataque = 3;
					}
                    if (ataque == 3 && !golpe2 && !golpe1 && !golpe3 && !golpe4 && !golpe5)
                    {
                        animacion.SetBool("golpeado", false);
                        animacion.SetBool("run", false);
                        animacion.SetBool("ataque5", true);
                        Pespadazo = Instantiate(espadazo, new Vector3(transform.position.x - 3, transform.position.y + 2, -10), transform.rotation);
                        golpe3 = true;
                        ataque = 1;
                    }
				}
			}
		}
	}
    /// <summary>
    /// Damage is chosen by the name of the object hit: 40 for the first three, 20 for the rest. The
    /// blood effect spawns for all of them except `podereskeleto(Clone)`. `golpeado` starts the 1.3
    /// s hit lock in Update.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
    
        if (collision.gameObject.name == "podereskeleto(Clone)")
        {
            vida = vida - 40;
            barravida.vida -= 40;
            animacion.SetBool("golpeado", true);
            golpeado = true;
        }
        if (collision.gameObject.name == "DARKNESS_WARLORD_SHIELD")
        {
            vida = vida - 40;
            barravida.vida -= 40;
            animacion.SetBool("golpeado", true);
            Psangre = Instantiate(Sangre, new Vector3(transform.position.x , transform.position.y+2, -9.14f), transform.rotation);
            golpeado = true;
        }
        if (collision.gameObject.name == "SPKIKES_BOWL")
        {
            vida = vida - 40;
            barravida.vida -= 40;
            animacion.SetBool("golpeado", true);
            Psangre = Instantiate(Sangre, new Vector3(transform.position.x, transform.position.y + 2, -9.14f), transform.rotation);
            golpeado = true;
        }
        if (collision.gameObject.name == "Bip01_R_Finger4")
        {
            vida = vida - 20;
            barravida.vida -= 20;
            animacion.SetBool("golpeado", true);
            Psangre = Instantiate(Sangre, new Vector3(transform.position.x, transform.position.y + 2, -9.14f), transform.rotation);
            golpeado = true;
        }
        if (collision.gameObject.name == "Bip01_L_Finger4")
        {
            vida = vida - 20;
            barravida.vida -= 20;
            animacion.SetBool("golpeado", true);
            Psangre = Instantiate(Sangre, new Vector3(transform.position.x, transform.position.y + 2, -9.14f), transform.rotation);
            golpeado = true;
        }
        if (collision.gameObject.name == "Box04")
        {
            vida = vida - 20;
            barravida.vida -= 20;
            animacion.SetBool("golpeado", true);
            Psangre = Instantiate(Sangre, new Vector3(transform.position.x, transform.position.y + 2, -9.14f), transform.rotation);
            golpeado = true;
        }
        if (collision.gameObject.name == "Box03")
        {
            vida = vida - 20;
            barravida.vida -= 20;
            animacion.SetBool("golpeado", true);
            Psangre = Instantiate(Sangre, new Vector3(transform.position.x, transform.position.y + 2, -9.14f), transform.rotation);
            golpeado = true;
        }
        if (collision.gameObject.name == "planta1")
        {
            vida = vida - 20;
            barravida.vida -= 20;
            animacion.SetBool("golpeado", true);
            Psangre = Instantiate(Sangre, new Vector3(transform.position.x, transform.position.y + 2, -9.14f), transform.rotation);
            golpeado = true;
        }
        if (collision.gameObject.name == "planta2")
        {
            vida = vida - 20;
            barravida.vida -= 20;
            animacion.SetBool("golpeado", true);
            Psangre = Instantiate(Sangre, new Vector3(transform.position.x, transform.position.y + 2, -9.14f), transform.rotation);
            golpeado = true;
        }
        if (collision.gameObject.name == "planta3")
        {
            vida = vida - 20;
            barravida.vida -= 20;
            animacion.SetBool("golpeado", true);
            Psangre = Instantiate(Sangre, new Vector3(transform.position.x, transform.position.y + 2, -9.14f), transform.rotation);
            golpeado = true;
        }
        // Falling into `vacio` ends the game at once, whatever the health.
        if (collision.gameObject.name == "vacio")
        {
            Destroy(this.gameObject);
            SceneManager.LoadScene(2);
        }
        // Touching any Plane counts as landing: running is allowed again, and the run animation
        // resumes only if the character is moving.
        if (collision.gameObject.name == "Plane")
        {
            correr = true;
            if (dir > 0)
            {
                animacion.SetBool("run", true);
            }
        }
            if (collision.gameObject.name == "Plane2")
        {
            correr = true;
            if (dir > 0)
            {
                animacion.SetBool("run", true);
            }
        } if (collision.gameObject.name == "Plane3")
        {
            correr = true;
            if (dir > 0)
            {
                animacion.SetBool("run", true);
            }
        } if (collision.gameObject.name == "Plane4")
        {
            correr = true;
            if (dir > 0)
            {
                animacion.SetBool("run", true);
            }
        } if (collision.gameObject.name == "Plane5")
        {
            correr = true;
            if (dir > 0)
            {
                animacion.SetBool("run", true);
            }
        } if (collision.gameObject.name == "Plane6")
        {
            correr = true;
            if (dir > 0)
            {
                animacion.SetBool("run", true);
            }
        }
        if (collision.gameObject.name == "Plane7")
        {
            correr = true;
            if (dir > 0)
            {
                animacion.SetBool("run", true);
            }
        } if (collision.gameObject.name == "Plane8")
        {
            correr = true;
            if (dir > 0)
            {
                animacion.SetBool("run", true);
            }
        } if (collision.gameObject.name == "Plane9")
        {
            correr = true;
            if (dir > 0)
            {
                animacion.SetBool("run", true);
            }
        }
        // This collision removes the player without loading another scene.
        if (collision.gameObject.name == "FrenchClassicCar")
        {
            Destroy(this.gameObject);
        }

    }
}

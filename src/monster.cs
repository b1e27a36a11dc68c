/*
 * Drives a boss enemy that stays inactive until controlador.PositionX passes 160. It then runs the
 * same per-frame state machine as the enemy class: approach, idle in a distance window, then a
 * random roll for a pause, a thrown projectile or a close attack. Collisions set stun timers that
 * last one second. Damage per hit is far lower than for the regular enemy. When vida reaches zero,
 * the object is destroyed and scene 3 loads in that same frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class monster : MonoBehaviour {
    public Animation anim;
    /// <summary>
    /// Static and shared by every monster instance, separate from enemy.x; Update also writes the
    /// position straight into game.xe.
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
    /// Guards the one-time reset of the bar counters on the first active frame.
    /// </summary>
    private bool activavida;

    private float vida = 500f;
    void Start() {
        
        
        transform.rotation = Quaternion.Euler(0, 270, 0);
        // The same counters are zeroed again in Update on the first frame past PositionX 160,
        // clearing any damage tallied for other enemies before then.
        activavida = false;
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


    void Update() {
        
        // Below 160 nothing here runs, timers and victory clip included. OnCollisionEnter has no
        // such check, so hits taken before activation still lower vida.
        if (controlador.PositionX > 160)
        {
            if (!activavida)
            {
                barravida.vida2 = 0;
                barravida.vidadec = 0;

                activavida = true;
            }
            if (vida > 0)
            {
                if (controlador.perdio)
                {
                    anim.CrossFade("Victory");
                }
                else
                {
                    x = transform.position.x;
                    // Written directly instead of through game.Update copying enemy.x, which this
                    // class does not set.
                    game.xe = transform.position.x;

                    // Each flag marks a spawned effect destroyed after just over one second; the
                    // three branches share tiemposonidos and reset it to zero.
                    if (bspuño)
                    {
                        tiemposonidos = tiemposonidos + 1 * Time.deltaTime;
                        if (tiemposonidos > 1)
                        {
                            Destroy(pspuño);
                            bspuño = false;
                            tiemposonidos = 0;
                        }

                    }
                    if (bsespada)
                    {
                        tiemposonidos = tiemposonidos + 1 * Time.deltaTime;
                        if (tiemposonidos > 1)
                        {
                            Destroy(psespada);
                            bsespada = false;
                            tiemposonidos = 0;
                        }

                    }
                    if (bpspatada)
                    {
                        tiemposonidos = tiemposonidos + 1 * Time.deltaTime;
                        if (tiemposonidos > 1)
                        {
                            Destroy(pspatada);
                            bpspatada = false;
                            tiemposonidos = 0;
                        }

                    }
                    
                   
                    //esta moviendose si no hay interacciones (corriendo o caminando)
                    if (!ataque && !golpeado && !caido)
                    {
                        // Worked case with game.xw = 10: at x = 15 the monster idles, and at x =
                        // 13 it is pushed to 15. From 16.05 it walks left to 15.95 and then stops
                        // in the window.
                        if (x < game.xw + 6 && x > game.xw + 4)
                        {
                            anim.CrossFade("idleAgressive");
                            corriendo = false;


                        }
                        else if (x < game.xw + 4)
                        {
                            // Unlike the regular enemy, y keeps the monster's own height instead
                            // of following controlador.PositionY.
                            transform.position = new Vector3(transform.position.x + 2, transform.position.y, transform.position.z);


                        }
                        else
                        {
                            anim.CrossFade("walk");

                            // The 0.1 step is per frame, not scaled by Time.deltaTime, so walking
                            // speed follows the frame rate.
                            transform.position = new Vector3(transform.position.x - 0.1f, transform.position.y, transform.position.z);

                            // corriendo is cleared only in the idle branch; while set, it blocks
                            // the attack roll below.
                            corriendo = true;

                        }

                    }
                    //Ataques
                    if (!ataque && !corriendo && !caido && !golpeado && !parado)
                    {
                        // Above 0.6 the monster pauses; between 0.1 and 0.2 it roars and fires
                        // spoder; 0.2 to 0.4 and 0.4 to 0.6 play the two combo clips. Values up to
                        // 0.1, or exactly on a boundary, pick nothing and the roll repeats next
                        // frame. Example: 0.5 plays 2HitCombo3.
                        accion = Random.value;
                        if (accion > 0.6f)
                        {
                            anim.CrossFade("idleAgressive");
                            parado = true;
                        }
                        if (accion > 0.1f && accion < 0.2f)
                        {
                            anim.CrossFade("roar");
                            ataque = true;

                            pspoder = Instantiate(spoder, new Vector3(transform.position.x - 1, transform.position.y + 2, -9.14f), spoder.transform.rotation);
                            // The spoder prefab must carry a Rigidbody for this single push of 500
                            // toward negative x.
                            pspoder.GetComponent<Rigidbody>().AddForce(new Vector3(-500, 0, 0));
                        }
                        if (accion > 0.2f && accion < 0.4f)
                        {
                            anim.CrossFade("2HitCombo2");
                            // The hit object appears 2 units along +x at z = 0, and bpspatada
                            // starts the timer that destroys it.
                            pspatada = Instantiate(spatada, new Vector3(transform.position.x + 2, transform.position.y, 0), sespada.transform.rotation);
                            ataque = true;
                            bpspatada = true;
                        }
                        if (accion > 0.4f && accion < 0.6f)
                        {
                            anim.CrossFade("2HitCombo3");

                            pspatada = Instantiate(spatada, new Vector3(transform.position.x + 2, transform.position.y, 0), sespada.transform.rotation);
                            ataque = true;
                            bpspatada = true;
                        }

                    }
                    // An attack holds for just over one second, and during that time neither
                    // movement nor a new roll happens.
                    if (ataque)
                    {
                        tiempoaccion = tiempoaccion + 1 * Time.deltaTime;
                        if (tiempoaccion > 1)
                        {
                            ataque = false;
                            tiempoaccion = 0;
                        }
                    }

                    // Read again after movement so the statics hold this frame's final position.
                    x = transform.position.x;
                    y = transform.position.y;
                    z = transform.position.z;

                    // A pause lasts 0.7 seconds; the caido and golpeado stuns below each last one
                    // second.
                    if (parado)
                    {
                        tiempoparado = tiempoparado + 1 * Time.deltaTime;
                        if (tiempoparado > 0.7f)
                        {
                            parado = false;
                            tiempoparado = 0;
                        }
                    }
                    if (caido)
                    {

                        tiempocaido = tiempocaido + 1 * Time.deltaTime;
                        if (tiempocaido > 1)
                        {
                            caido = false;
                            tiempocaido = 0;
                        }
                    }
                    if (golpeado)
                    {

                        tiempogolpeado = tiempogolpeado + 1 * Time.deltaTime;
                        if (tiempogolpeado > 1)
                        {
                            golpeado = false;
                            tiempogolpeado = 0;
                        }
 
                    }
                }
                
            }
            else
            {
                // Destroy takes effect at the end of the frame, so the lines after it still run
                // and the bar flag is cleared. The death clip is cut off along with the object.
                anim.CrossFade("death");
                Destroy(gameObject);
                // LoadScene switches scenes on a later frame rather than at once, so the statement
                // below still executes.
                SceneManager.LoadScene(3);
                barravida.enemigo = false;
            }
        }
    }


    void OnCollisionEnter(Collision collision)
    {
        // Every hit needs caido to be false, and projectile hits then set it for one second. At 10
        // per bala hit, 500 vida takes 50 such spaced hits. FireBeamMobile deals 15, and extrella
        // and PhotonShotMobile deal 10 each.
        if ((collision.gameObject).name == "bala(Clone)" && caido == false)
        {
            anim.CrossFade("getHit");
            caido = true;
            vida = vida - 10;
            barravida.vida2 = barravida.vida2 + 10;

        }
        if ((collision.gameObject).name == "extrella(Clone)" && caido == false)
        {
            anim.CrossFade("getHit");
            caido = true;
            vida = vida - 10;
            barravida.vida2 = barravida.vida2 + 10;

        }
        if ((collision.gameObject).name == "FireBeamMobile(Clone)" && caido == false)
        {
            anim.CrossFade("getHit");
            caido = true;
            vida = vida - 15;
            barravida.vida2 = barravida.vida2 + 15;

        }
        if ((collision.gameObject).name == "PhotonShotMobile(Clone)" && caido == false)
        {
            anim.CrossFade("getHit");
            caido = true;
            vida = vida - 10;
            barravida.vida2 = barravida.vida2 + 10;

        }
        // The melee hit checks only caido, not golpeado, so every contact with tag_rweapon takes 5
        // and spawns blood even while getHit is playing.
        if ((collision.gameObject).name == "tag_rweapon" && caido == false)
        {
            anim.CrossFade("getHit");
            golpeado = true;
            vida = vida - 5;
            barravida.vida2 = barravida.vida2 + 5;
            pSangreMucha = Instantiate(Sangrepokita, new Vector3(transform.position.x, transform.position.y + 2, -9.14f), Sangrepokita.transform.rotation);

        }



    }
}

/*
 * Spawns nine enemies in a fixed order as controlador.PositionX passes set thresholds. The static
 * counter instancia records how many have spawned. Each check needs both its threshold and the
 * previous count, so every spawn happens once and in sequence. Each one is placed 10 units ahead
 * of PositionX, at PositionY and z = -9.14, and turns the barravida display on with a model
 * number.
 */
using UnityEngine;

public class instanciador : MonoBehaviour {
	
	public static int instancia = 0;
	public GameObject enemigo1;
	private GameObject penemigo1;
	public GameObject enemigo2;
	private GameObject penemigo2;
	// Use this for initialization
	void Start () {
		// Resets the shared counter and sets controlador.PositionX to 5, below the first threshold
		// of 10, so a reloaded scene starts again from the first spawn.
		instancia=0;
		controlador.PositionX = 5;

	}
	
	// Update is called once per frame
	void Update () {

		// The blocks run one after another in a single frame, so a large jump can trigger several.
		// With PositionX at 25 and instancia at 0, the first block sets instancia to 1 and the
		// second then fires too, spawning two enemies at once.
		if(controlador.PositionX > 10 && instancia == 0)
		{
			penemigo1 = Instantiate (enemigo1, new Vector3 (controlador.PositionX + 10, controlador.PositionY, -9.14f), transform.rotation);
			instancia = 1;
			barravida.enemigo = true;
			// modelo is 1 whenever enemigo1 is spawned and 2 whenever enemigo2 is.
			barravida.modelo = 1;
		}
		if(controlador.PositionX > 20 && instancia == 1)
		{
			penemigo2 = Instantiate (enemigo2, new Vector3 (controlador.PositionX + 10, controlador.PositionY, -9.14f), transform.rotation);
			instancia = 2;
			barravida.enemigo = true;
			barravida.modelo = 2;
		}
		if(controlador.PositionX > 30 && instancia == 2)
		{
			penemigo2 = Instantiate (enemigo1, new Vector3 (controlador.PositionX + 10, controlador.PositionY, -9.14f), transform.rotation);
			instancia = 3;
			barravida.enemigo = true;
			barravida.modelo = 1;
		}
		if(controlador.PositionX > 40 && instancia == 3)
		{
			penemigo2 = Instantiate (enemigo2, new Vector3 (controlador.PositionX + 10, controlador.PositionY, -9.14f), transform.rotation);
			instancia = 4;
			barravida.enemigo = true;
			barravida.modelo = 2;
		}
		if(controlador.PositionX > 50 && instancia == 4)
		{
			penemigo2 = Instantiate (enemigo2, new Vector3 (controlador.PositionX + 10, controlador.PositionY, -9.14f), transform.rotation);
			instancia = 5;
			barravida.enemigo = true;
			barravida.modelo = 2;
		}
		if(controlador.PositionX > 100 && instancia == 5)
		{
			penemigo2 = Instantiate (enemigo1, new Vector3 (controlador.PositionX + 10, controlador.PositionY, -9.14f), transform.rotation);
			instancia = 6;
			barravida.enemigo = true;
			barravida.modelo = 1;
		}
		if(controlador.PositionX > 130 && instancia == 6)
		{
			penemigo2 = Instantiate (enemigo1, new Vector3 (controlador.PositionX + 10, controlador.PositionY, -9.14f), transform.rotation);
			instancia = 7;
			barravida.enemigo = true;
			barravida.modelo = 1;

		}
		if(controlador.PositionX > 140 && instancia == 7)
		{
			penemigo2 = Instantiate (enemigo2, new Vector3 (controlador.PositionX + 10, controlador.PositionY, -9.14f), transform.rotation);
			instancia = 8;
			barravida.enemigo = true;
			barravida.modelo = 2;
		}
		if(controlador.PositionX > 150 && instancia == 8)
		{
			penemigo2 = Instantiate (enemigo2, new Vector3 (controlador.PositionX + 10, controlador.PositionY, -9.14f), transform.rotation);
			instancia = 9;
			barravida.enemigo = true;
			barravida.modelo = 2;
		}




	}
}

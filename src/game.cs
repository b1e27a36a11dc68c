using UnityEngine;

/// <summary>
/// Shared positions: xw is the player's x and xe is an enemy's x, read by the enemy movement code.
/// </summary>
public class game : MonoBehaviour {
	public static float xe;
	public static float xw;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		xw = controlador.PositionX;
		
		// Overwrites the xe value that monster.cs and enemy.cs also write. The last script to run
		// in the frame wins.
		xe = enemy.x;
	}
}

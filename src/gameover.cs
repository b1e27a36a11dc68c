using UnityEngine;
using UnityEngine.SceneManagement;

public class gameover : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI(){
		//Dibuja un boton



		GUI.contentColor = Color.yellow;

		GUI.contentColor = Color.cyan;
		// Buttons are placed relative to screen size but have a fixed 200 by 100 pixel size.
		// "Salir" sits 400 pixels below "Jugar".
		if (GUI.Button (new Rect (Screen.width/10, Screen.height/10, 200, 100), "Jugar")) {
			
			
			SceneManager.LoadScene (1);
			
			
		}
		if (GUI.Button (new Rect (Screen.width/10, Screen.height/10 + 400, 200, 100), "Salir")) {
			
			
			// Application.Quit has no effect in the editor.
			Application.Quit();
			
		}

	}
}

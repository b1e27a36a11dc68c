/*
 * Draws the immediate-mode HUD every GUI pass: the player's health bar and portrait, an enemy
 * health bar and portrait, and a power bar. Each bar is a background box with a foreground box
 * clipped by a nested group whose width comes from a static value. The player script writes
 * `vida`, `vida3` and `enemigo` here, so the bars follow its health and power. `vida2` and
 * `modelo` are only read in this file.
 */
using UnityEngine;

public class barravida : MonoBehaviour {
    public GUIStyle barravida2, barravida1;
    public Texture2D imagenfondo,imagenfrente;
    /// <summary>
    /// `vida` and `vida3` are pixel widths of the filled part of the player and power bars; `vida2`
    /// is the pixel offset where the enemy's filled part begins.
    /// </summary>
    public static int vida,vida2,vidadec,vida3=256,modelo;
    public GUIStyle PlayerPortraitStyle,EnemyModelOneStyle,EnemyPortraitStyle, EnemyModelTwoStyle;
    public Texture2D imagenvs, imagenvs2, imagenvs4, imagenvs3;
    public Texture2D imagenfondo2, imagenfrente2;
    public static bool enemigo;
    public GUIStyle barravida3;
    public Texture2D imagenfondo3, imagenfrente3;
    void OnGUI() {
        // HEROE BARRAS
        GUI.BeginGroup(new Rect(100, Screen.height/5,300 ,40));
        GUI.Box(new Rect(0, 0, 300, 40),imagenfondo,barravida1);
        // The inner group is `vida` pixels wide and clips the 300-wide foreground, so after one
        // 40-point hit (vida 260) 260 px of it stay visible.
        GUI.BeginGroup(new Rect(0, 0, vida, 40));
        GUI.Box(new Rect(0, 0, 300, 40), imagenfrente,barravida1);
        GUI.EndGroup();
        GUI.EndGroup();
        // The 100x100 portrait sits at x 0, left of the bar at x 100, and 50 px higher.
        GUI.BeginGroup(new Rect(0,Screen.height/5-50, 100, 100));
        GUI.Box(new Rect(0, 0, 100, 100), imagenvs, PlayerPortraitStyle );
        GUI.EndGroup();

        // ENEMIGO BARRAS
        if (controlador.PositionX > 150) { 
            GUI.BeginGroup(new Rect(Screen.width-500, Screen.height/5, Screen.width,40));
            GUI.Box(new Rect(0, 0, 500, 40), imagenfondo2, barravida2);
            // The enemy bar fills from the right: the clip group starts at `vida2` and spans the
            // rest of 500, so vida2 = 100 shows 400 px.
            vidadec = 500 - vida2;
            GUI.BeginGroup(new Rect(vida2, 0, vidadec, 40));
            GUI.Box(new Rect(0, 0, 500, 40), imagenfrente2,barravida2);
            GUI.EndGroup();
            GUI.EndGroup();
            GUI.BeginGroup(new Rect(Screen.width-600, Screen.height / 5-50, 100, 100));
            GUI.Box(new Rect(0, 0, 100, 100), imagenvs4,EnemyPortraitStyle);
            GUI.EndGroup();
        }
        // Drawn whenever `enemigo` is set, whether or not the position test above already drew a
        // bar.
        if (enemigo)
        {
            GUI.BeginGroup(new Rect(Screen.width - 500, Screen.height / 5, Screen.width, 40));
            GUI.Box(new Rect(0, 0, 500, 40), imagenfondo2, barravida2);
            vidadec = 500 - vida2;
            GUI.BeginGroup(new Rect(vida2, 0, vidadec, 40));
            GUI.Box(new Rect(0, 0, 500, 40), imagenfrente2, barravida2);
            GUI.EndGroup();
            GUI.EndGroup();
            // `modelo` picks the portrait; values other than 1 or 2 draw none.
            if (modelo == 2)
            {
                GUI.BeginGroup(new Rect(Screen.width - 600, Screen.height / 5 - 50, 100, 100));
                GUI.Box(new Rect(0, 0, 100, 100), imagenvs3, EnemyModelTwoStyle);
                GUI.EndGroup();
            }
            if(modelo == 1)
            {
                GUI.BeginGroup(new Rect(Screen.width - 600, Screen.height / 5 - 50, 100, 100));
                GUI.Box(new Rect(0, 0, 100, 100), imagenvs2, EnemyModelOneStyle);
                GUI.EndGroup();
            }
            
        }
        // BARRA PODER
        GUI.BeginGroup(new Rect(0, Screen.height / 5+60, 256, 40));
        GUI.Box(new Rect(0, 0, 256, 40), imagenfondo3, barravida3);
        // The power bar is 256 wide, and `vida3` sets how much of it is filled.
        GUI.BeginGroup(new Rect(0, 0, vida3, 40));
        GUI.Box(new Rect(0, 0, 256, 40), imagenfrente3, barravida3);
        GUI.EndGroup();
        GUI.EndGroup();
    }
}

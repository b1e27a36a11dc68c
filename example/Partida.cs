/*
 * Builds the level in code, drives it with typed commands and reports what the scene holds.
 * Ejecuta turns a command into touches, a click or contacts, runs frames through Engine.Step and
 * returns Estado's text. Construye is also registered as SceneManager.build, so a scene load asked
 * for by a script rebuilds through it at the end of that frame. Objeto, Prefab and Llena share the
 * prefabs dictionary and resolve each script's public GameObject fields by name as the script is
 * added, so a prefab must be registered before the objects that use it are built.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The engine's host part, on the stand-in: it builds the scenes the scripts load (1 the level, 2
/// and 3 the game-over screen), runs frames, turns typed gestures into touches, delivers contacts
/// and tells what the scene holds. A command in, the state out.
/// </summary>
public class Partida {
    /// <summary>
    /// A wait of S seconds runs Math.Round(S * 60) frames: wait 0.45 gives 27 and wait 0.017 gives
    /// one.
    /// </summary>
    const float Frame = 1 / 60f;
    public int escena;
    Dictionary<string, GameObject> prefabs;

    /// <summary>
    /// These settings are static and outlive an earlier Partida, so each is reset. At 1280 by 720
    /// the swipe start of 640, 360 is the centre, the seed makes Random repeat, and old objects are
    /// dropped before level 1 is built.
    /// </summary>
    public Partida(int semilla = 0) {
        Screen.width = 1280;
        Screen.height = 720;
        UnityEngine.Random.InitState(semilla);
        Application.quit = false;
        SceneManager.build = Construye;
        GameObject.all.Clear();
        Construye(1);
    }

    public static GameObject heroe { get { return GameObject.Find("run"); } }

    /// <summary>
    /// Read by reflection from a private field; it throws when there is no hero, so Estado checks
    /// heroe first.
    /// </summary>
    public static int poder {
        get { return (int)typeof(controlador).GetField("poder", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(heroe.GetComponent<controlador>()); }
    }

    /// <summary>How wide the last box drawn with that texture shows, or null when none was drawn.</summary>
    public static float? Ancho(string textura) {
        // GUI.drawn holds only the boxes from the last frame's OnGUI pass; the width is taken
        // after clipping, so it can be 0.
        var cajas = GUI.drawn.Where(d => d.texture.name == textura).ToList();
        return cajas.Count == 0 ? null : cajas[cajas.Count - 1].rect.width;
    }

    public string Ejecuta(string linea) {
        string[] p = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float s = 0, cx = 0, cy = 0;
        switch (p.Length == 0 ? "" : p[0]) {
            case "right": Desliza(200, 0); break;
            case "left": Desliza(-200, 0); break;
            case "up": Desliza(0, 200); break;
            case "down": Desliza(0, -200); break;
            case "tap": Desliza(0, 0); break;
            // A wait without a number that parses in the invariant culture falls to default and
            // runs no frame; a time of zero or less runs none either.
            case "wait" when p.Length == 2 && float.TryParse(p[1], NumberStyles.Float, CultureInfo.InvariantCulture, out s):
                for (int i = 0; i < Math.Round(s * 60); i++) Engine.Step(Frame);
                break;
            case "hit" when p.Length == 2 || p.Length == 3:
                string otro = p.Length == 3 ? p[2] : "run";
                Engine.Step(Frame, () => Contacto(p[1], otro));
                break;
            case "click" when p.Length == 3 && float.TryParse(p[1], NumberStyles.Float, CultureInfo.InvariantCulture, out cx)
                    && float.TryParse(p[2], NumberStyles.Float, CultureInfo.InvariantCulture, out cy):
                GUI.click = new Vector2(cx, cy);
                Engine.Step(Frame);
                break;
            default:
                return "unknown command: " + linea + " (right, left, up, down, tap, wait S, hit A [B], click X Y)";
        }
        return Estado();
    }

    /// <summary>A touch Began on one frame and Ended that far away on the next.</summary>
    void Desliza(float dx, float dy) {
        // Began at the screen centre on one frame, Ended at the offset on the next, with a
        // positive dy higher on screen; the touches are then emptied so later frames see none.
        Input.touches = new[] { new Touch { position = new Vector2(640, 360), phase = TouchPhase.Began } };
        Engine.Step(Frame);
        Input.touches = new[] { new Touch { position = new Vector2(640 + dx, 360 + dy), phase = TouchPhase.Ended } };
        Engine.Step(Frame);
        Input.touches = new Touch[0];
    }

    /// <summary>Each of the two that stands in the scene gets the contact; a name that is not in the scene is scenery.</summary>
    static void Contacto(string a, string b) {
        // A name not in the scene gives an object with only its Transform, so nothing on it
        // answers, but the other side still sees that name.
        GameObject ga = Busca(a), gb = Busca(b);
        ga.SendMessage("OnCollisionEnter", new Collision(gb));
        gb.SendMessage("OnCollisionEnter", new Collision(ga));
    }

    static GameObject Busca(string nombre) {
        GameObject go = GameObject.Find(nombre);
        // Find gives the first object of that name, so among several clones only the first takes
        // the contact; a new object is taken back out of the scene, so Engine.Step and Estado
        // never see it.
        if (go == null) {
            go = new GameObject(nombre);
            GameObject.all.Remove(go);
        }
        return go;
    }

    public string Estado() {
        StringBuilder s = new StringBuilder();
        s.AppendLine(FormattableString.Invariant($"scene {escena}"));
        foreach (GameObject go in GameObject.all) {
            Vector3 pos = go.transform.position;
            s.Append(FormattableString.Invariant($"  {go.name} ({pos.x:0.00}, {pos.y:0.00}, {pos.z:0.00})"));
            Animation anim = go.GetComponent<Animation>();
            if (anim != null && anim.playing != null) s.Append(" clip " + anim.playing);
            Animator animator = go.GetComponent<Animator>();
            if (animator != null) s.Append(" bools [" + string.Join(" ", animator.bools.Where(b => b.Value).Select(b => b.Key)) + "]");
            s.AppendLine();
        }
        if (heroe != null)
            s.AppendLine(FormattableString.Invariant($"hero: health {controlador.vida}, power {poder}, weapon {controlador.bazoca}"));
        if (GUI.drawn.Count > 0) {
            string portraits = string.Join(" ", GUI.drawn.Where(d => d.texture.name.StartsWith("imagenvs") && d.rect.width > 0).Select(d => d.texture.name));
            s.AppendLine(FormattableString.Invariant($"HUD: hero bar {Ancho("imagenfrente")}, enemy bar {Ancho("imagenfrente2")?.ToString() ?? "-"}, power bar {Ancho("imagenfrente3")}, portraits {portraits}"));
        }
        return s.ToString().TrimEnd();
    }

    void Construye(int indice) {
        // Any index but 1 builds only the game-over object; the old HUD draws are cleared so Ancho
        // and Estado do not show them before the new scene draws.
        escena = indice;
        GUI.drawn.Clear();
        if (indice != 1) {
            new GameObject("gameover").AddComponent<gameover>();
            return;
        }
        prefabs = new Dictionary<string, GameObject>();
        GameObject explosion = Prefab("explosion");
        Prefab("bala", typeof(Rigidbody));
        GameObject extrella = Prefab("extrella", typeof(Rigidbody));
        GameObject fuego = Prefab("FireBeamMobile", typeof(explotafuego)), foton = Prefab("PhotonShotMobile");
        prefabs["explo"] = explosion;
        prefabs["bzoca"] = prefabs["bzocai"] = fuego;
        prefabs["bzoca2"] = prefabs["bzocai2"] = foton;
        prefabs["bzoca3"] = prefabs["bzocai3"] = extrella;
        prefabs["spoder"] = Prefab("podereskeleto", typeof(Rigidbody));
        foreach (string nombre in new[] { "enemigo1", "enemigo2" })
            Prefab(nombre, typeof(Animation), typeof(enemy));

        GameObject run = Objeto("run", 5, 7.9f, typeof(Animator), typeof(Rigidbody), typeof(controlador));
        // Llena fills only public fields, so these private ones are set here; at 50 pixels the
        // 200-pixel swipes pass the minimum and a tap does not.
        foreach (string campo in new[] { "SwipMinX", "SwipMinY" })
            typeof(controlador).GetField(campo, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(run.GetComponent<controlador>(), 50f);
        // Registered only now, so objects built after this with a player field get the live hero,
        // not a copy.
        prefabs["player"] = run;
        Objeto("Main Camera", 5, 10, typeof(movecamera)).transform.position = new Vector3(5, 10, -20);
        Objeto("HUD", 0, 0, typeof(barravida));
        Objeto("instanciador", 0, 0, typeof(instanciador));
        Objeto("game", 0, 0, typeof(game));
        Objeto("monster", 180, 7.9f, typeof(Animation), typeof(monster));
        string[] pickups = { "fuego", "rayorojo", "rayohielo", "estrella", "peskeleto" };
        // Each pickup's script class has its object's name and is looked up in the Assembly-CSharp
        // assembly; the pickups stand at x 15, 25, 35, 45 and 55.
        for (int i = 0; i < pickups.Length; i++)
            Objeto(pickups[i], 15 + 10 * i, 9, Type.GetType(pickups[i] + ", Assembly-CSharp"));
        float[,] valores = { { 1, 2, 3 }, { 1.5f, 3, 2 }, { 2, 4, 1 } };
        for (int i = 0; i < 3; i++) {
            planta planta = Objeto("planta" + (i + 1), 60 + 20 * i, 7.9f, typeof(Animation), typeof(planta)).GetComponent<planta>();
            planta.valor1 = valores[i, 0];
            planta.valor2 = valores[i, 1];
            planta.valor3 = valores[i, 2];
        }
        Objeto("viga", 90, 5, typeof(viga));
        Objeto("pasto", 0, 6, typeof(movepasto));
        Objeto("nube", 0, 20, typeof(movecontrolador));
        Objeto("arbol", 30, 7.9f, typeof(IdleBehaviour));
    }

    GameObject Prefab(string nombre, params Type[] componentes) {
        // Filled like a scene object, then taken out of the scene so it runs no Start or Update,
        // and kept under its own name.
        GameObject go = Objeto(nombre, 0, 0, componentes);
        GameObject.all.Remove(go);
        return prefabs[nombre] = go;
    }

    /// <summary>A scene object with its components, every field the inspector sets filled.</summary>
    GameObject Objeto(string nombre, float x, float y, params Type[] componentes) {
        GameObject go = new GameObject(nombre);
        go.transform.position = new Vector3(x, y, -9.14f);
        // AddComponent goes through reflection because the type is known only at run time; each
        // component is filled as soon as it is added, so the order of the types decides what Llena
        // finds, e.g. Animation before enemy.
        foreach (Type t in componentes)
            Llena((Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(t).Invoke(go, null));
        return go;
    }

    /// <summary>
    /// Fills the public fields as the inspector would: a prefab by the field's name (a bare one when
    /// it has no parts), blank art, and the object's own Animation.
    /// </summary>
    void Llena(Component c) {
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
            // A name with no prefab yet gets a bare one, registered so that another field of that
            // name shares it; an Animation field gets null when the object has none yet, and
            // fields of other types are left alone.
            if (f.FieldType == typeof(GameObject))
                f.SetValue(c, prefabs.TryGetValue(f.Name, out GameObject prefab) ? prefab : Prefab(f.Name));
            if (f.FieldType == typeof(Texture2D)) f.SetValue(c, new Texture2D { name = f.Name });
            if (f.FieldType == typeof(GUIStyle)) f.SetValue(c, new GUIStyle());
            if (f.FieldType == typeof(Animation)) f.SetValue(c, c.GetComponent<Animation>());
        }
    }
}

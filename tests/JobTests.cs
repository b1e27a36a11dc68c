/*
 * Plays scenarios through Partida.Ejecuta and checks what the scene then holds: positions, the
 * hero's Animator bools, Animation clips, object counts and HUD box widths from the last frame's
 * GUI.drawn. xUnit makes a new instance for each test, so the field initializer rebuilds and
 * reseeds the level every time. Time is counted in frames: wait 0.017 rounds to one frame, and
 * each swipe or tap costs two frames.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share static fields, as in the engine, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each job of ../shared/JOBS.md, played through the start as a player would, on a fresh level.</summary>
public class JobTests {
    Partida partida = new Partida();

    void Juega(params string[] comandos) {
        foreach (string comando in comandos) partida.Ejecuta(comando);
    }

    /// <summary>
    /// These helpers look up objects by name in the scene only: O gives null for a missing object,
    /// while Pos and Clip throw on one.
    /// </summary>
    static GameObject O(string nombre) { return GameObject.Find(nombre); }
    static Vector3 Pos(string nombre) { return O(nombre).transform.position; }
    static bool Bool(string nombre) { return Partida.heroe.GetComponent<Animator>().GetBool(nombre); }
    static string Clip(string nombre) { return O(nombre).GetComponent<Animation>().playing; }
    static int Cuenta(string nombre) { return GameObject.all.Count(go => go.name == nombre); }

    [Fact]
    public void Job01_Walk() {
        // The camera starts at (5, 10, -20) and the hero at (5, 7.9, -9.14), an offset of 0 in x
        // and -10.86 in z that the last asserts expect kept.
        Vector3 camara = Pos("Main Camera") - Pos("run");
        Juega("right", "wait 0.45");
        Assert.Equal(5f, Pos("run").x);
        Juega("wait 0.1");
        float x = Pos("run").x;
        Juega("wait 0.5");
        // Half a second is 30 frames at 0.12 a frame: 3.6 units to the right.
        Assert.Equal(x + 30 * 0.12f, Pos("run").x, 3);
        Assert.Equal(90f, Partida.heroe.transform.rotation.eulerAngles.y);
        Juega("left");
        x = Pos("run").x;
        Juega("wait 0.1");
        // Six frames at 0.12 a frame to the left: 0.72 units.
        Assert.Equal(x - 6 * 0.12f, Pos("run").x, 3);
        Assert.Equal(270f, Partida.heroe.transform.rotation.eulerAngles.y);
        Juega("down");
        x = Pos("run").x;
        Juega("wait 1");
        Assert.Equal(x, Pos("run").x);
        Juega("right", "wait 1", "tap");
        x = Pos("run").x;
        Juega("wait 1");
        Assert.Equal(x, Pos("run").x);
        Assert.Equal(camara.x, (Pos("Main Camera") - Pos("run")).x, 3);
        Assert.Equal(camara.z, (Pos("Main Camera") - Pos("run")).z, 3);
    }

    [Fact]
    public void Job02_Jump() {
        Rigidbody cuerpo = Partida.heroe.GetComponent<Rigidbody>();
        Juega("right", "wait 1", "up");
        Assert.True(Bool("brincar"));
        // The Rigidbody only sums forces, so velocity.y counts jumps: a second up before landing
        // adds nothing, and after the hit with Plane7 one more gives 1200.
        Assert.Equal(600f, cuerpo.velocity.y);
        Juega("wait 1", "up", "right");
        Assert.Equal(600f, cuerpo.velocity.y);
        Assert.False(Bool("run"));
        Juega("hit Plane7");
        Assert.True(Bool("run"));
        Juega("wait 0.3");
        Assert.False(Bool("brincar"));
        Juega("up");
        Assert.Equal(1200f, cuerpo.velocity.y);
    }

    [Fact]
    public void Job03_Shoot() {
        Juega("down");
        Assert.True(Bool("kameja"));
        // Power starts at 250 and one shot costs 50; the power bar is 6 wider than the power, so
        // 256 becomes 206.
        Assert.Equal(200, Partida.poder);
        Assert.Equal(206f, Partida.Ancho("imagenfrente3"));
        Juega("wait 1");
        // No shot after 62 frames; 12 frames later it is out, 3 ahead of and 2 above the hero,
        // moving at 500.
        Assert.Null(O("bala(Clone)"));
        Juega("wait 0.2");
        Assert.False(Bool("kameja"));
        Assert.Equal(Pos("run").x + 3, Pos("bala(Clone)").x, 3);
        Assert.Equal(Pos("run").y + 2, Pos("bala(Clone)").y, 3);
        Assert.Equal(500f, O("bala(Clone)").GetComponent<Rigidbody>().velocity.x);
    }

    [Fact]
    public void Job04_SwordCombo() {
        // The combo goes ataque2, ataque4, ataque5 and back to ataque2; a tap a second or less
        // after the last accepted one leaves it where it was, while one 1.3 s or more after moves
        // it on.
        Juega("tap");
        Assert.True(Bool("ataque2"));
        Assert.Equal(1, Cuenta("espadazo(Clone)"));
        Juega("tap");
        Assert.False(Bool("ataque4"));
        Juega("wait 1.2");
        Assert.False(Bool("ataque2"));
        Assert.Equal(1, Cuenta("espadazo(Clone)"));
        Juega("wait 0.1", "tap");
        Assert.Equal(0, Cuenta("espadazo(Clone)"));
        Assert.True(Bool("ataque4"));
        Juega("wait 1", "tap");
        Assert.False(Bool("ataque5"));
        Juega("wait 0.4", "tap");
        Assert.True(Bool("ataque5"));
        Assert.Equal(1, Cuenta("espadazo(Clone)"));
        Juega("wait 1", "tap");
        Assert.False(Bool("ataque2"));
        Juega("wait 0.4", "tap");
        Assert.True(Bool("ataque2"));
    }

    [Fact]
    public void Job05_HeroHitAndGameOver() {
        Juega("right", "wait 1", "hit podereskeleto(Clone)");
        // Health drops from 300 to 260, and the hero bar is as wide as the health.
        Assert.Equal(260f, controlador.vida);
        Assert.Equal(260f, Partida.Ancho("imagenfrente"));
        Assert.True(Bool("golpeado"));
        float x = Pos("run").x;
        Juega("wait 0.5", "right", "wait 1.5");
        // After the hit, the hero moves less than half a unit over the next two seconds, swipe
        // included.
        Assert.InRange(Pos("run").x - x, 0, 0.5f);
        Juega("hit Box03");
        Assert.Equal(240f, controlador.vida);
        Assert.Equal(1, Cuenta("Sangre(Clone)"));
        // vacio is in no scene; the contact ends the game, scene 2 loads at the end of that frame,
        // and the hero is gone.
        Juega("hit vacio");
        Assert.Equal(2, partida.escena);
        Assert.Null(Partida.heroe);
    }

    [Fact]
    public void Job06_WeaponPickups() {
        // A pickup touching the ground is not taken; touched by the hero, each pickup is removed,
        // sets its weapon number and leaves one explosion, five in all.
        Juega("hit fuego Plane");
        Assert.NotNull(O("fuego"));
        foreach (var (pickup, arma) in new[] { ("rayorojo", 1), ("rayohielo", 2), ("estrella", 4), ("peskeleto", 4), ("fuego", 0) }) {
            Juega("hit " + pickup, "wait 0.1");
            Assert.Null(O(pickup));
            Assert.Equal(arma, controlador.bazoca);
        }
        Assert.Equal(5, Cuenta("explosion(Clone)"));
    }

    [Fact]
    public void Job07_EnemyWaves() {
        Juega("right");
        while (O("enemigo1(Clone)") == null) Juega("wait 0.017");
        Assert.Equal(controlador.PositionX + 10, Pos("enemigo1(Clone)").x, 3);
        Juega("wait 0.1");
        // The enemy bar shows full at 500, with the imagenvs2 portrait, which gives way to
        // imagenvs3 1.5 s later.
        Assert.Equal(500f, Partida.Ancho("imagenfrente2"));
        Assert.NotNull(Partida.Ancho("imagenvs2"));
        Juega("wait 1.5");
        Assert.NotNull(Partida.Ancho("imagenvs3"));
        Assert.Null(Partida.Ancho("imagenvs2"));
        Juega("wait 20");
        Assert.True(Pos("run").x > 150);
        string[] oleadas = { "enemigo1", "enemigo2", "enemigo1", "enemigo2", "enemigo2", "enemigo1", "enemigo1", "enemigo2", "enemigo2" };
        // Enemy clones stay in the scene in creation order, so this is the order of the nine
        // waves.
        Assert.Equal(oleadas.Select(e => e + "(Clone)"), GameObject.all.Select(go => go.name).Where(n => n.StartsWith("enemigo")));
    }

    [Fact]
    public void Job08_EnemyFight() {
        Juega("right", "wait 1.4", "tap", "wait 1.5");
        float adelante = Pos("enemigo1(Clone)").x - Pos("run").x;
        Assert.InRange(adelante, 2, 3);
        Assert.Equal(Pos("run").y, Pos("enemigo1(Clone)").y);
        HashSet<string> clips = new HashSet<string>();
        // Waits up to 3600 frames, a minute, for the enemy to fire, recording its clip each frame.
        for (int i = 0; i < 3600 && O("podereskeleto(Clone)") == null; i++) {
            Juega("wait 0.017");
            clips.Add(Clip("enemigo1(Clone)"));
        }
        Assert.Equal(-500f, O("podereskeleto(Clone)").GetComponent<Rigidbody>().velocity.x);
        Assert.Superset(new HashSet<string> { "Standby", "Attack1", "Attack2", "Roar" }, clips);
        Juega("wait 1.1");
        Juega("hit bala(Clone) enemigo1(Clone)", "wait 1.1");
        // One bullet hit takes 60 off the enemy bar: 500 to 440.
        Assert.Equal(440f, Partida.Ancho("imagenfrente2"));
        // Ten melee hits each spill blood and leave the enemy standing; the eleventh removes its
        // bar, and the enemy is gone a second later.
        for (int i = 0; i < 10; i++) Juega("hit tag_rweapon enemigo1(Clone)");
        Assert.Equal(10, Cuenta("Sangrepokita(Clone)"));
        Assert.NotNull(O("enemigo1(Clone)"));
        Juega("hit tag_rweapon enemigo1(Clone)", "wait 0.1");
        Assert.Null(Partida.Ancho("imagenfrente2"));
        Juega("wait 1");
        Assert.Null(O("enemigo1(Clone)"));
    }

    [Fact]
    public void Job09_Boss() {
        Juega("right", "wait 21");
        Assert.InRange(Pos("run").x, 150, 160);
        Assert.Equal(180f, Pos("monster").x);
        Assert.Null(Clip("monster"));
        Assert.NotNull(Partida.Ancho("imagenvs4"));
        Juega("wait 1.5", "tap", "wait 2");
        Assert.InRange(Pos("monster").x - Pos("run").x, 4, 6);
        Assert.NotNull(Clip("monster"));
        Juega("hit FireBeamMobile(Clone) monster", "wait 1.1");
        Assert.Equal(485f, Partida.Ancho("imagenfrente2"));
        // 96 melee hits keep the level; the 97th loads scene 3.
        for (int i = 0; i < 96; i++) Juega("hit tag_rweapon monster");
        Assert.Equal(1, partida.escena);
        Juega("hit tag_rweapon monster");
        Assert.Equal(3, partida.escena);
    }

    [Fact]
    public void Job10_Hud() {
        Juega("wait 0.1");
        // At the start the hero bar is 300, the power bar 256, there is no enemy bar, and only the
        // plain imagenvs portrait shows.
        Assert.Equal(300f, Partida.Ancho("imagenfrente"));
        Assert.Equal(256f, Partida.Ancho("imagenfrente3"));
        Assert.Null(Partida.Ancho("imagenfrente2"));
        Assert.Equal(new[] { "imagenvs" }, GUI.drawn.Select(d => d.texture.name).Where(n => n.StartsWith("imagenvs")));
        // The Bip01_R_Finger4 hit costs 20 health, and the shot costs 50 power.
        Juega("hit Bip01_R_Finger4", "down");
        Assert.Equal(280f, Partida.Ancho("imagenfrente"));
        Assert.Equal(206f, Partida.Ancho("imagenfrente3"));
    }

    [Fact]
    public void Job11_GameOverScreen() {
        Juega("right", "wait 1.5", "down", "hit vacio");
        Assert.Equal(2, partida.escena);
        // A click at (600, 300) hits no button; (200, 100) restarts level 1 with health, power and
        // instanciador.instancia back at their start values; (200, 500) quits.
        Juega("wait 0.1", "click 600 300");
        Assert.Equal(2, partida.escena);
        Juega("click 200 100", "wait 0.1");
        Assert.Equal(1, partida.escena);
        Assert.Equal(300f, controlador.vida);
        Assert.Equal(250, Partida.poder);
        Assert.Equal(256f, Partida.Ancho("imagenfrente3"));
        Assert.Equal(0, instanciador.instancia);
        Assert.Null(Partida.Ancho("imagenfrente2"));
        Juega("right", "wait 1.5");
        Assert.NotNull(O("enemigo1(Clone)"));
        Juega("hit vacio", "click 200 500");
        Assert.True(Application.quit);
    }

    [Fact]
    public void Job12_Plants() {
        List<string> planta1 = new List<string>(), planta2 = new List<string>();
        for (int i = 0; i < 200; i++) {
            Juega("wait 0.017");
            planta1.Add(Clip("planta1"));
            planta2.Add(Clip("planta2"));
        }
        Assert.InRange(planta1.IndexOf("BiteUp"), 59, 61);
        Assert.Contains("BiteLeft", planta1);
        Assert.Contains("BiteRight", planta1);
        Assert.Contains("BiteRight", planta2);
        Assert.Contains("BiteLeft", planta2);
        // Melee and the photon shot each destroy a plant with one explosion; the ground leaves
        // planta3 standing.
        Juega("hit tag_rweapon planta1", "hit PhotonShotMobile(Clone) planta2", "hit Plane planta3");
        Assert.Null(O("planta1"));
        Assert.Null(O("planta2"));
        Assert.NotNull(O("planta3"));
        Assert.Equal(2, Cuenta("explosion(Clone)"));
    }

    [Fact]
    public void Job13_MovingBeam() {
        List<float> alturas = new List<float>();
        for (int i = 0; i < 700; i++) {
            Juega("wait 0.017");
            alturas.Add(Pos("viga").y);
        }
        // The beam rises by at most 0.101 a frame to a top of 13 and later comes back down to 5.
        int cima = alturas.IndexOf(alturas.Max());
        Assert.Equal(13f, alturas[cima], 3);
        Assert.All(alturas.Zip(alturas.Skip(1)).Take(cima), p => Assert.InRange(p.Second - p.First, 0, 0.101f));
        Assert.Equal(5f, alturas.Skip(cima).Min(), 3);
    }

    [Fact]
    public void Job14_ExplodingShot() {
        // With the red ray the shot is a FireBeamMobile clone that explodes on the ground: one
        // explosion from the pickup and one from the shot.
        Juega("hit rayorojo", "down", "wait 1.2");
        Assert.NotNull(O("FireBeamMobile(Clone)"));
        Juega("hit FireBeamMobile(Clone) Plane");
        Assert.Null(O("FireBeamMobile(Clone)"));
        Assert.Equal(2, Cuenta("explosion(Clone)"));
    }

    [Fact]
    public void Job15_Scrolling() {
        Juega("wait 0.5");
        float pasto = Pos("pasto").x, nube = Pos("nube").x;
        Juega("wait 0.017");
        // In one frame the grass moves 0.2 left and the cloud 0.2 right, while movecontrolador.x
        // still holds the cloud's x from before that frame.
        Assert.Equal(pasto - 0.2f, Pos("pasto").x, 3);
        Assert.Equal(nube + 0.2f, Pos("nube").x, 3);
        Assert.Equal(nube, movecontrolador.x, 3);
    }

    [Fact]
    public void Job16_IdleBehaviour() {
        Juega("wait 0.5");
        Assert.NotNull(O("arbol").GetComponent<IdleBehaviour>());
        Assert.Equal(30f, Pos("arbol").x);
    }

    // The rules and branches the jobs rest on.

    [Fact]
    public void ShotRefusedUnder50PowerStillStopsAndPowerComesBack50Every5Seconds() {
        while (Partida.poder >= 50) Juega("down", "wait 1.2");
        Juega("right", "wait 1", "down");
        Assert.False(Bool("kameja"));
        float x = Pos("run").x;
        Juega("wait 0.5");
        Assert.Equal(x, Pos("run").x);
        int poder = Partida.poder;
        while (Partida.poder == poder) Juega("wait 0.017");
        // Power comes back 50 at a time every 5 s: nothing more at 4.9 s and 50 more by 5.1 s,
        // with the bar still 6 wider than the power.
        Assert.Equal(poder + 50, Partida.poder);
        Assert.Equal(poder + 56f, Partida.Ancho("imagenfrente3"));
        Juega("wait 4.9");
        Assert.Equal(poder + 50, Partida.poder);
        Juega("wait 0.2");
        Assert.Equal(poder + 100, Partida.poder);
    }

    [Fact]
    public void TapNeedsBothDistancesUnderTheMinimum() {
        // A tap, with no distance, is under both 50-pixel minimums, so it attacks without jumping
        // or shooting.
        Juega("tap");
        Assert.True(Bool("ataque2"));
        Assert.False(Bool("brincar") || Bool("kameja"));
        Juega("wait 1.2", "up", "down", "right", "left");
        Assert.False(Bool("ataque4"));
    }

    [Fact]
    public void HealthAtZeroStillPlaysBelowZeroEndsAndTheCarOnlyRemovesTheHero() {
        // These hits bring health to exactly 0 and the hero stays; one more takes it below 0 and
        // ends the game.
        Juega("hit DARKNESS_WARLORD_SHIELD");
        for (int i = 0; i < 6; i++) Juega("hit SPKIKES_BOWL");
        Juega("hit planta1");
        Assert.Equal(0f, controlador.vida);
        Assert.NotNull(Partida.heroe);
        Juega("hit Bip01_L_Finger4");
        Assert.Equal(2, partida.escena);
        partida = new Partida();
        Juega("hit FrenchClassicCar", "wait 0.1");
        Assert.Null(Partida.heroe);
        Assert.Equal(1, partida.escena);
    }

    [Fact]
    public void EnemyCountsOneShotASecond() {
        Juega("right", "wait 1.4", "tap", "wait 1.5");
        // A second shot within a second of the bullet takes nothing, so the bar stays at 440;
        // three more shots spaced by 1.1 s and one melee hit bring it to 180.
        Juega("hit bala(Clone) enemigo1(Clone)", "hit PhotonShotMobile(Clone) enemigo1(Clone)");
        Assert.Equal(440f, Partida.Ancho("imagenfrente2"));
        Juega("wait 1.1", "hit extrella(Clone) enemigo1(Clone)", "wait 1.1", "hit FireBeamMobile(Clone) enemigo1(Clone)");
        Juega("wait 1.1", "hit PhotonShotMobile(Clone) enemigo1(Clone)", "hit tag_rweapon enemigo1(Clone)");
        Assert.Equal(180f, Partida.Ancho("imagenfrente2"));
    }

    [Fact]
    public void ShotFollowsTheWeaponAndTheWayTheHeroFaces() {
        Juega("hit rayohielo", "left", "wait 1", "down", "wait 1.2");
        Assert.Equal(Pos("run").x - 3, Pos("PhotonShotMobile(Clone)").x, 3);
        Juega("hit estrella", "right", "wait 1", "down", "wait 1.2");
        Assert.Equal(Pos("run").x + 3, Pos("extrella(Clone)").x, 3);
        Assert.Equal(500f, O("extrella(Clone)").GetComponent<Rigidbody>().velocity.x);
    }

    [Fact]
    public void UnknownCommandChangesNothing() {
        string antes = partida.Estado();
        Assert.StartsWith("unknown command", partida.Ejecuta("jump"));
        Assert.StartsWith("unknown command", partida.Ejecuta("wait"));
        Assert.Equal(antes, partida.Estado());
    }
}

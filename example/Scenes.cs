// The scenes that the start builds: only the objects that the scripts need, their fields set as the inspector
// would, with blank placeholder textures, clips and sounds.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Load runs the builder under the name given; the four level names share one layout, and Load
    /// only logs any other name as not built.
    /// </summary>
    public static readonly Dictionary<string, Action> all = new() {
        ["escena00menu"] = Menu,
        ["escena01"] = Level,
        ["escena02"] = Level,
        ["escena03b"] = Level,
        ["escena04"] = Level,
        ["escena03finish"] = Finale,
        ["personalizacion"] = Customisation,
    };

    static void Menu() {
        GameObject menu = Thing("MenuPrinc");
        Speaker(menu);
        // Each name must be a public field of the script, since Placeholders looks it up with
        // GetField and sets a new object of the field's type.
        Placeholders(menu.AddComponent<MenuPrinc>(), "img", "img1", "img2", "img3", "img4", "snd1", "snd2");
        Thing("GeneralVar").AddComponent<GeneralVar>();
    }

    /// <summary>Every level is built alike; the objects along z are where a run meets them.</summary>
    static void Level() {
        // Tagged Player so a tag lookup finds it; its clips are only added, and none plays until a
        // script starts one.
        GameObject player = Thing("player", "Player");
        player.AddComponent<CharacterController>();
        Clips(player, "idle", "jump", "morir", "walking", "correr");
        Speaker(player);
        Controlplayer control = player.AddComponent<Controlplayer>();
        Placeholders(control, "img", "img1", "img2", "img3", "imgbox01", "imgbox02", "Snd1", "Snd2", "Snd3", "Snd4");
        control.checkpoint = Thing("checkpoint").transform;
        control.letrero = Thing("letrero", z: 18).transform;
        string[] touchButtons = { "01izq", "01der", "01a", "01b", "01c", "01d" };
        // Insets run left to right, 100 wide with gaps of 20: i = 0 spans x 20 to 120 and i = 5
        // spans 620 to 720, so HitTest at (160, 70) is true for 01der.
        for (int i = 0; i < touchButtons.Length; i++) Thing(touchButtons[i]).AddComponent<GUITexture>().pixelInset = new Rect(20 + 120 * i, 20, 100, 100);

        GameObject camera = Thing("camara");
        control.cam = camera.AddComponent<Camera>();
        Speaker(camera);
        camera.AddComponent<ControlCamara>();
        GameObject orthographic = Thing("camaraOrto");
        control.cam1 = orthographic.AddComponent<Camera>();
        orthographic.AddComponent<ControlCamOrto>();
        Placeholders(Thing("interfaz").AddComponent<Interfazusuario>(), "img", "img1");

        // i = 1 gives moneda1 at z 10 and i = 2 gives moneda2 at z 12, both tagged Monedas; Clips
        // returns the Animation, whose gameObject takes the script.
        for (int i = 1; i <= 2; i++) Clips(Area("Monedas", 8 + 2 * i, "moneda" + i), "rotarMoneda").gameObject.AddComponent<ControlMonedas>();
        Transform turn1 = Area("cuboT1", 25).transform, turn2 = Area("cuboT2", 65).transform;
        // Indexed by enemy number, so slot 0 stays empty; for each number one enemy is placed in
        // the scene and a second is kept out as the prefab its respawn field gets, both at z 25 +
        // 10 × number.
        GameObject[] enemies = new GameObject[4];
        for (int i = 1; i <= 3; i++) {
            Enemy(i, true, turn1, turn2);
            enemies[i] = Enemy(i, false, turn1, turn2);
        }
        (control.respawn1Prefab, control.respawn2Prefab, control.respawn3Prefab) = (enemies[1], enemies[2], enemies[3]);
        Area("muerteEnemigo01b", 45);
        Area("Respawn", 70);

        // The boss starts at z 120, between its turn markers at 100 and 140, past the Boss1a and
        // Boss1b areas at 105 and 115.
        GameObject boss = Thing("boss", z: 120);
        boss.AddComponent<CharacterController>();
        Clips(boss, "idleBoss1", "CaminarBoss1", "GolpearBoss1", "GolpearSueloBoss1");
        Boss1 bossScript = boss.AddComponent<Boss1>();
        bossScript.cuboT3 = Area("cuboT3", 100).transform;
        bossScript.cuboT4 = Area("cuboT4", 140).transform;
        Area("Boss1a", 105);
        Area("Boss1b", 115);

        // Crushers stand at z 150, 160 and 170, each with its activator five units before it, at
        // 145, 155 and 165.
        Crusher<Crash>("crash", "aplastar", "activadorCrash", 150);
        Crusher<Crash2>("crash2", "aplastar2", "activadorCrash2", 160);
        Crusher<Crash3>("crash3", "aplastar3", "activadorCrash3", 170);
        GameObject cannon = Thing("canon", z: 180);
        Speaker(cannon);
        Disparo disparo = cannon.AddComponent<Disparo>();
        disparo.PuntoDisparo = Thing("PuntoDisparo", z: 180).transform;
        // Thing placed the point at z 180 on the ground; this raises it to y 10.
        disparo.PuntoDisparo.position = new Vector3(0, 10, 180);
        // The bullet is a prefab named and tagged bala; Arma holds its Rigidbody, so instantiating
        // Arma returns the clone's Rigidbody, which the engine moves by its velocity each frame.
        disparo.Arma = Area("bala", 0, "bala", false).AddComponent<Rigidbody>();
        Placeholders(disparo, "Snd1");
        Area("Untagged", 180, "pared").AddComponent<AutoDestruir>();

        GameObject lift = Area("Untagged", 190, "ascensor");
        Clips(lift, "ascenso", "ascenso00");
        lift.AddComponent<Up>().player = player;
        Clips(Thing("sol"), "Sol01", "Sol00").gameObject.AddComponent<Sol>();
        Clips(Thing("skybox"), "skyboxAnimBoss1", "skyboxAnimBoss0").gameObject.AddComponent<skybox01>();
        Area("SolAnim", 80);
        GameObject stone = Thing("piedra", z: 90);
        Speaker(stone);
        Placeholders(stone.AddComponent<FisicaPiedra>(), "Snd1");

        // Trigger areas that carry only a tag, each named after it, at the z where a run meets it.
        Area("Vacio", 50);
        Area("Checkpoint", 20);
        Area("Checkpoint2", 60);
        Area("bajar", 85);
        Area("nivelar1", 95);
        Area("nivelar2", 200);
        Area("lvl2", 210);
        Area("lvl3", 220);
        Area("lvl3b", 230);
        Area("lvl4", 240);
    }

    static void Finale() {
        Placeholders(Thing("GranFinale").AddComponent<GranFinale>(), "miGUI", "img", "img1", "img2", "img3");
        Clips(Thing("corredor"), "correr").gameObject.AddComponent<MonoFinale>();
    }

    /// <summary>The start's name for the customisation screen, which no line of the game loads.</summary>
    static void Customisation() {
        GameObject figure = Thing("personaje");
        Clips(figure, "idle");
        Personalizacion script = figure.AddComponent<Personalizacion>();
        // Each renderer starts with one white material of its own.
        script.casco = Thing("casco").AddComponent<MeshRenderer>();
        script.cascovikingo = Thing("cascovikingo").AddComponent<MeshRenderer>();
        script.cresta = Thing("cresta").AddComponent<MeshRenderer>();
        script.cabeza = Thing("cabeza").transform;
        script.cuerpo = Thing("cuerpo").AddComponent<SkinnedMeshRenderer>();
        Placeholders(script, "img", "img1", "img2");
    }

    static GameObject Enemy(int number, bool inScene, Transform turn1, Transform turn2) {
        // Number 2, for example, gives enemigo2 tagged muerteEnemigo02 at z 45.
        GameObject enemy = Thing("enemigo" + number, "muerteEnemigo0" + number, 25 + 10 * number, inScene);
        enemy.AddComponent<CharacterController>();
        Clips(enemy, "camCuad");
        Speaker(enemy);
        Enemy01 script = enemy.AddComponent<Enemy01>();
        (script.cuboT1, script.cuboT2) = (turn1, turn2);
        Placeholders(script, "Snd1");
        return enemy;
    }

    /// <summary>
    /// The new() constraint is what AddComponent&lt;T&gt; asks for; the activator gets only a
    /// collider and a tag.
    /// </summary>
    static void Crusher<T>(string tag, string clip, string activator, float z) where T : MonoBehaviour, new() {
        GameObject crusher = Area(tag, z);
        Clips(crusher, clip);
        Speaker(crusher);
        Placeholders(crusher.AddComponent<T>(), "SndRock");
        Area(activator, z - 5);
    }

    /// <summary>An object with a collider, so that others can meet it; one that only carries a tag is named after it.</summary>
    static GameObject Area(string tag, float z, string name = null, bool inScene = true) {
        GameObject area = Thing(name ?? tag, tag, z, inScene);
        // A plain Collider, which Meet hands to the other object's scripts; the player, enemies
        // and boss are met through their CharacterController instead.
        area.AddComponent<Collider>();
        return area;
    }

    static Animation Clips(GameObject thing, params string[] names) {
        Animation clips = thing.AddComponent<Animation>();
        // A repeated name would replace the earlier clip's state.
        foreach (string name in names) clips.AddClip(name);
        return clips;
    }

    /// <summary>An object at z on the play plane; a prefab is kept out of the scene.</summary>
    static GameObject Thing(string name, string tag = "Untagged", float z = 0, bool inScene = true) {
        // The tag is set after the constructor has added the object to the scene; x and y stay 0.
        GameObject thing = new GameObject(name, inScene) { tag = tag };
        thing.transform.position = new Vector3(0, 0, z);
        return thing;
    }

    /// <summary>An AudioSource holding a short placeholder clip.</summary>
    static AudioSource Speaker(GameObject thing) {
        AudioSource speaker = thing.AddComponent<AudioSource>();
        // A new clip for each speaker, all named clip, so every sound prints as sound clip on the
        // object's name.
        speaker.clip = new AudioClip { name = "clip", length = 0.1f };
        return speaker;
    }

    /// <summary>Sets each named field to a placeholder of its type (texture, skin or sound) with the field's name.</summary>
    static void Placeholders(MonoBehaviour script, params string[] fields) {
        foreach (string field in fields) {
            FieldInfo info = script.GetType().GetField(field);
            // The field's type must be a UnityEngine.Object with a public parameterless
            // constructor, such as Texture2D, GUISkin or AudioClip.
            UnityEngine.Object placeholder = (UnityEngine.Object) Activator.CreateInstance(info.FieldType);
            placeholder.name = field;
            info.SetValue(script, placeholder);
        }
    }
}

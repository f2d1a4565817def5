/*
 * Runs the player in a side-on level. Touch buttons and keyboard input move a CharacterController
 * along the y-z plane, OnGUI draws the HUD and death menu, and tagged triggers kill, score, load
 * scenes or set static flags read by other classes. Lives and coins are kept in GeneralVar. Death
 * takes two steps: a hazard sets life to 0, and the next Update calls Morir, which sets muerte and
 * freezes movement until a menu button in OnGUI undoes it. While playerAlive is false, Update
 * respawns any stomped enemy.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Controlplayer : MonoBehaviour
{


    public float speed = 15f;

    public float jumpSpeed = 15f;

    public float gravity = 14f;

    private bool izquierda;

    private bool rotar;

    public int angulo;

    public int velRotacion = 10;

    /// <summary>
    /// Hazard triggers set this to 0; Update then calls Morir, and the retry button restores 100.
    /// </summary>
    public int life = 100;

    /// <summary>
    /// True from Morir until a death-menu button is pressed; while it is set, Update skips all
    /// movement and timing.
    /// </summary>
    private bool muerte = false;

    private bool deadCam = false;

    private float tiempo;

    /// <summary>
    /// Start moves this marker to the spawn point, checkpoint triggers move it, and retrying
    /// teleports the player here.
    /// </summary>
    public Transform checkpoint;

    public Transform respawn;

    public Transform lvl2;

    public Transform actCrash;

    public Transform bajada;

    public Transform nivelada;

    public Texture2D img;

    public Texture2D img1;

    public Texture2D img2;

    public Texture2D img3;

    public Texture2D imgbox01;

    public Texture2D imgbox02;

    public GUITexture imgHUD;

    public GUITexture imgHUD1;

    public GUITexture imgHUD2;

    public GUITexture imgHUD3;

    public GUITexture imgHUD4;

    public GUITexture imgHUD5;

    public GUISkin miGUI;

    public GUISkin miGUI2;

    public Transform letrero;

    public AudioClip Snd1;

    public AudioClip Snd2;

    public AudioClip Snd3;

    public AudioClip Snd4;

    public GameObject respawn1Prefab;

    public GameObject respawn2Prefab;

    public GameObject respawn3Prefab;

    public GameObject respawnM41;

    public GameObject respawnM42;

    public GameObject respawnM43;

    /// <summary>
    /// Cleared when the player stomps that enemy; a dead enemy is respawned only while the player
    /// is also dead.
    /// </summary>
    public bool enemigoAlive1 = true;

    public bool enemigoAlive2 = true;

    public bool enemigoAlive3 = true;

    public bool playerAlive = true;

    public Camera cam;

    public Camera cam1;

    private CharacterController controller;

    private Vector3 moveDirection = Vector3.zero;

    public Controlplayer() {
    }

    /// <summary>
    /// Binds the six touch buttons by scene object name: left, right, run, jump, then the two
    /// camera switches.
    /// </summary>
    public virtual void Awake() {
        imgHUD = GameObject.Find("01izq").guiTexture;
        imgHUD1 = GameObject.Find("01der").guiTexture;
        imgHUD2 = GameObject.Find("01a").guiTexture;
        imgHUD3 = GameObject.Find("01b").guiTexture;
        imgHUD4 = GameObject.Find("01c").guiTexture;
        imgHUD5 = GameObject.Find("01d").guiTexture;
    }

    public virtual IEnumerator Start() {
        // Everything below waits until the attached audio clip has played its length, so the spawn
        // checkpoint records where the player stands once the wait ends.
        yield return new WaitForSeconds(audio.clip.length);
        cam.enabled = true;
        cam1.enabled = false;
        controller = GetComponent<CharacterController>();
        checkpoint.position = transform.position;
        animation["idle"].wrapMode = WrapMode.Loop;
        animation["jump"].wrapMode = WrapMode.Loop;
        animation["morir"].wrapMode = WrapMode.ClampForever;
        animation["walking"].wrapMode = WrapMode.Loop;
        animation["correr"].wrapMode = WrapMode.Loop;
        animation["walking"].speed = 2f;
        animation["jump"].speed = 2f;
        animation["correr"].speed = 4f;
    }

    public virtual void Update() {
        // Each respawn sets its flag back to true, so a stomped enemy is spawned once per player
        // death.
        if (!playerAlive && !enemigoAlive1) RespawnEnemigo1();
        if (!playerAlive && !enemigoAlive2) RespawnEnemigo2();
        if (!playerAlive && !enemigoAlive3) RespawnEnemigo3();
        if (!muerte) {
            // Coins rise one at a time through the Monedas trigger, so the exact check at 100
            // trades them for one life and restarts the count.
            if (GeneralVar.monedas == 100) {
                GeneralVar.vida++;
                GeneralVar.monedas = 0;
            }

            // Morir only raises muerte; the rest of this frame still runs, and movement stops from
            // the next one.
            if (life <= 0) Morir();
            tiempo += Time.deltaTime;
            transform.position = new Vector3(0, transform.position.y, transform.position.z);
            controller = GetComponent<CharacterController>();
            // Input is read only on the ground. In the air, moveDirection keeps its horizontal
            // part and only gravity changes y, so a jump carries its takeoff speed.
            if (controller.isGrounded) {
                // Abs makes input always push along local forward, and the direction comes from
                // the yaw. For example, axis -1 gives (0,0,1), which at yaw 180 becomes world -z,
                // times 15.
                moveDirection = new Vector3(0, 0, Mathf.Abs(Input.GetAxis("Horizontal")));
                moveDirection = transform.TransformDirection(moveDirection);
                moveDirection *= speed;
                Touch[] toques = Input.touches;
                // Each touch resets moveDirection to full forward speed, wherever the finger is,
                // before the button tests run.
                for (int i = 0; i < toques.Length; i++) {
                    moveDirection = new Vector3(0, 0, 1);
                    moveDirection = transform.TransformDirection(moveDirection);
                    moveDirection *= speed;
                    // Stationary means a held, unmoving finger, so dragging across the button does
                    // not steer.
                    if (toques[i].phase == TouchPhase.Stationary && imgHUD.HitTest(toques[i].position)) {
                        if (moveDirection.z != 0) {
                            angulo = 180;
                            animation.CrossFade("walking");
                            speed = 15;
                        }
                    } else if (toques[i].phase == TouchPhase.Ended && imgHUD != null) animation.CrossFade("idle");
                    if (toques[i].phase == TouchPhase.Stationary && imgHUD1.HitTest(toques[i].position)) {
                        if (moveDirection.z != 0) {
                            angulo = 0;
                            animation.CrossFade("walking");
                            speed = 15;
                        }
                    } else if (toques[i].phase == TouchPhase.Ended && imgHUD1 != null) animation.CrossFade("idle");
                    if (toques[i].phase == TouchPhase.Stationary && imgHUD2.HitTest(toques[i].position)) {
                        if (moveDirection.z != 0) {
                            animation.CrossFade("correr");
                            // Layer 5 puts the run clip above the walk and idle crossfades on
                            // layer 0 until the touch ends.
                            animation["correr"].layer = 5;
                            gravity = 12;
                            speed = 40;
                        }
                    } else if (toques[i].phase == TouchPhase.Ended && imgHUD2 != null) {
                        animation["correr"].layer = 0;
                        speed = 15;
                        gravity = 14;
                    }
                    if (toques[i].phase == TouchPhase.Began && imgHUD3.HitTest(toques[i].position)) {
                        moveDirection.y = jumpSpeed;
                        audio.clip = Snd2;
                        audio.Play();
                    } else if (toques[i].phase == TouchPhase.Ended && imgHUD3 != null) animation.CrossFade("idle");
                    if (toques[i].phase == TouchPhase.Began && imgHUD2.HitTest(toques[i].position)) {
                        audio.clip = Snd1;
                        audio.Play();
                    }

                    if (toques[i].phase == TouchPhase.Began && imgHUD4.HitTest(toques[i].position)) {
                        cam.enabled = false;
                        cam1.enabled = true;
                    }

                    if (toques[i].phase == TouchPhase.Began && imgHUD5.HitTest(toques[i].position)) {
                        cam.enabled = true;
                        cam1.enabled = false;
                    }
                }

                if (Input.GetButton("Orto")) {
                    cam.enabled = false;
                    cam1.enabled = true;
                }

                if (Input.GetButton("3d")) {
                    cam.enabled = true;
                    cam1.enabled = false;
                }

                // GetButton is true while held, so holding Jump relaunches on every grounded
                // frame.
                if (Input.GetButton("Jump")) {
                    moveDirection.y = jumpSpeed;
                    audio.clip = Snd2;
                    audio.Play();
                }

                if (Input.GetButtonDown("Run")) {
                    audio.clip = Snd1;
                    audio.Play();
                }

                // Any nonzero forward speed picks walking, otherwise idle; a run clip chosen below
                // replaces it.
                if (moveDirection.z != 0) animation.CrossFade("walking"); else animation.CrossFade("idle");
                // Running while moving uses speed 40 and gravity 12, so a jump of 15 rises longer
                // than under walking gravity 14. Releasing Run restores both values.
                if (Input.GetButton("Run")) {
                    if (moveDirection.z != 0) {
                        animation.CrossFade("correr");
                        gravity = 12;
                        speed = 40;
                    }
                } else if (Input.GetButtonUp("Run")) {
                    speed = 15;
                    gravity = 14;
                }
            } else {
                // These values only take effect on the next grounded frame, since the airborne
                // vector is already scaled.
                animation.CrossFade("jump");
                speed = 15;
                gravity = 14;
            }

            if (Input.GetAxis("Horizontal") > 0) angulo = 0;
            if (Input.GetAxis("Horizontal") < 0) angulo = 180;
            // At velRotacion 10, the yaw moves a tenth of the remaining gap each frame: from 0
            // toward 180 it turns 18, then 16.2, and so on.
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y - (transform.eulerAngles.y - angulo) / velRotacion, transform.eulerAngles.z);
            // Gravity accumulates in y. On the ground y restarts at 0 each frame, so the small
            // downward pull keeps the controller touching the ground.
            moveDirection.y = moveDirection.y - gravity * Time.deltaTime;
            controller.Move(moveDirection * Time.deltaTime);
        }
    }

    public virtual void OnGUI() {
        if (miGUI) GUI.skin = miGUI;
        GUI.Box(new Rect(20, 10, 165f, 60f), imgbox01);
        GUI.Label(new Rect(55, 20, 100f, 20f), "Vida: " + GeneralVar.vida);
        GUI.Label(new Rect(55, 40, 100f, 20f), "Diamantes: " + GeneralVar.monedas);
        GUI.Box(new Rect(170, 10, 165f, 60f), imgbox02);
        GUI.Label(new Rect(205, 30, 100f, 30f), "Tiempo: " + tiempo.ToString("f2"));
        if (muerte) {
            GUI.Box(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 50, 200f, 100f), img);
            // Retry costs one life, returns to the checkpoint with full life, lowers the death
            // clip's layer and sets static flags on Sol, skybox01 and Up.
            if (GeneralVar.vida > 0) {
                if (GUI.Button(new Rect(Screen.width / 2 - 75, Screen.height / 2 + 60, 150f, 40f), img1)) {
                    GeneralVar.vida--;
                    transform.position = checkpoint.position;
                    muerte = false;
                    playerAlive = true;
                    life = 100;
                    animation["morir"].layer = 0;
                    Sol.luz2 = true;
                    skybox01.sky2 = true;
                    Up.ascensoDesactivo = true;
                }
            } else if (GeneralVar.vida == 0) {
                if (GUI.Button(new Rect(Screen.width / 2 - 163, Screen.height / 2 + 60, 150f, 40f), img3)) {
                    Application.LoadLevel("escena01");
                    muerte = false;
                    life = 100;
                    GeneralVar.vida = 2;
                    animation["morir"].layer = 0;
                }

                // Subtracting -20 places this button 20 pixels right of center; at width 800 it
                // sits at x 420 and the restart button at 237.
                if (GUI.Button(new Rect(Screen.width / 2 - -20, Screen.height / 2 + 60, 150f, 40f), img2)) {
                    Application.LoadLevel("escena00menu");
                    animation["morir"].layer = 0;
                }
            }
        }
    }

    public virtual void OnTriggerEnter(Collider otro) {
        // Every check is a separate if; these hazards only zero life, and Morir follows in Update.
        if (otro.tag == "Vacio") life = 0;
        if (otro.tag == "bala") life = 0;
        if (otro.tag == "crash") life = 0;
        if (otro.tag == "crash2") life = 0;
        if (otro.tag == "crash3") life = 0;
        if (otro.tag == "Monedas") {
            GeneralVar.monedas++;
            Destroy(otro.gameObject);
            audio.clip = Snd3;
            audio.Play();
        }

        // Stomping an enemy bounces the player by jumpSpeed, destroys the trigger and marks that
        // enemy dead, so it respawns after the player next dies.
        if (otro.tag == "muerteEnemigo01") {
            moveDirection.y = jumpSpeed;
            Destroy(otro.gameObject);
            enemigoAlive1 = false;
            Enemy01.destruir = true;
            audio.clip = Snd2;
            audio.Play();
        }

        if (otro.tag == "muerteEnemigo02") {
            moveDirection.y = jumpSpeed;
            Destroy(otro.gameObject);
            enemigoAlive2 = false;
            Enemy01.destruir = true;
            audio.clip = Snd2;
            audio.Play();
        }

        if (otro.tag == "muerteEnemigo03") {
            moveDirection.y = jumpSpeed;
            Destroy(otro.gameObject);
            enemigoAlive3 = false;
            Enemy01.destruir = true;
            audio.clip = Snd2;
            audio.Play();
        }

        if (otro.tag == "muerteEnemigo01b") life = 0;
        if (otro.tag == "Checkpoint") {
            checkpoint.position = otro.gameObject.transform.position;
            Destroy(otro.gameObject);
            Destroy(letrero.gameObject);
        }

        if (otro.tag == "lvl2") {
            Application.LoadLevel("escena02");
            Destroy(otro.gameObject);
        }

        if (otro.tag == "Checkpoint2") {
            checkpoint.position = otro.gameObject.transform.position;
            Destroy(otro.gameObject);
        }

        if (otro.tag == "lvl3") {
            Application.LoadLevel("escena03finish");
            Destroy(otro.gameObject);
        }

        if (otro.tag == "lvl3b") {
            Application.LoadLevel("escena03b");
            Destroy(otro.gameObject);
        }

        if (otro.tag == "lvl4") {
            Application.LoadLevel("escena04");
            Destroy(otro.gameObject);
        }

        if (otro.tag == "activadorCrash") Crash.Aplastar = true;
        if (otro.tag == "activadorCrash2") Crash2.Aplastar = true;
        if (otro.tag == "activadorCrash3") Crash3.Aplastar = true;
        // Only while Horizontal is positive. This writes the raw quaternion x component, not an
        // angle, to tilt the player, and the nivelar tags set it back to 0.
        if ((otro.tag == "bajar") && !(Input.GetAxis("Horizontal") <= 0)) {
            Quaternion rotacion = transform.localRotation;
            rotacion.x = 0.3f;
            transform.localRotation = rotacion;
        }

        if (otro.tag == "nivelar1") {
            Quaternion rotacion = transform.localRotation;
            rotacion.x = 0;
            transform.localRotation = rotacion;
        }

        if (otro.tag == "nivelar2") {
            Quaternion rotacion = transform.localRotation;
            rotacion.x = 0;
            transform.localRotation = rotacion;
        }

        if (otro.tag == "SolAnim") {
            Sol.luz = true;
            skybox01.sky1 = true;
        }

        // Boss1a starts the boss walk loop and clears Boss1.mover; Boss1b triggers one strike.
        if (otro.tag == "Boss1a") {
            Boss1.action1 = true;
            Boss1.mover = false;
        }

        if (otro.tag == "Boss1b") Boss1.action2 = true;
    }

    /// <summary>
    /// Layer 3 lets the death clip override the layer-0 walk and idle crossfades. Clearing
    /// playerAlive lets Update respawn stomped enemies, and the crash and boss flags reset.
    /// </summary>
    public virtual void Morir() {
        animation.CrossFade("morir");
        animation["morir"].layer = 3;
        muerte = true;
        playerAlive = false;
        audio.clip = Snd4;
        audio.Play();
        Crash.Aplastar = false;
        Crash2.Aplastar = false;
        Crash3.Aplastar = false;
        Boss1.mover = true;
    }

    /// <summary>
    /// Falls back to an object tagged Respawn and caches it; with none assigned, all three enemies
    /// share that spawn point. Resetting the flag makes the spawn happen once per death.
    /// </summary>
    public virtual void RespawnEnemigo1() {
        if (respawnM41 == null) {
            respawnM41 = GameObject.FindWithTag("Respawn");
        }
        Instantiate(respawn1Prefab, respawnM41.transform.position, respawnM41.transform.rotation);
        enemigoAlive1 = true;
        Enemy01.destruir = false;
    }

    public virtual void RespawnEnemigo2() {
        if (respawnM42 == null) {
            respawnM42 = GameObject.FindWithTag("Respawn");
        }
        Instantiate(respawn2Prefab, respawnM42.transform.position, respawnM42.transform.rotation);
        enemigoAlive2 = true;
        Enemy01.destruir = false;
    }

    public virtual void RespawnEnemigo3() {
        if (respawnM43 == null) {
            respawnM43 = GameObject.FindWithTag("Respawn");
        }
        Instantiate(respawn3Prefab, respawnM43.transform.position, respawnM43.transform.rotation);
        enemigoAlive3 = true;
        Enemy01.destruir = false;
    }

    public virtual void Main() {
    }
}

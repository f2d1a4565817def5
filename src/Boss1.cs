/*
 * Drives a boss that walks along its local forward axis with a CharacterController, with its clips
 * steered by static flags that Controlplayer sets from its own triggers. Update reads the flags
 * first. Then, on every frame, it crossfades to idle, sets angulo to 180 and mover back to true,
 * rebuilds the walk vector when grounded, eases its yaw toward angulo and applies gravity before
 * moving. Triggers tagged cuboT3 and cuboT4 snap the yaw to 0 or 180 to turn it around.
 */
using UnityEngine;

[System.Serializable]
public class Boss1 : MonoBehaviour
{


    public int angulo;

    public float speed = 5f;

    public float gravity = 10f;

    public Transform cuboT3;

    public Transform cuboT4;

    public int velRotacion = 10;

    [System.NonSerialized]
    public static bool destruir;

    [System.NonSerialized]
    public static bool action1;

    [System.NonSerialized]
    public static bool action2;

    [System.NonSerialized]
    public static bool mover;

    private CharacterController controller;

    private Vector3 moveDirection = Vector3.zero;

    public Boss1() {
    }

    static Boss1() {
    }

    public virtual void Start() {
        animation["idleBoss1"].wrapMode = WrapMode.Loop;
        animation["CaminarBoss1"].wrapMode = WrapMode.Loop;
        animation["GolpearBoss1"].wrapMode = WrapMode.Once;
        animation["GolpearSueloBoss1"].wrapMode = WrapMode.Once;
    }

    public virtual void Update() {
        if (action1) {
            animation.CrossFade("CaminarBoss1");
            animation.Play("CaminarBoss1");
        }

        // action2 is cleared at once, so each Boss1b trigger in Controlplayer starts the strike
        // clip a single time.
        if (action2) {
            animation.CrossFade("GolpearBoss1");
            animation.Play("GolpearBoss1");
            action2 = false;
        }

        // When Controlplayer clears mover, this frame restores speed to 5. Because mover is set
        // true again below, Speed() can zero the speed on the next frame if idle is playing.
        if (mover) Speed();
        if (!mover) speed = 5;
        if (destruir) destruir = false;
        transform.position = new Vector3(0, transform.position.y, transform.position.z);
        controller = GetComponent<CharacterController>();
        animation.CrossFade("idleBoss1");
        angulo = 180;
        mover = true;
        if (controller.isGrounded) {
            moveDirection = new Vector3(0, 0, 5);
            moveDirection = transform.TransformDirection(moveDirection);
            moveDirection *= speed;
        }

        if (moveDirection.z > 0) angulo = 0;
        if (moveDirection.z < 0) angulo = 180;
        transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y - (transform.eulerAngles.y - angulo) / velRotacion, transform.eulerAngles.z);
        moveDirection.y = moveDirection.y - gravity * Time.deltaTime;
        controller.Move(moveDirection * Time.deltaTime);
    }

    public virtual void OnTriggerEnter(Collider otro) {
        if (otro.tag == "cuboT3") {
            Quaternion rotacion = transform.localRotation;
            rotacion.eulerAngles = new Vector3(rotacion.eulerAngles.x, 0, rotacion.eulerAngles.z);
            transform.localRotation = rotacion;
        }

        if (otro.tag == "cuboT4") {
            Quaternion rotacion = transform.localRotation;
            rotacion.eulerAngles = new Vector3(rotacion.eulerAngles.x, 180, rotacion.eulerAngles.z);
            transform.localRotation = rotacion;
        }
    }

    public virtual void Speed() {
        if (animation.IsPlaying("idleBoss1")) speed = 0;
    }

    public virtual void Main() {
    }
}

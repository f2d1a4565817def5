/*
 * Spins a coin: Start loops the rotarMoneda clip on layer 5, and Update crossfades to it each
 * frame while moveDirection.z is zero.
 */
using UnityEngine;

[System.Serializable]
public class ControlMonedas : MonoBehaviour
{


    private Vector3 moveDirection = Vector3.zero;

    public ControlMonedas() {
    }

    public virtual void Start() {
        animation["rotarMoneda"].wrapMode = WrapMode.Loop;
        animation["rotarMoneda"].layer = 5;
    }

    public virtual void Update() {
        if (moveDirection.z == 0) {
            animation.CrossFade("rotarMoneda");
            animation["rotarMoneda"].layer = 5;
        }
    }

    public virtual void Main() {
    }
}

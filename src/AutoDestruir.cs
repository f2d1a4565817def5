/*
 * Destroys any object tagged "bala" that enters this object's trigger; every other method is
 * empty.
 */
using UnityEngine;

[System.Serializable]
public class AutoDestruir : MonoBehaviour
{

    public AutoDestruir() {
    }

    public virtual void Start() {
    }

    public virtual void Update() {
    }

    public virtual void OnTriggerEnter(Collider otro) {
        if (otro.tag == "bala") Destroy(otro.gameObject);
    }

    public virtual void Main() {
    }
}

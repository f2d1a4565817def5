/*
 * Makes this camera follow the object tagged Player: each frame it takes the player's z plus x and
 * y plus y, keeping its own x.
 */
using UnityEngine;

[System.Serializable]
public class ControlCamOrto : MonoBehaviour
{

    public Transform player;

    public int y = 1;

    public int x = 1;

    public ControlCamOrto() {
    }

    public virtual void Start() => player = GameObject.FindGameObjectWithTag("Player").transform;

    public virtual void Update() {
        transform.position = new Vector3(transform.position.x, transform.position.y, player.position.z + x);
        transform.position = new Vector3(transform.position.x, player.position.y + y, transform.position.z);
    }

    public virtual void Main() {
    }
}

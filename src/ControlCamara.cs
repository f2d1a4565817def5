/*
 * Follows the Player-tagged object at the player's z plus x and y plus y. Start finds the player
 * before waiting out the audio clip's length, so Update can track it at once.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ControlCamara : MonoBehaviour
{

    public Transform player;

    public int y = 1;

    public int x = 1;

    public ControlCamara() {
    }

    public virtual IEnumerator Start() {
        player = GameObject.FindGameObjectWithTag("Player").transform;
        yield return new WaitForSeconds(audio.clip.length);
    }

    public virtual void Update() {
        transform.position = new Vector3(transform.position.x, transform.position.y, player.position.z + x);
        transform.position = new Vector3(transform.position.x, player.position.y + y, transform.position.z);
    }

    public virtual void Main() {
    }
}

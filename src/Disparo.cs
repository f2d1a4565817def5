/*
 * Fires a copy of the Arma rigidbody from PuntoDisparo every 2 seconds, starting at once, at 50
 * units per second along this object's local downward axis, and plays a shot sound each time.
 */
using UnityEngine;

[System.Serializable]
public class Disparo : MonoBehaviour
{
public Transform PuntoDisparo;
public Rigidbody Arma;
private float Aceleracion = 1;
	public AudioClip Snd1;
	public void Start() {
	InvokeRepeating("disparo", 0, 2.0f);
}

public void Update () {

	}

public void disparo () {
	Rigidbody bala = null;
		bala=Instantiate (Arma, PuntoDisparo.position, PuntoDisparo.rotation)as Rigidbody;
		bala.velocity = transform.TransformDirection(new Vector3(0,-50,0));
		audio.clip=Snd1;
    	audio.Play();
	}
}

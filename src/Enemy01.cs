/*
 * Walks an enemy CharacterController along its facing on the y-z plane. It turns around at trigger
 * markers tagged cuboT1 and cuboT2 and eases its yaw the same way the player does. The static
 * destruir flag, raised when the player stomps an enemy, makes the first Enemy01 to update play
 * Snd1 and clear the flag.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Enemy01 : MonoBehaviour
{
public int angulo;
public float speed = 10;
public float gravity = 10;
public Transform cuboT1;
public Transform cuboT2;
public int velRotacion = 5;

public AudioClip Snd1;
public static bool destruir;

private CharacterController controller;
private Vector3 moveDirection = Vector3.zero;


	public IEnumerator Start() {
	animation["camCuad"].wrapMode=WrapMode.Loop;
	yield return new WaitForSeconds(audio.clip.length);
}

public void Update () {
	if(destruir==true){
		Snd1Enemigo();
		destruir=false;
	}
	
	Vector3 vecPos = transform.position;
	vecPos.x = 0;
	transform.position = vecPos;
	
	controller = GetComponent<CharacterController>();
	animation.CrossFade("camCuad");
		if (controller.isGrounded) {
    		// Forward speed is 10 times speed: with the default of 10, that is 100 units per
    		// second.
    		moveDirection = new Vector3(0, 0, 10);
    		moveDirection = transform.TransformDirection(moveDirection);
			moveDirection *= speed;

		}
		
// The target yaw comes from the world-z sign of the movement, so it follows whichever way the last
// turn left the enemy facing.
if(moveDirection.z>0){
angulo=0;
}else if(moveDirection.z<0){
angulo=180;
}
		float angActual = transform.eulerAngles.y;
		// Example with velRotacion 5, turning from 180 toward 0: 180 - 180/5 = 144 on the next
		// frame.
		angActual = angActual - ((transform.eulerAngles.y - angulo)/velRotacion);
		Vector3 vecAng = transform.eulerAngles;
		vecAng.y = angActual;
		transform.eulerAngles = vecAng;

	moveDirection.y -= gravity * Time.deltaTime;
	controller.Move(moveDirection * Time.deltaTime);	
}

public void OnTriggerEnter(Collider otro) {

	if(otro.tag == "cuboT1") {
		Quaternion rotacion = transform.localRotation;
		// Snaps yaw to 0 at once, keeping the other two axes, so the enemy walks back the other
		// way.
		rotacion.eulerAngles = new Vector3(rotacion.eulerAngles.x, 0, rotacion.eulerAngles.z);
		transform.localRotation = rotacion;
	}
	if(otro.tag == "cuboT2") {
		Quaternion rotacion = transform.localRotation;
		rotacion.eulerAngles = new Vector3(rotacion.eulerAngles.x, 180, rotacion.eulerAngles.z);
		transform.localRotation = rotacion;
	}
}

public void Snd1Enemigo(){
	audio.clip=Snd1;
    audio.Play();
}

}

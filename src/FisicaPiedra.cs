/*
 * Plays Snd1 once at start. Each frame it converts moveDirection to world space, scales it by
 * speed, and uses its components to set speed to 7, gravity to 0 and angulo to 0 or 180.
 */
using UnityEngine;

[System.Serializable]
public class FisicaPiedra : MonoBehaviour
{

	public float pushPower = 2.0f;
	public float speed = 1;
	public float gravity;
	public int angulo;
	private Vector3 moveDirection = Vector3.zero;
	public AudioClip Snd1;

    public void Start() {
    	audio.clip=Snd1;
    	audio.Play();
    }
public void Update () {
		

		moveDirection = transform.TransformDirection(moveDirection);
		moveDirection *= speed;
		if (moveDirection.z!=0){
		speed=7;
		}
		if (moveDirection.y!=0){
		gravity=0;
		}
	
		moveDirection.y -= gravity * Time.deltaTime;
		
		if(moveDirection.z>0){
angulo=0;
}else if(moveDirection.z<0){
angulo=180;
}

	}
}

/*
 * Lift platform: when the player enters its trigger, a static flag is raised, and the next Update
 * plays the rise animation, parents the player to the platform and enables its Controlplayer.
 * Leaving the trigger plays the return animation and unparents the player.
 */
using UnityEngine;

public class Up : MonoBehaviour {

	public static bool ascensoActivo;
	public static bool ascensoDesactivo;
	public GameObject player;
	
	// Update is called once per frame
	void Update () {
	
		if (ascensoActivo){
			if (player)
			{
			// ClampForever holds the final frame, so the platform stays raised.
			animation["ascenso"].wrapMode = WrapMode.ClampForever;
			animation.Play("ascenso");
			player.transform.parent = transform;
			player.GetComponent<Controlplayer>().enabled = true;
			}
			ascensoActivo=false;
		}
		
		if (ascensoDesactivo){
			if (player)
			{
			animation["ascenso00"].wrapMode = WrapMode.Once;
			animation.Play("ascenso00");
			player.transform.parent = null;
			}
			ascensoDesactivo=false;
		}
	}
	
	void OnTriggerEnter (Collider player){
		
		if (player.CompareTag("Player")){
			ascensoActivo=true;
		}
	}
	
	void OnTriggerExit (Collider player){
		
		if (player.CompareTag("Player")){
			ascensoDesactivo=true;
		}
	}
	
}

/*
 * Plays a one-shot skybox animation when one of two static flags is raised elsewhere, clearing the
 * flag so it plays once per request.
 */
using UnityEngine;


public class skybox01 : MonoBehaviour {
	
	public static bool sky1;
	public static bool sky2;
	
	// Update is called once per frame
	void Update () {
	
	if(sky1){
		animation["skyboxAnimBoss1"].wrapMode=WrapMode.Once;
		animation.Play("skyboxAnimBoss1");
		sky1=false;
	}
	if(sky2){
		animation["skyboxAnimBoss0"].wrapMode=WrapMode.Once;
		animation.Play("skyboxAnimBoss0");
		sky2=false;
	}	
	}
}

/*
 * Plays a one-shot sun animation when another script raises one of the two static flags, then
 * clears that flag.
 */
using UnityEngine;

public class Sol : MonoBehaviour {
	
	public static bool luz;
	public static bool luz2;

	// Update is called once per frame
	void Update () {
	
	if(luz){
		animation["Sol01"].wrapMode=WrapMode.Once;
		animation.Play("Sol01");
		luz=false;
	}
	if(luz2){
		animation["Sol00"].wrapMode=WrapMode.Once;
		animation.Play("Sol00");
		luz2=false;
		}
	}
}

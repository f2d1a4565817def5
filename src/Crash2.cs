/*
 * Plays the one-shot aplastar2 animation and the rock sound when the static Aplastar flag is set,
 * then clears the flag every frame, so each set triggers once.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Crash2 : MonoBehaviour
{
	public static bool Aplastar;
	
	public AudioClip SndRock;

public IEnumerator Start() {


	yield return new WaitForSeconds(audio.clip.length);
}

public void Update () {
	if ( Aplastar == true ){
	animation[ "aplastar2" ].wrapMode = WrapMode.Once;
	animation.Play ("aplastar2");

	audio.clip=SndRock;
    audio.Play();
    }
   	Aplastar = false;

}
}

using UnityEngine;

public class MonoFinale : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Looped and sped up to four times so the run cycle repeats for as long as this screen is
		// shown.
		animation["correr"].wrapMode = WrapMode.Loop;
		animation.CrossFade("correr");
		animation["correr"].speed=4;
	}
	// Update is called once per frame
	void Update () {
	}
}

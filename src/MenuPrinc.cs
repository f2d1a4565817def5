/*
 * Main menu that draws a background box and four image buttons. They start the first level, quit
 * the application, or open one of two web pages, and the first two also set and play a sound clip.
 */
using UnityEngine;
using System.Collections;

public class MenuPrinc : MonoBehaviour {
	
	public GUISkin miGUI;
	public Texture2D img;
	public Texture2D img1;
	public Texture2D img2;
	public Texture2D img3;
	public Texture2D img4;

	public string info;
	public AudioClip snd1;
	public AudioClip snd2;
	
	// Use this for initialization
	IEnumerator Start () {
	
		// Start runs as a coroutine that waits for the length of the attached audio source's
		// current clip.
		yield return new WaitForSeconds(audio.clip.length);
	}
	
	// Update is called once per frame
	void Update () {
	
		foreach (Touch toque in Input.touches){	
		if (Input.GetTouch(0).phase == TouchPhase.Began)
    	OnGUI();
		}
	}
	
	void OnGUI () {
	
		if(miGUI)
		GUI.skin = miGUI;	
		
		GUI.Box (new Rect(Screen.width/2-350,(Screen.height/2-200),700,400),img);
		
		// Each button rect is offset from screen center, and subtracting a negative value moves it
		// right or down; this one sits 30 pixels below center.
		if (GUI.Button (new Rect (Screen.width/2-0,Screen.height/2-(-30),150,40), img1))
		{
			
			Application.LoadLevel("escena01");
			audio.clip=snd1;
			audio.Play();
		}		
		if (GUI.Button (new Rect (Screen.width/2-140,Screen.height/2-(-30),150,40), img2)){
			
			audio.clip=snd2;
			audio.Play();
			Application.Quit();
			
		}
		
		
			if (GUI.Button (new Rect (Screen.width/2-(-150),Screen.height/2-(-10),80,70), img3)){
			Application.OpenURL("http://www.facebook.com/example.author");
		
 		}
			if (GUI.Button (new Rect (Screen.width/2-220,Screen.height/2-(-10),80,70), img4)){
			Application.OpenURL("http://studio.example/");
		
		}
		

		
	}
}

/*
 * Draws an end screen with a centered image box and three image buttons: one returns to the menu
 * scene, and two open external web pages.
 */
using UnityEngine;

public class GranFinale : MonoBehaviour {
	
	public GUISkin miGUI;
	public Texture2D img;
	public Texture2D img1;
	public Texture2D img2;
	public Texture2D img3;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Input.touchCount > 0)
        if (Input.GetTouch(0).phase == TouchPhase.Began)
        OnGUI();
	
	}
	
	void OnGUI () {
	
		if(miGUI)
		GUI.skin = miGUI;	
		
		// The 700 by 450 box is centered on the screen, so on a 1280 by 720 screen it starts at
		// 290,135.
		GUI.Box (new Rect(Screen.width/2-350,(Screen.height/2-225),700,450),img);
		
		// Subtracting a negative offset puts this button 85 pixels below screen center.
		if (GUI.Button (new Rect (Screen.width/2-75,Screen.height/2-(-85),150,40), img1)){
			Application.LoadLevel("escena00menu");
		
		}
			if (GUI.Button (new Rect (Screen.width/2-(-140),Screen.height/2-(-55),80,70), img2)){
			Application.OpenURL("http://www.facebook.com/example.author");
		
		}
			if (GUI.Button (new Rect (Screen.width/2-220,Screen.height/2-(-55),80,70), img3)){
			Application.OpenURL("http://studio.example/");
		
		}
	}
}

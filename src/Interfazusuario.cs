/*
 * Pauses the game on Escape and, while paused, shows a panel with a resume button and a
 * return-to-menu button.
 */
using UnityEngine;

public class Interfazusuario : MonoBehaviour {
	
	public int salud=100;
	public bool pausado;
	public GUISkin miGUI;
	public Texture2D img;
	public Texture2D img1;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Escape toggles the flag. Unpausing restores time here, but pausing only sets the flag,
		// and OnGUI then freezes time.
		if (Input.GetKeyDown(KeyCode.Escape)){
			if(pausado){
			pausado=false;
			Time.timeScale=1;
			} 
			else {
			pausado=true;
			}
		}
	}
	
	void OnGUI () {
	
		if(miGUI)
		GUI.skin = miGUI;
			
		if(pausado){
		Time.timeScale = 0;	
		GUI.Box (new Rect(Screen.width/2-200,Screen.height/2-200,400,400),string.Empty);
		
		if (GUI.Button (new Rect (Screen.width/2-0,Screen.height/2-(-115),150,40), img1)){
		pausado= false;
		Time.timeScale = 1;
		}
		
		if (GUI.Button (new Rect (Screen.width/2-150,Screen.height/2-(-115),150,40), img)){
			Application.LoadLevel("escena00menu");
			// Time scale is global, so it is reset here to keep the menu scene from starting
			// frozen.
			Time.timeScale = 1;
		}
		
		}
		
	}
}

/*
 * Drives a side-scrolling player with a CharacterController held at x = 0. Each frame it reads
 * keyboard axes and on-screen touch buttons into a world-space moveDirection, then applies gravity
 * and moves. Trigger contacts can zero life, collect coins, stomp enemies, move the checkpoint,
 * load scenes or raise static flags read by Crash, Boss1, Sol and others. When life reaches zero,
 * Morir sets muerte, which stops Update's movement and makes OnGUI show retry or quit buttons; a
 * retry spends one GeneralVar.vida and returns the player to the checkpoint. Cameras, checkpoint
 * and animation modes are set up only after Start's wait for the audio clip ends.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Controlplayer2 : MonoBehaviour
{

	public float speed = 15;
	public float jumpSpeed = 15;
	public float gravity = 14;
	private bool izquierda;
	private bool rotar;
	/// <summary>
	/// Target yaw in degrees, 0 or 180; Update eases the actual yaw toward it.
	/// </summary>
	public int angulo;
	/// <summary>
	/// Divisor for the easing step: each frame closes 1/velRotacion of the remaining yaw gap.
	/// </summary>
	public int velRotacion = 10;
	public int life = 100;
	/// <summary>
	/// True from Morir until a retry or restart in OnGUI; while set, Update skips all movement and
	/// OnGUI shows the death panel.
	/// </summary>
	private bool muerte;
	private bool deadCam;
	/// <summary>
	/// Seconds accumulated only while muerte is false, shown by OnGUI.
	/// </summary>
	private float tiempo;
	public Transform checkpoint;
	public Transform respawn;
	public Transform lvl2;
	public Transform actCrash;
	public Transform bajada;
	public Transform nivelada;
	
	public Texture2D img;
	public Texture2D img1;
	public Texture2D img2;
	public Texture2D img3;
	public Texture2D imgbox01;
	public Texture2D imgbox02;
	public GUITexture imgHUD;
	public GUITexture imgHUD1;
	public GUITexture imgHUD2;
	public GUITexture imgHUD3;
	public GUITexture imgHUD4;
	public GUITexture imgHUD5;
	public GUISkin miGUI;
	public GUISkin miGUI2;
	public Transform letrero;
	public AudioClip Snd1;
	public AudioClip Snd2;
	public AudioClip Snd3;
	public AudioClip Snd4;

	public GameObject respawn1Prefab;
	public GameObject respawn2Prefab;
	public GameObject respawn3Prefab;
	public GameObject respawnM41;
	public GameObject respawnM42;
	public GameObject respawnM43;
	public bool enemigoAlive1 = true;
	public bool enemigoAlive2 = true;
	public bool enemigoAlive3 = true;
	public bool playerAlive = true;
	public Camera cam;
	public Camera cam1;



	private CharacterController controller;
	private Vector3 moveDirection = Vector3.zero;

public IEnumerator Start() {

	// Setup waits for the length of the current clip first, so until then cam, checkpoint and the
	// animation wrap modes keep their scene values.
	yield return new WaitForSeconds(audio.clip.length);
    	cam.enabled = true; 
    	cam1.enabled = false;     	

	controller = GetComponent<CharacterController>();
	// The checkpoint transform starts at the spawn point; triggers tagged Checkpoint and
	// Checkpoint2 move it later.
	checkpoint.position = transform.position;
	
    animation["idle"].wrapMode = WrapMode.Loop;
    animation["jump"].wrapMode = WrapMode.Loop;
    animation["morir"].wrapMode = WrapMode.Default;
    animation["walking"].wrapMode = WrapMode.Loop;
    animation["correr"].wrapMode = WrapMode.Loop;

	animation["walking"].speed = 2;
    animation["jump"].speed = 2;
    animation["correr"].speed = 4;
}

public void Update() {

	// Enemies stomped earlier come back only while the player is dead; each respawn sets its flag
	// back to true, so each stomped enemy comes back once.
	if(!playerAlive &&!enemigoAlive1)	RespawnEnemigo1();
	if(!playerAlive &&!enemigoAlive2)	RespawnEnemigo2();
	if(!playerAlive &&!enemigoAlive3)	RespawnEnemigo3();

	if(muerte==false){
		// Exactly 100 coins trade for one extra life and the counter restarts at 0.
		if(GeneralVar.monedas==100){
			GeneralVar.vida=GeneralVar.vida+1;
			GeneralVar.monedas=0;
		}
		
	// Morir sets muerte, but the rest of this frame's movement still runs.
	if(life <= 0) Morir();

	tiempo = tiempo + Time.deltaTime;


	Vector3 vecPos = transform.position;
	// Forcing x to 0 keeps the player on the y-z plane.
	vecPos.x = 0;
	transform.position = vecPos;


	controller = GetComponent<CharacterController>();

	if (controller.isGrounded) {
    	// Only the size of the axis is used: the player always moves along its own forward, and
    	// left or right comes from turning to angulo 180 or 0.
    	moveDirection = new Vector3(0, 0, Mathf.Abs(Input.GetAxis("Horizontal")));
    	moveDirection = transform.TransformDirection(moveDirection);
		moveDirection *= speed;
		
		//.......................................CODIGO PARA CONTROL-TOQUE........................
		foreach (Touch finger in Input.touches) {
			
			//........codigo para boton izquierda..............
			if(finger.phase==TouchPhase.Moved && imgHUD.HitTest(finger.position)){
				// These touch buttons act only while moveDirection already has a world-z component
				// from the Horizontal axis.
				if(moveDirection.z!=0){
					angulo=180;
					animation.CrossFade("walking");
					speed=15;
				}
			}else if(finger.phase==TouchPhase.Ended) {
				if(imgHUD!=null){
					animation.CrossFade("idle");
				}
			}
			//..............................................

			//.........codigo para boton derecha......................
			if(finger.phase==TouchPhase.Moved && imgHUD1.HitTest(finger.position)){
				if(moveDirection.z!=0){
					angulo=0;
					animation.CrossFade("walking");
					speed=15;
				}
			}else if(finger.phase==TouchPhase.Ended) {
				if(imgHUD1!=null){
					animation.CrossFade("idle");
				}
			}			
			//..............................................
			
			//...................correr.....................
			if(finger.phase==TouchPhase.Moved && imgHUD2.HitTest(finger.position)){
				if(moveDirection.z!=0){
					animation.CrossFade("correr");

					// Layer 5 lets the run animation override the layer-0 walk and idle
					// cross-fades until a touch ends.
					animation["correr"].layer=5;
					gravity=12;
					speed=40; 
				}
			}else if(finger.phase==TouchPhase.Ended &&imgHUD2!=null ) {
    			animation["correr"].layer=0;
				speed=15;
				gravity=14;
			}
			//......................................................
			
			
			//........codigo para boton de salto........
			if(finger.phase==TouchPhase.Began && imgHUD3.HitTest(finger.position)){
					// While airborne, moveDirection is not recomputed, so the jump keeps the
					// horizontal speed it had at takeoff.
					moveDirection.y = jumpSpeed;
    				audio.clip=Snd2;
    				audio.Play();
    		}else if(finger.phase==TouchPhase.Ended) {
				if(imgHUD3!=null){
					animation.CrossFade("idle");
				}
			}
			//..........................................
			if(finger.phase==TouchPhase.Began && imgHUD2.HitTest(finger.position)){
				audio.clip=Snd1;
    			audio.Play();
    		}
    		

    		if(finger.phase==TouchPhase.Began && imgHUD4.HitTest(finger.position)){
    			cam.enabled=false; 
				cam1.enabled=true; 
			}
			
			if(finger.phase==TouchPhase.Began && imgHUD5.HitTest(finger.position)){
				cam.enabled=true; 
				cam1.enabled=false; 
			}
		}


	//....codigo para teclado..............
    	if(Input.GetButton("Orto")){
    		cam.enabled=false; 
			cam1.enabled=true; 
    		
    	}
    	
    	if(Input.GetButton("3d")){
		cam.enabled=true; 
		cam1.enabled=false; 
    	}

	    if (Input.GetButton ("Jump")){
	    	moveDirection.y = jumpSpeed;
	    	audio.clip=Snd2;
	    	audio.Play();
	    }
	    if (Input.GetButtonDown ("Run")){
	    	audio.clip=Snd1;
	    	audio.Play();
	    }
	    
	    if(moveDirection.z!=0){
	    	animation.CrossFade("walking");
	    } else {
	    	animation.CrossFade("idle");
	    }
	    	// Holding Run while moving sets speed to 40 and gravity to 12; releasing restores only
	    	// speed 15, and gravity goes back to 14 on the next airborne frame.
	    	if(Input.GetButton("Run")){
	    		if(moveDirection.z!=0){
	    			animation.CrossFade("correr");
	   				gravity=12;
		    		speed=40; 
	    		}
	    	}else if(Input.GetButtonUp("Run")){
	    			speed=15; 
		   }
	    	
		    


   	}else{
   		// The speed set here only affects the next grounded frame; a running jump keeps its 40
   		// units per second horizontally until landing.
   		animation.CrossFade("jump");
   		speed=15;
   		gravity=14;
	}
	//.......teclado.......
	  	if(Input.GetAxis("Horizontal")>0){
    		angulo=0;
    	}
     	else{
    		if(Input.GetAxis("Horizontal")<0){
    			angulo=180;
    		}

    	}
	
		float angActual = transform.eulerAngles.y;
		// Example with velRotacion 10, turning from 0 toward 180: 0 - (0 - 180)/10 = 18, then 18 +
		// 16.2 = 34.2, each step a tenth of the remaining gap; eulerAngles.y is read back in the
		// range 0 to 360.
		angActual = angActual - ((transform.eulerAngles.y - angulo)/velRotacion);
		Vector3 vecAng = transform.eulerAngles;
		vecAng.y = angActual;
		transform.eulerAngles = vecAng;



	// On grounded frames y was just reset to 0 or jumpSpeed, so this small pull keeps the
	// controller on the ground; with jumpSpeed 15 and gravity 14, a jump peaks after about 1.07
	// seconds.
	moveDirection.y -= gravity * Time.deltaTime;
	controller.Move(moveDirection * Time.deltaTime);
   
	}
}

public void OnGUI(){
	if(miGUI)GUI.skin=miGUI;
	
	// Box
	GUI.Box (new Rect (20, 10, 165, 60),imgbox01);
	GUI.Label(new Rect (55, 20, 100, 20), "Vida: "+GeneralVar.vida);
	GUI.Label(new Rect (55, 40, 100, 20), "Diamantes: "+GeneralVar.monedas);
	
	//..................timer...............
	GUI.Box (new Rect (170, 10, 165, 60),imgbox02);
	GUI.Label(new Rect (205, 30, 100, 30), "Tiempo: "+tiempo.ToString ("f2"));

	if(muerte==true){
		GUI.Box (new Rect (Screen.width/2 - 100, Screen.height/2 -50, 200,100),img);
		// With lives left, a retry button appears; at exactly zero, restart and menu buttons
		// appear; below zero, no button appears.
		if(GeneralVar.vida>0){
    		if (GUI.Button (new Rect (Screen.width/2 - 75, Screen.height/2 +60, 150, 40), img1)){
    			// A retry spends a life, returns to the checkpoint, restores life to 100, puts the
    			// death animation back on layer 0 and raises flags on Sol, skybox01 and Up.
    			GeneralVar.vida = GeneralVar.vida - 1;
    			transform.position = checkpoint.position;
   	 			muerte = false;
   	 			playerAlive= true;
   	 			life = 100;
    			animation["morir"].layer=0;
    			Sol.luz2=true;
    			skybox01.sky2=true;
    			Up.ascensoDesactivo=true;
				
    		}
    	}else if(GeneralVar.vida==0){
			if (GUI.Button (new Rect (Screen.width/2 - 163, Screen.height/2 +60, 150, 40), img3)){
    			// A restart reloads escena01 and resets vida to 2.
    			Application.LoadLevel("escena01");
   	 			muerte = false;
   	 			life = 100;
   	 			GeneralVar.vida=2;
    			animation["morir"].layer=0;
    			
    			
    		}
    		if (GUI.Button (new Rect (Screen.width/2 - -20, Screen.height/2 +60, 150, 40), img2)){
    			Application.LoadLevel("escena00menu");
    			animation["morir"].layer=0;
    		}
    	}

	}

}

public void OnTriggerEnter(Collider otro) {
	// Hazard tags only zero life; the death itself happens when Update next checks life and calls
	// Morir.
	if(otro.tag=="Vacio") life = 0;
	if(otro.tag=="bala") life = 0;
	if(otro.tag=="crash") life = 0;
	if(otro.tag=="crash2") life = 0;
	if(otro.tag=="crash3") life = 0;
	//Todas las opciones de objetos

	if(otro.tag == "Monedas"){
		// This count feeds the 100-coin extra-life rule in Update.
		GeneralVar.monedas ++;
		Destroy(otro.gameObject);
		audio.clip=Snd3;
		audio.Play();
	}
	
	
	if(otro.tag == "muerteEnemigo01") {
		// A stomp bounces the player at jumpSpeed and marks that enemy dead, so it respawns once
		// the player dies. It also sets Enemy01.destruir so that an Enemy01 plays its sound.
		moveDirection.y = jumpSpeed;
		Destroy(otro.gameObject);
		enemigoAlive1=false;
		Enemy01.destruir=true;
		audio.clip=Snd2;
    	audio.Play();
	}
	if(otro.tag == "muerteEnemigo02") {
		moveDirection.y = jumpSpeed;
		Destroy(otro.gameObject);
		enemigoAlive2=false;
		Enemy01.destruir=true;
		audio.clip=Snd2;
    	audio.Play();
	}
	if(otro.tag == "muerteEnemigo03") {
		moveDirection.y = jumpSpeed;
		Destroy(otro.gameObject);
		enemigoAlive3=false;
		Enemy01.destruir=true;
		audio.clip=Snd2;
    	audio.Play();
	}


	if(otro.tag == "muerteEnemigo01b") life = 0;
	if(otro.tag == "Checkpoint"){
		checkpoint.position = otro.gameObject.transform.position;
		Destroy(otro.gameObject);
		// Only the first checkpoint also destroys the letrero sign.
		Destroy(letrero.gameObject);
	}
	if(otro.tag == "lvl2") {
		Application.LoadLevel("escena02");
		Destroy(otro.gameObject);
	}

	if(otro.tag == "Checkpoint2") {
		checkpoint.position = otro.gameObject.transform.position;
		Destroy(otro.gameObject);
	}

	if(otro.tag == "lvl3") {
		Application.LoadLevel("escena03finish");
		Destroy(otro.gameObject);
	}
	
		if(otro.tag == "lvl3b") {
		Application.LoadLevel("escena03b");
		Destroy(otro.gameObject);
	}
		if(otro.tag == "lvl4") {
		Application.LoadLevel("escena04");
		Destroy(otro.gameObject);
	}

	// The matching Crash class plays its crush on its next Update and clears the flag.
	if(otro.tag == "activadorCrash") Crash.Aplastar = true;
	if(otro.tag == "activadorCrash2") Crash2.Aplastar = true;
	if(otro.tag == "activadorCrash3") Crash3.Aplastar = true;
	
	if(otro.tag == "bajar") {
		if(Input.GetAxis("Horizontal")>0){
		Quaternion rot = transform.localRotation;
		// Writes 0.3 straight into the quaternion's x component, tilting the player, but only if
		// the Horizontal axis is positive at the moment of entry.
		rot.x = .3f;
		transform.localRotation = rot;
		}
	}
	
	if(otro.tag == "nivelar1") {
		Quaternion rot = transform.localRotation;
		rot.x = 0;
		transform.localRotation = rot;
	}
	if(otro.tag == "nivelar2") {
		Quaternion rot = transform.localRotation;
		rot.x = 0;
		transform.localRotation = rot;
	}
	
	
	if(otro.tag == "SolAnim") {
		Sol.luz=true;
		skybox01.sky1 = true;
	}
	if(otro.tag == "Boss1a") {
		Boss1.action1 = true;
		Boss1.mover=false;
	}
	if(otro.tag == "Boss1b") {
		Boss1.action2 = true;
	}
}

public void Morir() {
	animation.CrossFade("morir");
	// Layer 3 puts the death animation above the layer-0 animations; OnGUI sets it back to 0 on
	// retry or restart.
	animation["morir"].layer=3;
	muerte = true;
	playerAlive=false;
	audio.clip=Snd4;
    audio.Play();
    
    // Clears pending crusher triggers and lets Boss1 move again.
    Crash.Aplastar = false;
    Crash2.Aplastar = false;
    Crash3.Aplastar = false;
    Boss1.mover=true;
}

public void RespawnEnemigo1(){
	// If no spawn point was assigned, the first object tagged Respawn is used; the other two
	// respawn methods use the same fallback.
	if(respawnM41==null) {
		respawnM41 = GameObject.FindWithTag("Respawn");
	}
	Instantiate(respawn1Prefab, respawnM41.transform.position, respawnM41.transform.rotation);
	enemigoAlive1=true;
	// Clears any pending Enemy01 stomp-sound flag.
	Enemy01.destruir=false;
}
public void RespawnEnemigo2(){
	if(respawnM42==null) {
		respawnM42 = GameObject.FindWithTag("Respawn");
	}
	Instantiate(respawn2Prefab, respawnM42.transform.position, respawnM42.transform.rotation);
	enemigoAlive2=true;
	Enemy01.destruir=false;
}
public void RespawnEnemigo3(){
	if(respawnM43==null) {
		respawnM43 = GameObject.FindWithTag("Respawn");
	}
	Instantiate(respawn3Prefab, respawnM43.transform.position, respawnM43.transform.rotation);
	enemigoAlive3=true;
	Enemy01.destruir=false;
}
}

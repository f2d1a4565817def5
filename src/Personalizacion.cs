/*
 * Character customizer that keeps an idle animation looping while an immediate-mode GUI lets the
 * player pick one of three head items, tint them, scale the head, and set the body's color and
 * texture. Every widget is redrawn on each OnGUI call, and slider values are kept in private
 * fields between calls.
 */
using UnityEngine;

public class Personalizacion : MonoBehaviour {
	
	public MeshRenderer casco;
	public MeshRenderer cascovikingo;
	public MeshRenderer cresta;
	public Transform cabeza;
	
	/// <summary>
	/// Head scale factor, kept between 0.5 and 2.5 by its slider.
	/// </summary>
	private float barra=1.0f;
	public SkinnedMeshRenderer cuerpo;
	/// <summary>
	/// Body color channels run from 0 to 255 and the texture index from 0 to 3; they are stored as
	/// ints, so slider values are truncated.
	/// </summary>
	private int barraR;
	private int barraG;
	private int barraB;
	private int barraT;
	public Texture img;
	public Texture img1;
	public Texture img2;

	// Use this for initialization
	void Start () {
	
		animation["idle"].wrapMode = WrapMode.Loop;
		animation.CrossFade("idle");
		animation["idle"].speed = 0.3f;
		
		// All head items start hidden, so none shows until a button picks one.
		casco.enabled = false;
		cascovikingo.enabled = false;
		cresta.enabled = false;
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI () {
		
		GUI.Box(new Rect(10,10,200,440),"Objetos Cabeza");
		
		// Each item button enables exactly one of the three renderers, while RESET disables all of
		// them.
		if(GUI.Button(new Rect(20,40,50,30), "Casco")){
			casco.enabled = true;
			cascovikingo.enabled = false;
			cresta.enabled = false;		
		}
		
		if(GUI.Button(new Rect(80,40,60,30), "Vikingo")){
			casco.enabled = false;
			cascovikingo.enabled = true;
			cresta.enabled = false;
		}
		
		if(GUI.Button(new Rect(150,40,50,30), "Cresta")){
			casco.enabled = false;
			cascovikingo.enabled = false;
			cresta.enabled = true;
		}
		
		if(GUI.Button(new Rect(20,400,60,30), "RESET")){
			casco.enabled = false;
			cascovikingo.enabled = false;
			cresta.enabled = false;
		}
		
		//barras de color casco y cresta
		
		GUI.Label(new Rect(90,90,200,440),"Colores");
		
		// Color buttons tint all three items, so the chosen color stays when the player switches
		// items.
		if(GUI.Button(new Rect(25,120,50,30), "Azul")){
			casco.material.color = Color.blue;
			cascovikingo.material.color = Color.blue;
			cresta.material.color = Color.blue;
		}
		
		if(GUI.Button(new Rect(85,120,50,30), "Rojo")){
			casco.material.color = Color.red;
			cascovikingo.material.color = Color.red;
			cresta.material.color = Color.red;
		}
		
		if(GUI.Button(new Rect(145,120,50,30), "Verde")){
			casco.material.color = Color.green;
			cascovikingo.material.color = Color.green;
			cresta.material.color = Color.green;
		}
		
		if(GUI.Button(new Rect(15,160,60,30), "Amarillo")){
			casco.material.color = Color.yellow;
			cascovikingo.material.color = Color.yellow;
			cresta.material.color = Color.yellow;
		}
		
		if(GUI.Button(new Rect(85,160,50,30), "Cyan")){
			casco.material.color = Color.cyan;
			cascovikingo.material.color = Color.cyan;
			cresta.material.color = Color.cyan;
		}
		
		if(GUI.Button(new Rect(145,160,60,30), "Gris")){
			casco.material.color = Color.gray;
			cascovikingo.material.color = Color.gray;
			cresta.material.color = Color.gray;
		}
		
		if(GUI.Button(new Rect(20,200,50,30), "Cafe")){
			// Custom colors are given as 0 to 255 channel values divided by 255f, which gives the
			// 0 to 1 range that Color expects.
			casco.material.color = new Color(88/255f,61/255f,0/255f);
			cascovikingo.material.color = new Color(88/255f,61/255f,0/255f);
			cresta.material.color = new Color(88/255f,61/255f,0/255f);
		}
		
		if(GUI.Button(new Rect(80,200,60,30), "Rosado")){
			casco.material.color = new Color(255/255f,86/255f,224/255f);
			cascovikingo.material.color = new Color(255/255f,86/255f,224/255f);
			cresta.material.color = new Color(255/255f,86/255f,224/255f);
		}
		
		if(GUI.Button(new Rect(150,200,50,30), "Blanco")){
			casco.material.color = Color.white;
			cascovikingo.material.color = Color.white;
			cresta.material.color = Color.white;

		}
		
		barra = GUI.HorizontalSlider(new Rect(20,280,180,30), barra,0.5f,2.5f);
		// Using the same factor on every axis keeps the head's proportions.
		cabeza.localScale = new Vector3(barra,barra,barra);
		GUI.Label(new Rect(60,250,200,440),"Tamaño Cabeza");
		
		
		//barras de color cuerpo
		
		GUI.Box(new Rect(800,10,200,440),"Cuerpo");
		GUI.Label(new Rect(865,40,200,440),"Color Cuerpo");
		barraR = (int)GUI.HorizontalSlider(new Rect(820,80,150,30), barraR, 0,255);
		barraG = (int)GUI.HorizontalSlider(new Rect(820,120,150,30), barraG, 0,255);
		barraB = (int)GUI.HorizontalSlider(new Rect(820,160,150,30), barraB, 0,255);
		
		// The body color is overwritten with the slider values on every OnGUI call, and since the
		// sliders start at 0 the body begins black.
		cuerpo.material.color = new Color(barraR/255f,barraG/255f,barraB/255f);
		
		// The cast truncates, so index 3 is reached only at the slider's right end; for example,
		// 2.9 becomes 2 and selects img1.
		barraT = (int)GUI.HorizontalSlider(new Rect(820,200,150,30), barraT,0,3);
		// Index 0 clears the main texture, and 1 to 3 select img, img1 and img2.
		if (barraT==0){	
		cuerpo.materials[0].SetTexture("_MainTex",null);
		}
		if (barraT==1){
		cuerpo.materials[0].SetTexture("_MainTex", img);
		}
		if (barraT==2){
		cuerpo.materials[0].SetTexture("_MainTex", img1);
		}
		if (barraT==3){
		cuerpo.materials[0].SetTexture("_MainTex", img2);
		}
		
	}
}

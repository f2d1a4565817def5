/*
 * Holds lives and coins as statics shared by the player and the HUD. Start loads both from
 * PlayerPrefs (lives default 3, coins 0), the object is kept across scene loads, and both values
 * are saved when the application quits.
 */
using UnityEngine;

[System.Serializable]
public class GeneralVar : MonoBehaviour
{
    /// <summary>
    /// The value 2 holds only until Start loads the stored value.
    /// </summary>
    public static int vida = 2;
    
    static public int monedas;

 public void Start() {
    vida = PlayerPrefs.GetInt("vida",3);
    DontDestroyOnLoad(this);
    monedas = PlayerPrefs.GetInt("monedas",0);
    DontDestroyOnLoad(this);
  }
 public void Awake(){
    DontDestroyOnLoad(this);
  }

     public void OnApplicationQuit() {
        PlayerPrefs.SetInt("vida", vida);
        PlayerPrefs.SetInt("monedas", monedas);
    }
}

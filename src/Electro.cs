/*
 * Turns a shock object on and off in two-second cycles by switching its sprite and collider
 * together, and also backs menu buttons that load the menu scene, open a web page and mute the
 * 'MenuSound' audio.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
[RequireComponent (typeof(AudioSource))]
public class Electro : MonoBehaviour 
{
    public GameObject shock;    
    
    private AudioSource audiosource;
	
    void   Start  () {
		
		// find the AudioSource component on the object named 'MenuSound'
		audiosource = GameObject.Find("MenuSound").GetComponent<AudioSource>();

		
	}
	void Update()
	{
		
		
    // Runs once per frame; Shocked acts only while the sprite is visible.
    StartCoroutine(Shocked());
		
		if(shock.GetComponent<SpriteRenderer> ().enabled == false)
    {  
			
			StartCoroutine(NotShocked());
			
			
			
    }
	}
	
	
	
  
  
  
  
  
  IEnumerator Shocked() 
    {
		
		if(shock.GetComponent<SpriteRenderer> ().enabled == true)
		{
			
			
			yield return new WaitForSeconds(2f);
			// The collider goes off together with the sprite, so a hidden shock no longer
			// collides.
			shock.GetComponent<SpriteRenderer> ().enabled = false;
			
			shock.GetComponent<BoxCollider2D> ().enabled = false;
			
    }
		
    }
	
	IEnumerator NotShocked() 
    {
		
		
		    yield return new WaitForSeconds(2f);
		// This turns the sprite back on, which is what lets Shocked start hiding it again.
		shock.GetComponent<SpriteRenderer> ().enabled = true;
		
		shock.GetComponent<BoxCollider2D> ().enabled = true;
		
    }
	
	
	  public void OnMenu()
    { 
       
        Application.LoadLevel("Menu");
    
    }
	
	
	   public void onrate()
    { 
       
       Application.OpenURL("https://play.google.com/store/apps/details?id=com.QuaviRex.RadicalRider&hl=en");
    
    }
	
	public void ontogglemusic()
    { 
       

		// the exclamation mark represents a boolean reverse in the code below.
		// it toggles the mute state of the sound.
		audiosource.mute = ! audiosource.mute;
    
    }
}

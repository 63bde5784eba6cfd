using UnityEngine;
using System.Collections;

/// <summary>
/// Animated menu button that loads the scene named in st_lvl_name on click or touch.
/// </summary>
public class GARVILIO_animated_gui_script : MonoBehaviour {
	
	public Texture2D[] frames;
	public GUITexture gui_texture;
	
	int index;
	public int currentindex;
	/// <summary>
	/// Must match a scene name in the build settings or the load fails.
	/// </summary>
	public string st_lvl_name;
	
	//frames per second
	private int framesPerSecond = 3;
	
	void Start () {
	}
	
	void Update () {
		// Holds last frame's index so the check below sees the value from before this frame.
		currentindex = index;
		
		//hovering on the player
		if(gui_texture.HitTest(Input.mousePosition)){  //MouseX MouseY 
		//if statement is for avoiding constant looping of the loaded texture
			if(currentindex <= 0){
				//loads textures from an array according to the cuurent frame that should be rendered
				index = (int)(Time.time*framesPerSecond) % frames.Length;
				gui_texture.texture = frames[index];
			}
		//if button pressed
		if(Input.GetMouseButton(0)){
				// GetMouseButton stays true while held, so the load is requested on every frame of
				// the press.
				Application.LoadLevel(st_lvl_name); //loads a new level (scene)
			}
		}else{
			//else run and auto play this frames
			if(index >=0) 
			{gui_texture.texture =frames [index--] ; }
			
			//frames [index--] comes from the array in the inspector: looping trough the array
		}
		
		//	=================================  for  Touch screens of the Tablets  and Phones   ==========


		//check if anything is touched
		if (Input.touchCount > 0) {

				// Touch loads after a one second delay, unlike the instant mouse load.
				if (gui_texture.HitTest (Input.GetTouch(0).position)){
				//lets the other animations catch up after fullscreen touch			

				StartCoroutine ( LoadLevel(1.0f)); 
		

				 //loads a new level (scene)
				//for Touch screens	   
		}//hittest
		
		}//touch count



		
		
	}//update


	/// <summary>
	/// Coroutine started from Update; each touch frame starts another.
	/// </summary>
	private IEnumerator LoadLevel(float waitTime) {
		
		yield return new WaitForSeconds(waitTime);
		Application.LoadLevel(st_lvl_name);

	}

	
}//cs

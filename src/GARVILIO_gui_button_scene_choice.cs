using UnityEngine;
using System.Collections;

/// <summary>
/// Plain level button; the unlock manager enables or disables this component to lock the level.
/// </summary>
public class GARVILIO_gui_button_scene_choice : MonoBehaviour {
	
	public GUITexture gui_texture;
	public string st_lvl_name;
	

	void Start () {
		
	}
	
	void Update () {
		
		if(gui_texture.HitTest(Input.mousePosition)){  //MouseX MouseY

			// Hover and button down are both needed in the same frame.
			if(Input.GetMouseButton(0)){
				Application.LoadLevel(st_lvl_name);  //loads a new level (scene)
				}//input
		}//hittest gui


		//	=================================  for  Touch screens of the Tablets  and Phones   ==========


		//check if anything is touched
		if (Input.touchCount > 0) {

				if (gui_texture.HitTest (Input.GetTouch(0).position)){
				//lets the other animations catch up after fullscreen touch			

				StartCoroutine ( LoadLevel(1.0f)); 
		

				 //loads a new level (scene)
				//for Touch screens	   
		}//hittest
		
		}//touch count





	}//update

    /// <summary>
    /// Delayed load used by the touch path.
    /// </summary>
    private IEnumerator LoadLevel(float waitTime) {
		
		yield return new WaitForSeconds(waitTime);
        Application.LoadLevel(st_lvl_name);  //loads a new level (scene)

	}


}

/*
 * Animated button that sends a click or touch to the tutorial on first use and to level selection
 * after that, storing the choice in PlayerPrefs. Update plays the frame animation forward while
 * the pointer is over the button and rewinds it when the pointer leaves. A mouse press loads the
 * scene at once, while a touch loads it after a one-second coroutine delay.
 */
using UnityEngine;
using System.Collections;

public class GARVILIO_Level_selection_script_to_navigate : MonoBehaviour {
	
	public   Texture2D[] frames;
	public GUITexture gui_texture;
	
	int index;
	public int currentindex;
    int Tutorial_already_loaded_on_device;


	private int framesPerSecond = 3;
	
	
	void Start () {
	}
	
	void Update () {
        // GetInt returns 0 for a key that was never saved, so a fresh install takes the tutorial
        // branch. Once that branch stores 1, later presses go to Level_selection.
        Tutorial_already_loaded_on_device = PlayerPrefs.GetInt("Tutorial_level_already_loaded");
		currentindex = index;

		if(gui_texture.HitTest(Input.mousePosition)){  //MouseX MouseY

            if (currentindex < 1) {
                
				// The frame comes from the clock: at Time.time 2.5 with 4 frames, (int)7.5 % 4 =
				// 3. A new frame is picked only while index is 0 or -1, so any later frame holds
				// until the pointer leaves.
				index = (int)(Time.time * framesPerSecond) % frames.Length;
				gui_texture.texture = frames[index];
			}
		//if button pressed
		if(Input.GetMouseButton(0)){
                if (Tutorial_already_loaded_on_device == 0) {

                    Application.LoadLevel("Tutorial_mode");
                    PlayerPrefs.SetInt("Tutorial_level_already_loaded", 1);
                
                }

                if (Tutorial_already_loaded_on_device == 1) {

                    Application.LoadLevel("Level_selection");
                }
			}
		}else{

            // Away from the button, this shows the current frame and then steps back one frame per
            // Update, stopping once index falls to -1.
            if (index >= 0) { gui_texture.texture = frames[index--]; }
		
			
		}
		        			



        //	=================================  for  Touch screens of the Tablets  and Phones   ==========


        //check if anything is touched
          if (Input.touchCount > 0) {


        if (gui_texture.HitTest (Input.GetTouch(0).position)){
      

            // This starts on each frame that the first touch is over the texture. LoadLevel makes
            // the same tutorial or selection choice after the delay.
            StartCoroutine ( LoadLevel(1.0f));

                 //loads a new level (scene)
             //for Touch screens	   
		}//hittest
		
		}//touch count





	   
	}//update






    private IEnumerator LoadLevel(float waitTime) {

        yield return new WaitForSeconds(waitTime);

        if (Tutorial_already_loaded_on_device == 0) {

            Application.LoadLevel("Tutorial_mode");
            PlayerPrefs.SetInt("Tutorial_level_already_loaded", 1);

        }

        if (Tutorial_already_loaded_on_device == 1) {

            Application.LoadLevel("Level_selection");
        }
    }






}//cs

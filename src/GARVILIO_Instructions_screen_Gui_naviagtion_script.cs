using UnityEngine;

/// <summary>
/// Two-page help screen: page 1 shows controls with a next button, page 2 shows how to play with a
/// back button; the home button works on both.
/// </summary>
public class GARVILIO_Instructions_screen_Gui_naviagtion_script : MonoBehaviour
{
	public GUITexture gui_next;
	public GUITexture gui_back;
	public GUITexture gui_return_home_button;
	public GameObject go_controls_GUI;
	public GameObject go_how_to_play_GUI;
	public int in_page_number=1;
	public AudioClip sound_for_navigation;
	// Use this for initialization
	
	
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// check if the player cleric selected to return to the main menu
		if(gui_return_home_button.HitTest(Input.mousePosition)&&Input.GetMouseButton(0))
		{
			// The scene load is only requested here, so the sound on the next line still starts in
			// this frame.
			Application.LoadLevel("Main_Menu");
			audio.PlayOneShot  (sound_for_navigation);
		}
		// page 1: show the next button
		if(in_page_number==1)
		{
			// Each frame moves both panels at most 2 units per second toward their slots; x 7.7 is
			// in view, x 10 is off to the side, so changing page slides them.
			go_controls_GUI.transform.position= Vector3.MoveTowards((go_controls_GUI.transform.position),new Vector3(7.7f,-0.08f,27f), (2*Time.deltaTime));
			go_how_to_play_GUI.transform.position= Vector3.MoveTowards((go_how_to_play_GUI.transform.position),new Vector3(10f,-0.08f,27), (2*Time.deltaTime));
			gui_next.enabled=true;
			gui_back.enabled=false;
			// if the player have been cliked the button change page. Please note that the button return home doe not need this logic. The player mus always have the option to go home
			if(gui_next.HitTest(Input.mousePosition)&&(Input.GetMouseButton(0)))
			{
				// Next is hidden from this frame on, so holding the button cannot bounce straight
				// back through the page 2 branch in the same frame.
				in_page_number=2;
				audio.PlayOneShot  (sound_for_navigation);
			}
			// Detect touch 0  on the screen
			if(Input.touchCount>0)
			{
				if(gui_next.HitTest(Input.GetTouch(0).position))
				{
					// change page
					in_page_number=2;
					audio.PlayOneShot  (sound_for_navigation);
				}
			}
		}
		// if the page is two show the back button
		if(in_page_number==2)
		{
			// Mirror of page 1: controls slide out to x 10 while how to play slides in to 7.7.
			go_controls_GUI.transform.position= Vector3.MoveTowards((go_controls_GUI.transform.position),new Vector3(10f,-0.08f,27), (2*Time.deltaTime));
			go_how_to_play_GUI.transform.position= Vector3.MoveTowards((go_how_to_play_GUI.transform.position),new Vector3(7.7f,-0.08f,27), (2*Time.deltaTime));
			gui_back.enabled=true;
			gui_next.enabled=false;
			// if the player have been cliked the button change page. Please note that the button return home doe not need this logic. The player mus always have the option to go home
			if(gui_back.HitTest(Input.mousePosition)&&(Input.GetMouseButton(0)))
			{
				in_page_number=1;
				audio.PlayOneShot  (sound_for_navigation);
			}
			// Detect touch 0  on the screen
			if(Input.touchCount>0)
			{
				if(gui_back.HitTest(Input.GetTouch(0).position))
				{
					in_page_number=1;
					audio.PlayOneShot  (sound_for_navigation);
				}
			}
		}
	}
}// end class

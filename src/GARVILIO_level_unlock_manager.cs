/*
 * Locks or unlocks the level 2–9 buttons of a level select screen based on saved progress. Every
 * Update reads the PlayerPrefs ints "Level2" to "Level9". For a value of 0 it disables that
 * button's GARVILIO_gui_button_scene_choice component and greys the child named "GUI Text"; for 1
 * it enables the component and turns the text white. Because the check repeats each frame, a value
 * saved by other code takes effect without any call into this class.
 */
using UnityEngine;

public class GARVILIO_level_unlock_manager : MonoBehaviour {
	
	/// <summary>
	/// Cached copies of the saved flags. Only 0 and 1 change anything; any other value leaves the
	/// button as it was, because the two checks are separate ifs.
	/// </summary>
	private int level_2_unlocked;
	private int level_3_unlocked;
	private int level_4_unlocked;
	private int level_5_unlocked;
	private int level_6_unlocked;
	private int level_7_unlocked;
	private int level_8_unlocked;
	private int level_9_unlocked;
	
	//buttons
	public GUITexture level_2_btn;
	/// <summary>
	/// Each button is expected to carry a GARVILIO_gui_button_scene_choice component and a child
	/// named "GUI Text" that has a GUIText.
	/// </summary>
	public GUITexture level_3_btn;
	public GUITexture level_4_btn;
	public GUITexture level_5_btn;
	public GUITexture level_6_btn;
	public GUITexture level_7_btn;
	public GUITexture level_8_btn;
	public GUITexture level_9_btn;
	
	void Start () {	
	}
	//	
	void Update () {


		// GetInt gives 0 when a key was never saved, so untouched levels start locked.
		level_2_unlocked = PlayerPrefs.GetInt("Level2");
		level_3_unlocked = PlayerPrefs.GetInt("Level3");
			
		level_4_unlocked = PlayerPrefs.GetInt("Level4");
		level_5_unlocked = PlayerPrefs.GetInt("Level5");
		level_6_unlocked = PlayerPrefs.GetInt("Level6");
			
		level_7_unlocked = PlayerPrefs.GetInt("Level7");
		level_8_unlocked = PlayerPrefs.GetInt("Level8");
		level_9_unlocked = PlayerPrefs.GetInt("Level9");		
		
		
		//button2
		if(level_2_unlocked == 0){
			// Disabling the component stops its Update, so the button ignores clicks and touches.
			level_2_btn.GetComponent<GARVILIO_gui_button_scene_choice>().enabled = false;
			
			// Only direct children are searched for the label.
			foreach (Transform child in level_2_btn.transform) {
				// The name match is exact and case-sensitive; a child with any other name keeps
				// its colour.
				if(child.gameObject.name == "GUI Text"){
					// A Color32 alpha of 57 out of 255 is about 22% opacity, which leaves the
					// label a faint grey.
					child.gameObject.GetComponent<GUIText>().color = new Color32(60,57,57,57);
				}//if
			}//foreach
		}
		
		
		if(level_2_unlocked == 1){
			// Re-enabling the component restores click and touch loading of that button's scene.
			level_2_btn.GetComponent<GARVILIO_gui_button_scene_choice>().enabled = true;
			
			foreach (Transform child in level_2_btn.transform) {
				if(child.gameObject.name == "GUI Text"){
					// Color.white is fully opaque, which undoes the faded alpha.
					child.gameObject.GetComponent<GUIText>().color = Color.white;;
				}//if
			}//foreach
		}
		
		//button3
		if(level_3_unlocked == 0){
			// Buttons 3 to 9 repeat the same locked/unlocked pair, each keyed on its own Level
			// number.
			level_3_btn.GetComponent<GARVILIO_gui_button_scene_choice>().enabled = false;
			
			foreach (Transform child in level_3_btn.transform) {
				if(child.gameObject.name == "GUI Text"){
					child.gameObject.GetComponent<GUIText>().color = new Color32(60,57,57,57);
				}//if
			}//foreach
		}
		
		
		if(level_3_unlocked == 1){
			level_3_btn.GetComponent<GARVILIO_gui_button_scene_choice>().enabled = true;
			
			foreach (Transform child in level_3_btn.transform) {
				if(child.gameObject.name == "GUI Text"){
					child.gameObject.GetComponent<GUIText>().color = Color.white;;
				}//if
			}//foreach
		}
		
		//button4
		if(level_4_unlocked == 0){
			level_4_btn.GetComponent<GARVILIO_gui_button_scene_choice>().enabled = false;
			
			foreach (Transform child in level_4_btn.transform) {
				if(child.gameObject.name == "GUI Text"){
					child.gameObject.GetComponent<GUIText>().color = new Color32(60,57,57,57);
				}//if
			}//foreach
		}
		
		
		if(level_4_unlocked == 1){
			level_4_btn.GetComponent<GARVILIO_gui_button_scene_choice>().enabled = true;
			
			foreach (Transform child in level_4_btn.transform) {
				if(child.gameObject.name == "GUI Text"){
					child.gameObject.GetComponent<GUIText>().color = Color.white;;
				}//if
			}//foreach
		}
		
	
		//button5
		if(level_5_unlocked == 0){
			level_5_btn.GetComponent<GARVILIO_gui_button_scene_choice>().enabled = false;
			
			foreach (Transform child in level_5_btn.transform) {
				if(child.gameObject.name == "GUI Text"){
					child.gameObject.GetComponent<GUIText>().color = new Color32(60,57,57,57);
				}//if
			}//foreach
		}
		
		
		if(level_5_unlocked == 1){
			level_5_btn.GetComponent<GARVILIO_gui_button_scene_choice>().enabled = true;
			
			foreach (Transform child in level_5_btn.transform) {
				if(child.gameObject.name == "GUI Text"){
					child.gameObject.GetComponent<GUIText>().color = Color.white;;
				}//if
			}//foreach
		}
		
		//button6
		if(level_6_unlocked == 0){
			level_6_btn.GetComponent<GARVILIO_gui_button_scene_choice>().enabled = false;
			
			foreach (Transform child in level_6_btn.transform) {
				if(child.gameObject.name == "GUI Text"){
					child.gameObject.GetComponent<GUIText>().color = new Color32(60,57,57,57);
				}//if
			}//foreach
		}
		
		
		if(level_6_unlocked == 1){
			level_6_btn.GetComponent<GARVILIO_gui_button_scene_choice>().enabled = true;
			
			foreach (Transform child in level_6_btn.transform) {
				if(child.gameObject.name == "GUI Text"){
					child.gameObject.GetComponent<GUIText>().color = Color.white;;
				}//if
			}//foreach
		}
		
		
		//button7
		if(level_7_unlocked == 0){
			level_7_btn.GetComponent<GARVILIO_gui_button_scene_choice>().enabled = false;
			
			foreach (Transform child in level_7_btn.transform) {
				if(child.gameObject.name == "GUI Text"){
					child.gameObject.GetComponent<GUIText>().color = new Color32(60,57,57,57);
				}//if
			}//foreach
		}
		
		
		if(level_7_unlocked == 1){
			level_7_btn.GetComponent<GARVILIO_gui_button_scene_choice>().enabled = true;
			
			foreach (Transform child in level_7_btn.transform) {
				if(child.gameObject.name == "GUI Text"){
					child.gameObject.GetComponent<GUIText>().color = Color.white;;
				}//if
			}//foreach
		}
		
		//button8
		if(level_8_unlocked == 0){
			level_8_btn.GetComponent<GARVILIO_gui_button_scene_choice>().enabled = false;
			
			foreach (Transform child in level_8_btn.transform) {
				if(child.gameObject.name == "GUI Text"){
					child.gameObject.GetComponent<GUIText>().color = new Color32(60,57,57,57);
				}//if
			}//foreach
		}
		
		
		if(level_8_unlocked == 1){
			level_8_btn.GetComponent<GARVILIO_gui_button_scene_choice>().enabled = true;
			
			foreach (Transform child in level_8_btn.transform) {
				if(child.gameObject.name == "GUI Text"){
					child.gameObject.GetComponent<GUIText>().color = Color.white;;
				}//if
			}//foreach
		}
		
		//button9
		if(level_9_unlocked == 0){
			// Level 9 is the last button handled here; this class has no field for a level 1
			// button, so it changes no such button.
			level_9_btn.GetComponent<GARVILIO_gui_button_scene_choice>().enabled = false;
			
			foreach (Transform child in level_9_btn.transform) {
				if(child.gameObject.name == "GUI Text"){
					child.gameObject.GetComponent<GUIText>().color = new Color32(60,57,57,57);
				}//if
			}//foreach
		}
		
		
		if(level_9_unlocked == 1){
			level_9_btn.GetComponent<GARVILIO_gui_button_scene_choice>().enabled = true;
			
			foreach (Transform child in level_9_btn.transform) {
				if(child.gameObject.name == "GUI Text"){
					child.gameObject.GetComponent<GUIText>().color = Color.white;;
				}//if
			}//foreach
		}
		
		
	}//update

}//cs

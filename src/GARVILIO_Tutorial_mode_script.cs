/*
 * Shows one-time tutorial hint images as the object named "PC" comes near four trigger objects:
 * the key, the locker, the NPC observation point and the exit. The four blocks in Update share one
 * display slot, bl_display_already_in_use, and one timer. A hint claims the slot only when it is
 * free, resets the timer, stays on screen for fl_timer_for_text seconds and then frees the slot.
 * OnGUI draws the current image while bl_GUI_ON is set.
 */
using UnityEngine;

public class GARVILIO_Tutorial_mode_script : MonoBehaviour {
    public GameObject go_key;
    public GameObject go_locker;
    public GameObject go_for_NPC_observation;
    public GameObject go_for_tutorial_end;
    /// <summary>
    /// True while a hint owns the screen; any other hint in range waits until this is cleared.
    /// </summary>
    public bool bl_display_already_in_use;
    GameObject go_PC;
    /// <summary>
    /// Seconds the current hint has been shown. Each hint resets it to 0 when it claims the slot.
    /// </summary>
    float fl_timer;
    float fl_timer_for_text = 9;

    bool bl_display_text_for_key_collection;
    bool bl_display_text_for_locker;
    bool bl_display_text_for_npc_observation;
    bool bl_display_text_for_tutorial_end;


    //gui
    public bool bl_GUI_ON;
    public Texture2D GUI_tutorial_current_image;
    public Texture2D gui_for_key_collection;
    public Texture2D gui_for_locker;
    public Texture2D gui_for_npc;
    public Texture2D gui_for_exit;
    
    void Start () {
	
        go_PC = GameObject.Find("PC");
        
	}

	
	void Update () {





        // Each hint fires at most once: its bl_display_text flag is set when it claims the slot
        // and is never cleared.
        if (!bl_display_text_for_key_collection && Vector3.Distance(go_PC.transform.position, go_key.transform.position) < 4) {
            
            // If another hint is showing, its image, timer and flag are left, so this hint retries
            // next frame.
            if (!bl_display_already_in_use){
            GUI_tutorial_current_image = gui_for_key_collection;
            bl_display_text_for_key_collection = true;
            fl_timer = 0;
            }
            
            // The slot is marked busy even when another hint owns it; that owner's expiry clears
            // it again.
            bl_display_already_in_use = true;
         }



        if (bl_display_text_for_key_collection)
        {

            // All hints share fl_timer; only the hint on screen advances it.
            if (GUI_tutorial_current_image == gui_for_key_collection) fl_timer += Time.deltaTime;

            // With the 9 s limit the hint stays up until fl_timer passes 9, which is about 540
            // frames at 60 fps.
            if (fl_timer <= fl_timer_for_text)
            {
                bl_GUI_ON = true;
            }
            else
            {
                // Frees the slot. The blocks run in a fixed order, so a later hint that is waiting
                // in range can claim the slot in the same frame.
                bl_display_already_in_use = false;
                bl_GUI_ON = false;
            }

        }



        //================================== locker tutorial

        if (!bl_display_text_for_locker && Vector3.Distance(go_PC.transform.position, go_locker.transform.position) < 4)
        {

            if (!bl_display_already_in_use)
            {
                GUI_tutorial_current_image = gui_for_locker;
                bl_display_text_for_locker = true;
                fl_timer = 0;
            }

            bl_display_already_in_use = true;
        }



        if (bl_display_text_for_locker)
        {

            if (GUI_tutorial_current_image == gui_for_locker) fl_timer += Time.deltaTime;

            if (fl_timer <= fl_timer_for_text)
            {
                bl_GUI_ON = true;
            }
            else
            {
                bl_display_already_in_use = false;
                bl_GUI_ON = false;
            }

        }





        //=================================== NPC tutorial

        if (!bl_display_text_for_npc_observation && Vector3.Distance(go_PC.transform.position, go_for_NPC_observation.transform.position) < 4)
        {

            if (!bl_display_already_in_use)
            {
                GUI_tutorial_current_image = gui_for_npc;
                bl_display_text_for_npc_observation = true;
                fl_timer = 0;
            }

            bl_display_already_in_use = true;
        }



        if (bl_display_text_for_npc_observation)
        {

            if (GUI_tutorial_current_image == gui_for_npc) fl_timer += Time.deltaTime;

            if (fl_timer <= fl_timer_for_text)
            {
                bl_GUI_ON = true;
            }
            else
            {
                bl_display_already_in_use = false;
                bl_GUI_ON = false;
            }

        }



        //=============================================================== end of the tutorial
        if (!bl_display_text_for_tutorial_end && Vector3.Distance(go_PC.transform.position, go_for_tutorial_end.transform.position) < 5)
        {

            if (!bl_display_already_in_use)
            {
                GUI_tutorial_current_image = gui_for_exit;
                bl_display_text_for_tutorial_end = true;
                fl_timer = 0;
            }

            bl_display_already_in_use = true;
        }



        if (bl_display_text_for_tutorial_end)
        {

            if (GUI_tutorial_current_image == gui_for_exit) fl_timer += Time.deltaTime;

            if (fl_timer <= fl_timer_for_text)
            {
                bl_GUI_ON = true;
            }
            else
            {
                bl_display_already_in_use = false;
                bl_GUI_ON = false;
            }

        }



	}






    void OnGUI() {
        if (bl_GUI_ON == true)
        {

            // GUI coordinates start at the top left: on a 1920×1080 screen the image is drawn at x
            // 192, y 162, with a size of 1632×270.
            GUI.DrawTexture(new Rect(0.10f * Screen.width, 0.15f * Screen.height, 0.85f * Screen.width, 0.25f * Screen.height), GUI_tutorial_current_image);
        }
    
    
    }

}

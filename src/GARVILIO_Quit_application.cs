using UnityEngine;

/// <summary>
/// Quits the application when the first touch lands on the assigned GUI texture.
/// </summary>
public class GARVILIO_Quit_application : MonoBehaviour {
	public GUITexture tx_for_gui;
	

	void Start () {
	
	}
	
	void Update () {

		//check if anything is touched
		if (Input.touchCount > 0) {
				// Only touch 0 is tested, so a second finger on the button does nothing.
				if (tx_for_gui.HitTest (Input.GetTouch(0).position)){
                    
                    Application.Quit(); //quits application
				}
			}
	}
	
	
}

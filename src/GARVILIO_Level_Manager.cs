using UnityEngine;

/// <summary>
/// Level manager; guards stand still while bl_pause is set.
/// </summary>
public class GARVILIO_Level_Manager : MonoBehaviour {

	public static bool bl_pause;

}

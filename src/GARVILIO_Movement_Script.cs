using UnityEngine;

/// <summary>
/// The player's script on the object "PC"; guards read CurrentState to see whether the player is idle.
/// </summary>
public class GARVILIO_Movement_Script : MonoBehaviour {

	public enum MovementState { Idle }

	public MovementState CurrentState;

}

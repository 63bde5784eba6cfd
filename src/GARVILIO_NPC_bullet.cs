/*
 * Bullet spawned when an NPC fires: it plays its sound, flies straight with a slight random
 * spread, passes fl_damage as "Hit2" to whatever it strikes, and then removes itself.
 */
using UnityEngine;

public class GARVILIO_NPC_bullet : MonoBehaviour {

	//variables
	private float fl_speed = 30;
	private float fl_range = 100;
	private float fl_damage = 40;
	private float fl_accuracy = 1;
	
	public AudioClip bullet_sound;

	
	void Start () {
		audio.PlayOneShot(bullet_sound);
		
		// Lifetime is range divided by speed: 100 / 30 ≈ 3.3 s.
		Destroy(gameObject,fl_range/fl_speed);
		transform.Rotate(Random.Range(-fl_accuracy/2, fl_accuracy/2),Random.Range(-fl_accuracy/2, fl_accuracy/2),0);
		rigidbody.velocity = transform.TransformDirection(0,0,fl_speed);
	}
	

	void Update () {
	
	}
	
	
	void OnCollisionEnter(Collision collision) {

		collision.gameObject.SendMessage("Hit2",fl_damage,SendMessageOptions.DontRequireReceiver);
		Destroy(gameObject);	


	}
}

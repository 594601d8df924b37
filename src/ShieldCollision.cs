/*
 * Handles a shield pickup when a player part enters the trigger while the shield is visible. It
 * plays the pickup clip, hides the shield so it cannot be taken twice, and arms the touched part
 * through the SkinSetter on PlayerTopBody.
 */
using UnityEngine;

public class ShieldCollision : MonoBehaviour {

	GameObject border;
	public AudioClip life;
	DieScript die;
	public GameObject mainCamera;
	GameObject topBody;

	void Start(){
		border = GameObject.Find("BorderLeft");
		die = border.GetComponent<DieScript> ();
		mainCamera = GameObject.Find ("Main Camera");
		topBody = GameObject.Find ("PlayerTopBody");
	}


	void OnTriggerEnter2D (Collider2D other)
	{

		if(other.tag == "Player" && gameObject.GetComponent<Renderer>().enabled == true){
			audio.PlayOneShot (life);
			gameObject.GetComponent<Renderer>().enabled = false;

			if(other.name == "PlayerTopBody"){
				topBody.GetComponent<SkinSetter>().headArmed = true;
			}

			else if(other.name == "PlayerLeftLeg" || other.name == "PlayerLeftLegLong"){
				topBody.GetComponent<SkinSetter>().leftLegArmed = true;
			}

			else{
				// Any other player collider, including both right leg objects, arms the right leg.
				topBody.GetComponent<SkinSetter>().rightLegArmed = true;
			}
		}
	}

}

/*
 * Handles spikes that explode when a visible spike touches a player part. A hit on an armed part
 * only removes that part's armor. A hit on an unarmed part marks the player dead and freezes its
 * body. Update hides the spikes and, after a death, waits 0.8 seconds before setting DieScript's
 * flag and showing the ad banner.
 */
using UnityEngine;

public class SpikesCollision : MonoBehaviour 
{
	public AudioClip explosion;

	DieScript die;

	float explodeTimerStart;

	public GameObject explosionPrefab;

	GameObject player;

	GameObject topBody;
	SkinSetter skin;

	public bool exploded;

	public GameObject mainCamera;

	bool dead = false;

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "Player" && gameObject.GetComponent<Renderer>().enabled == true){

			// Stored so Update can delay the death. For example, a hit at 10.0 s triggers it at
			// 10.8 s or later.
			explodeTimerStart = Time.time;
			exploded = true;

			audio.PlayOneShot (explosion);

			if(other.gameObject.name == "PlayerTopBody"){
				player = other.gameObject;
			}
			else{
				// Leg colliders are children, so their parent carries the Rigidbody2D that gets
				// frozen.
				player = other.transform.parent.gameObject;
			}

			if(other.name == "PlayerTopBody"){
				if(!skin.headArmed){
					dead = true;
				}
				else{
					skin.headArmed = false;
				}
			}
			
			else if(other.name == "PlayerLeftLeg" || other.name == "PlayerLeftLegLong"){
				if(!skin.leftLegArmed){
					dead = true;
				}
				else{
					skin.leftLegArmed = false;
				}
			}
			
			else{
				if(!skin.rightLegArmed){
					dead = true;
				}
				else{
					skin.rightLegArmed = false;
				}
			}


			if(dead)
				player.GetComponent<Rigidbody2D>().isKinematic = true;

			//instantiate explosion prefab on the object
			Instantiate(explosionPrefab, transform.position, transform.rotation);
		}
	}

	void Start(){
		mainCamera = GameObject.Find ("Main Camera");
		topBody = GameObject.Find ("PlayerTopBody");
		die = topBody.GetComponent<DieScript>();
		skin = topBody.GetComponent<SkinSetter>();
	}

	void Update(){
		//if collider collided
		if(exploded){
			//hide spikes
			gameObject.GetComponent<Renderer>().enabled = false;
			//an armed part survived: the spikes come back when their step is recycled
			if(!dead)
				exploded = false;
			//wait
			if(Time.time >= (explodeTimerStart + 0.8f) && explodeTimerStart != 0f && dead){
				// The zero check skips the delay test until a hit has actually recorded a start
				// time.
				die.isDied = true;
				exploded = false;
				mainCamera.GetComponent<AdBanner>().bannerView.Show();
			}
		}
	}
}

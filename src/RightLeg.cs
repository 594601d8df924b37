/*
 * Swaps the short right leg for the long one while the game is not paused. Pressing D or setting
 * rightClicked flips both legs' colliders and renderers, so each trigger switches which leg is
 * active.
 */
using UnityEngine;

public class RightLeg : MonoBehaviour {

	Touch ltouch;
	public Vector3 rightPoint;
	public bool rightClicked;
	public GameObject mainCamera;
	public GameObject longLeg;
	Pause pauseScript;

	void Start () {
		pauseScript = mainCamera.GetComponent<Pause>();
	}

	void Update () {

		if(!pauseScript.isPaused){
			if(Input.GetKeyDown(KeyCode.D) || rightClicked){
			GetComponent <Collider2D>().enabled = !GetComponent <Collider2D>().enabled;
			GetComponent<Renderer> ().enabled = !GetComponent<Renderer> ().enabled;

			longLeg.gameObject.GetComponent<Collider2D> ().enabled = !longLeg.gameObject.GetComponent<Collider2D> ().enabled;
			longLeg.gameObject.GetComponent<Renderer> ().enabled = !longLeg.gameObject.GetComponent<Renderer> ().enabled;
			// Clearing the flag means one click toggles only once, not every frame.
			rightClicked = false;
			}
		}
		
	}
}

/*
 * Chooses the player's sprites from the saved skin number and the current armed and parachute
 * state. Start applies the plain sprites of skin 1 (also used when no Skin key is saved) or skin
 * 2. Update then reapplies sprites every frame from four flags that other scripts set, so a flag
 * change shows on the next frame. The short and long leg of a side share one armed flag, so both
 * always show the same state.
 */
using UnityEngine;


public class SkinSetter : MonoBehaviour {

	/// <summary>
	/// The top body sprite goes on this object's own renderer, and the leg sprites go on these four
	/// objects.
	/// </summary>
	public GameObject PlayerLeftLegObj;
	public GameObject PlayerRightLegObj;
	public GameObject PlayerLeftLongLeg;
	public GameObject PlayerRightLongLeg;

	/// <summary>
	/// Skin 1 set: plain, armed, parachuted and parachuted-armed top body, plus plain and armed
	/// sprites for each short and long leg.
	/// </summary>
	public Sprite PlayerTopBody;
	public Sprite TopArmedSprite;
	public Sprite PlayerTopBodyParashuted;
	public Sprite TopParachuteArmedSprite;
	public Sprite PlayerLeftLeg;
	public Sprite PlayerLeftLegArmed;
	public Sprite PlayerRightLeg;
	public Sprite PlayerRightLegArmed;
	public Sprite PlayerLeftLegLong;
	public Sprite PlayerLeftLegLongArmed;
	public Sprite PlayerRightLegLong;
	public Sprite PlayerRightLegLongArmed;

	/// <summary>
	/// Skin 2 set, laid out the same way as the skin 1 fields above.
	/// </summary>
	public Sprite PlayerTopBody2;
	public Sprite TopArmedSprite2;
	public Sprite PlayerTopBodyParashuted2;
	public Sprite TopParachuteArmedSprite2;
	public Sprite PlayerLeftLeg2;
	public Sprite PlayerLeftLeg2Armed;
	public Sprite PlayerRightLeg2;
	public Sprite PlayerRightLeg2Armed;
	public Sprite PlayerLeftLegLong2;
	public Sprite PlayerLeftLegLong2Armed;
	public Sprite PlayerRightLegLong2;
	public Sprite PlayerRightLegLong2Armed;

	/// <summary>
	/// ShieldCollision sets the armed flags and SpikesCollision clears them, and Update reads all
	/// four every frame.
	/// </summary>
	public bool isSkinParashuted;
	public bool headArmed;
	public bool leftLegArmed;
	public bool rightLegArmed;
				
	// Use this for initialization
	void Start () {
		// A missing Skin key counts as skin 1. Any saved value other than 1 or 2 matches neither
		// branch, so the sprites set in the scene stay as they are.
		if(PlayerPrefs.GetInt("Skin") == 1 || !PlayerPrefs.HasKey("Skin")){
			GetComponent<SpriteRenderer>().sprite = PlayerTopBody;
			PlayerLeftLegObj.GetComponent<SpriteRenderer>().sprite = PlayerLeftLeg;
			PlayerRightLegObj.GetComponent<SpriteRenderer>().sprite = PlayerRightLeg;
			PlayerLeftLongLeg.GetComponent<SpriteRenderer>().sprite = PlayerLeftLegLong;
			PlayerRightLongLeg.GetComponent<SpriteRenderer>().sprite = PlayerRightLegLong;
		}
		else if(PlayerPrefs.GetInt("Skin") == 2){
			GetComponent<SpriteRenderer>().sprite = PlayerTopBody2;
			PlayerLeftLegObj.GetComponent<SpriteRenderer>().sprite = PlayerLeftLeg2;
			PlayerRightLegObj.GetComponent<SpriteRenderer>().sprite = PlayerRightLeg2;
			PlayerLeftLongLeg.GetComponent<SpriteRenderer>().sprite = PlayerLeftLegLong2;
			PlayerRightLongLeg.GetComponent<SpriteRenderer>().sprite = PlayerRightLegLong2;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(PlayerPrefs.GetInt("Skin") == 1 || !PlayerPrefs.HasKey("Skin")){
			//top body
			if(isSkinParashuted && headArmed){
				GetComponent<SpriteRenderer>().sprite = TopParachuteArmedSprite;
			}
			else if(isSkinParashuted == true){
				GetComponent<SpriteRenderer>().sprite = PlayerTopBodyParashuted;
			}
			else if(headArmed){
				GetComponent<SpriteRenderer>().sprite = TopArmedSprite;
			}
			else{
				GetComponent<SpriteRenderer>().sprite = PlayerTopBody;
			}
			
			//left leg
			if(leftLegArmed){
				PlayerLeftLegObj.GetComponent<SpriteRenderer>().sprite = PlayerLeftLegArmed;
				PlayerLeftLongLeg.GetComponent<SpriteRenderer>().sprite = PlayerLeftLegLongArmed;
			}
			else{
				PlayerLeftLegObj.GetComponent<SpriteRenderer>().sprite = PlayerLeftLeg;
				PlayerLeftLongLeg.GetComponent<SpriteRenderer>().sprite = PlayerLeftLegLong;
			}
			
			//right leg
			if(rightLegArmed){
				PlayerRightLegObj.GetComponent<SpriteRenderer>().sprite = PlayerRightLegArmed;
				PlayerRightLongLeg.GetComponent<SpriteRenderer>().sprite = PlayerRightLegLongArmed;
			}
			else{
				PlayerRightLegObj.GetComponent<SpriteRenderer>().sprite = PlayerRightLeg;
				PlayerRightLongLeg.GetComponent<SpriteRenderer>().sprite = PlayerRightLegLong;
			}
		}
		else if(PlayerPrefs.GetInt("Skin") == 2){
			//top body
			if(isSkinParashuted && headArmed){
				// Same four-way choice as skin 1, using the skin 2 sprites.
				GetComponent<SpriteRenderer>().sprite = TopParachuteArmedSprite2;
			}
			else if(isSkinParashuted == true){
				GetComponent<SpriteRenderer>().sprite = PlayerTopBodyParashuted2;
			}
			else if(headArmed){
				GetComponent<SpriteRenderer>().sprite = TopArmedSprite2;
			}
			else{
				GetComponent<SpriteRenderer>().sprite = PlayerTopBody2;
			}
			
			//left leg
			if(leftLegArmed){
				PlayerLeftLegObj.GetComponent<SpriteRenderer>().sprite = PlayerLeftLeg2Armed;
				PlayerLeftLongLeg.GetComponent<SpriteRenderer>().sprite = PlayerLeftLegLong2Armed;
			}
			else{
				PlayerLeftLegObj.GetComponent<SpriteRenderer>().sprite = PlayerLeftLeg2;
				PlayerLeftLongLeg.GetComponent<SpriteRenderer>().sprite = PlayerLeftLegLong2;
			}
			
			//right leg
			if(rightLegArmed){
				PlayerRightLegObj.GetComponent<SpriteRenderer>().sprite = PlayerRightLeg2Armed;
				PlayerRightLongLeg.GetComponent<SpriteRenderer>().sprite = PlayerRightLegLong2Armed;
			}
			else{
				PlayerRightLegObj.GetComponent<SpriteRenderer>().sprite = PlayerRightLeg2;
				PlayerRightLongLeg.GetComponent<SpriteRenderer>().sprite = PlayerRightLegLong2;
			}
		}
	}
}

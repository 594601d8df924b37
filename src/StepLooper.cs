using UnityEngine;

/// <summary>
/// Recycles step panels: when a step hits this trigger it moves down numBGPanels panel heights and
/// gets a new bonus.
/// </summary>
public class StepLooper : MonoBehaviour {
	public int numBGPanels;
	public GameObject[] steps;
	public GameObject[] coins;
	public GameObject[] spikes;
	public GameObject[] backpacks;
    public GameObject step;
	public Vector3 pos;
	public float heightOfBGObject;
	public Transform coin;	//we want to refere to the Coin prefab

	public GameObject[] lifes;

	//coordinates

	Vector3 leftStepPosition;
	Vector3 rightStepPosition;

	Vector3 leftTransformPos;
	Vector3 rightTransformPos;

	Transform tempT;

	private float shiftMax = 0.5f;							//the biggest random shift of a step on the X axis
	private float shiftMin = -0.3f;							//the least random shift of a step on the X axis
	
	//Bonuses and percentage arrays
	private string[] bonuses = new string[]{"Spikes", "Coin", "Shield", "Backpack"};
	/// <summary>
	/// Weights out of 100: rolls 1-15 give Spikes, 16-65 Coin, 66-72 Shield, 73-79 Backpack, and
	/// 80-100 nothing.
	/// </summary>
	private int[] percentage = new int[]{15, 50, 7, 7};		//shield and backpack must be not more than 25

	void Start(){

		steps = GameObject.FindGameObjectsWithTag ("StepParent");	//get all the objects which have StepParent tag
		foreach (GameObject step in steps)
		{
			// A step at y == 1 keeps its layout position.
			if(step.transform.position.y == 1){
				continue;
			}
			//I need to get the proper positions of left and right steps
			leftTransformPos = step.transform.Find("StepLeft").transform.position;	//get position of each step
			// Left steps get x from -3.2 to -4.0 and right steps the mirror, so the gap between
			// them changes.
			leftTransformPos.x = -3.5f - Random.Range(shiftMin, shiftMax);			//set up position on X axis so that it is always secluded from the step
			step.transform.Find("StepLeft").transform.position = leftTransformPos;

			rightTransformPos = step.transform.Find("StepRight").transform.position;//here we also define positions of right steps
			rightTransformPos.x = 3.5f + Random.Range(shiftMin, shiftMax);
			step.transform.Find("StepRight").transform.position = rightTransformPos;
			
		}

		coins = GameObject.FindGameObjectsWithTag ("Coin");							//all coins

		spikes = GameObject.FindGameObjectsWithTag ("Spikes");						//all spikes

		lifes = GameObject.FindGameObjectsWithTag ("Shield");						//and armor

		backpacks = GameObject.FindGameObjectsWithTag ("BackPack");

		//make all coins visible
		foreach (GameObject coin in coins)
		{
			coin.GetComponent<Renderer> ().enabled = true;
		}
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		//here we check whether the current object is a step to move it below
		if (other.tag == "StepParent")
		{
			heightOfBGObject = other.GetComponent<BoxCollider2D>().size.y;
			pos = other.transform.position;
			// For example, with a panel height of 2 and 5 panels, the step drops 10 units and
			// reappears below the last one.
			pos.y -= heightOfBGObject * numBGPanels;
			pos.x = 0;
			other.transform.position = pos;

			//and we handle the moved step
			handleBonuses(other.transform.Find("StepLeft"), -3.5f);
			handleBonuses(other.transform.Find("StepRight"), 3.5f);
		}
	}

	/*  METHODS FOR WORKING WITH BONUSES*/
	//handle left and right steps and reset coins to be enabled
	void handleBonuses(Transform step, float offsetX)
	{
		//get new coordinates of current step
		rightTransformPos = step.transform.position;
		rightTransformPos.x = offsetX + (offsetX < 0 ? -1 : 1) * Random.Range(shiftMin, shiftMax);
		step.transform.position = rightTransformPos;

		//get random number between 1-100
		int randomInt = getRandomInt();
		int cur_sum = 0;
		string bonus = null;

		//get what bonus we going to display
		for(int i=0; i<bonuses.Length; i++){
			if(randomInt <= cur_sum+percentage[i]){
				bonus = bonuses[i];
				break;
			}
			cur_sum += percentage[i];
		}

		//display selected bonus and hide all others
		for(int i=0; i<bonuses.Length; i++){
			if(bonuses[i] == bonus && bonus != null){
                // Each step needs children named exactly like the entries in bonuses, or Find
                // returns null.
                step.transform.Find(bonuses[i]).gameObject.GetComponent<Renderer> ().enabled = true;
			}
			else{
                step.transform.Find(bonuses[i]).gameObject.GetComponent<Renderer> ().enabled = false;
			}
		}
	}

	int getRandomInt(){
		// The integer Range excludes the upper bound, so this yields 1 to 100.
		return Random.Range (1, 101);
	}
}

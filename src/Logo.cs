using UnityEngine;

public class Logo : MonoBehaviour 
{
	private float timer;
	
	// Update is called once per frame
	void Update () 
	{
		timer += Time.deltaTime;
		
		// Loads the main menu once 1.5 seconds have passed.
		if(timer > 1.5f)
		{
			Application.LoadLevel("2.MainMenu");
		}
	}
}

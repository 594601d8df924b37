using UnityEngine;

public class CameraTracksPlayer : MonoBehaviour 
{
	public Transform player;
	public float offsetY;
	public GameObject player_go;

	public Vector3 pos;

	// Use this for initialization
	void Start () 
	{
		player_go = GameObject.FindGameObjectWithTag("Player");

		if (player_go == null)
			Debug.LogError("Couldn't find an object with tag 'Player'!");
		else {
			player = player_go.transform;

			// The extra 1.5 keeps the camera that much higher relative to the player than at start.
			offsetY = this.transform.position.y - player.position.y + 1.5f;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (player != null)
		{
			pos = this.transform.position;
                    // Only y follows the player; x and z stay fixed.
                    pos.y = player.position.y + offsetY;
                    this.transform.position = pos;
		}

        // P: screenshot
        if (Input.GetKeyDown(KeyCode.P))
            Application.CaptureScreenshot(Random.Range(100, 999).ToString() + ".png");
        
    }
}

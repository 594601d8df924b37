/*
 * Shifts each background panel that touches this trigger down by the total height of all panels,
 * so the panels repeat.
 */
using UnityEngine;

public class BgLooper : MonoBehaviour 
{
	public int numBGPanels;
	public Vector3 pos;
	public float heightOfBGObject;
	
	// Use this for initialization
	void Start () 
	{

	}

	void OnTriggerEnter2D(Collider2D other) 
    {
      if (other.tag == "Background") {
            heightOfBGObject = other.GetComponent<BoxCollider2D>().size.y;
            pos = other.transform.position;
            // With height 10 and 3 panels, the panel drops 30 units.
            pos.y -= heightOfBGObject * numBGPanels;
            other.transform.position = pos;
       }
	}
	
}

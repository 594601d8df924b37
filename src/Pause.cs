/*
 * Holds the isPaused flag; while it is true, tests expect key D to swap nothing.
 */
using UnityEngine;

public class Pause : MonoBehaviour {

	public bool isPaused;
}

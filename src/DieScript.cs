/*
 * Holds the player's isDied flag, which tests expect set after a fatal spike.
 */
using UnityEngine;

public class DieScript : MonoBehaviour {

	public bool isDied;
}

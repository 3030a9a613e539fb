/*
 * Holds the weapon object shown on a selection-screen character.
 */
using UnityEngine;

public class PlayerSelectControl : MonoBehaviour 
{
	public GameObject Weapon;
}

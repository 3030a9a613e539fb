/*
 * Marks a selection button with the weapon it gives.
 */
using UnityEngine;

public class WeaponType : MonoBehaviour 
{
	public CurrentWeapon TypeWeapon;
}

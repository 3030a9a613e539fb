/*
 * A pickup that hands its weapon to whichever player touches it, then removes itself.
 */
using UnityEngine;

public class PickWeapon : MonoBehaviour 
{
	public CurrentWeapon Weapon;
	
	void OnTriggerEnter(Collider Col)
	{
		for (int i = 0; i < 4; i++) 
		{
			if(Col.tag == "Player" + (i+1))
			{
				Col.GetComponent<CharacterControl>().PickWeapon(Weapon);
				Destroy(gameObject);
			}
		}
	}
}

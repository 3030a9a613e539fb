/*
 * Keeps track of which other players are inside this trigger volume. Entering or leaving updates a
 * four-slot array indexed by player number. The whole array is then passed to the parent's
 * CharacterControl through SetEnemyZone.
 */
using UnityEngine;

public class EnemyZoneDetect : MonoBehaviour {
	
	GameObject[] TotalEnemies = new GameObject[4];// por cada jugador

	void OnTriggerEnter (Collider Col)
	{
		for(int i=0;i<TotalEnemies.Length;i++)
		{//"player"+(i+1)=="player1" busco ese jugador, que no sea el propio
			// A collider tagged Player2 fills slot 1. The comparison with the parent's name skips
			// the owner's own collider.
			if(Col.tag == "Player"+(i+1) && Col.tag != transform.parent.name){
				SetEnemyArray(i, Col.gameObject);
			}
		}
	}
	void OnTriggerExit (Collider Col)
	{
		for(int i=0;i<TotalEnemies.Length;i++)
		{
			if(Col.tag == "Player"+(i+1) && Col.tag != transform.parent.name){
				RemoveEnemy(i);
			}

		}
	}
	
	void SetEnemyArray (int IdEnemy, GameObject Enemy)
	{
		TotalEnemies [IdEnemy] = Enemy;
		transform.parent.GetComponent<CharacterControl>().SetEnemyZone (TotalEnemies[0], TotalEnemies[1], 
		                                                               TotalEnemies[2], TotalEnemies[3]);
	}
	
	void RemoveEnemy (int IdEnemy)
	{
		TotalEnemies [IdEnemy] = null;
		transform.parent.GetComponent<CharacterControl>().SetEnemyZone (TotalEnemies[0], TotalEnemies[1], 
		                                                               TotalEnemies[2], TotalEnemies[3]);
	}
}

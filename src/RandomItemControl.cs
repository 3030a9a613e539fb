/*
 * Spawns a random weapon pickup at this spot. It waits a delay chosen once between 2 and 5
 * seconds, and only while no spawned pickup remains.
 */
using UnityEngine;

public class RandomItemControl : MonoBehaviour 
{
	public GameObject[] AllWeapons = new GameObject[3];
	private GameObject CurrentWeapon;
	private float TimeToCreate;
	private float TotalTime;

	// Use this for initialization
	void Start () 
	{
		TotalTime = Random.Range (2.0f, 5.0f);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// A destroyed pickup compares equal to null, so taking the weapon restarts the wait.
		if(CurrentWeapon == null)
		{
			TimeToCreate += Time.deltaTime;
			if(TimeToCreate >= TotalTime)
			{
				// The integer Range excludes its upper bound, so each entry of AllWeapons can be
				// chosen.
				int Num = Random.Range(0,AllWeapons.Length);
				CurrentWeapon = (GameObject)Instantiate(AllWeapons[Num], transform.position, Quaternion.identity);
				TimeToCreate = 0.0f;
			}
		}
	}
}

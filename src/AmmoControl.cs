using UnityEngine;

// Disparo de las armas y de la torre; Padre es quien dispara.
public class AmmoControl : MonoBehaviour 
{
	public GameObject Padre;
	public int DamageAmmo;
	public bool DuplicateDamage;
	public float TimeDestroy = 3.0f;
	public bool FromTower;
	public float Speed = 15.0f;

	// Use this for initialization
	void Start () 
	{
		// TowerControl cambia TimeDestroy despues de instanciar, antes de este Start.
		Destroy (gameObject, TimeDestroy);
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.Translate (Vector3.forward * Speed * Time.deltaTime);
	}

	void OnTriggerEnter (Collider Col)
	{
		int Damage = DuplicateDamage ? DamageAmmo * 2 : DamageAmmo;
		for (int i = 0; i < 4; i++) 
		{
			if (Col.tag == "Player" + (i+1) && Col.gameObject != Padre)
			{
				CharacterControl Enemy = Col.GetComponent<CharacterControl> ();
				if (Enemy.MyState == PlayerState.NORMAL && Enemy.ScorePoints > Damage)
				{
					Enemy.SetScore (-Damage, transform.forward, Padre);
				}
				Padre.GetComponent<CharacterControl> ().SetScore (Damage, Vector3.zero);
				Destroy (gameObject);
			}
		}
		// Las balas de la torre no la dañan.
		if (Col.tag == "Tower" && !FromTower)
		{
			TowerControl Tower = Col.transform.parent == null ? Col.GetComponent<TowerControl> () : Col.transform.parent.GetComponent<TowerControl> ();
			if (Tower.PlayerInside != null)
			{
				Tower.RestarVida (DuplicateDamage ? DamageAmmo * 5 : DamageAmmo * 3, Padre);
				Destroy (gameObject);
			}
		}
	}
}

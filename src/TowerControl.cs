/*
 * A capturable tower. A player who enters its trigger is hidden and takes control: that player's
 * stick turns the turret and tilts the cannon, attack fires shells, and 3 points are awarded every
 * 2 seconds. Life resets to 100 on capture, and RestarVida subtracts damage. At zero it returns
 * the occupant to their spawn, or hands the tower straight to another player.
 */
using UnityEngine;

public class TowerControl : MonoBehaviour 
{
	public GameObject PlayerInside;
	/// <summary>
	/// Built from 1 to 4 so it can be added to input names such as "HorizontalP2". It is 0 when
	/// empty.
	/// </summary>
	private int PlayerID;
	public float SpeedRotation;
	private float Hor;
	private float Ver;
	public GameObject[] PartRotation;
	public GameObject Canon;
	public GameObject FlagObj;
	public GameObject Bala;
	public GameObject Surtidor;
	private float CurrentTime;
	private float FinalTime = 0.5f;
	private float FinalCount = 2.0f;
	private int Life;
	private float CountPointsTime;
	public GUISkin MySkin;
	public GameObject TomanTorreAudio;
	public GameObject CanonAudio;
	public float PosX;
	public float PosY;
	public float ScaleX;
	public float ScaleY;

	// Use this for initialization
	void Start () 
	{
		Screen.showCursor = false;
		// Starting at FinalTime lets the first shot fire at once.
		CurrentTime = FinalTime;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(PlayerInside != null)
		{
			Hor = Input.GetAxis("HorizontalP" + PlayerID);
			Ver = Input.GetAxis("VerticalP" + PlayerID);

			// The three rotating parts turn together so the turret stays in one piece.
			PartRotation[0].transform.Rotate(-transform.right * Hor * SpeedRotation * Time.deltaTime);
			PartRotation[1].transform.Rotate(-transform.right * Hor * SpeedRotation * Time.deltaTime);
			PartRotation[2].transform.Rotate(-transform.right * Hor * SpeedRotation * Time.deltaTime);

			Canon.transform.Rotate(-transform.forward * Ver * SpeedRotation * Time.deltaTime);

			// The cannon's tilt is kept between 0 and 40 degrees. Euler angles wrap, so dipping
			// below zero reads as 350 and up and snaps back to 0, while 40 to 60 is pulled back to
			// 40.
			if(Canon.transform.localEulerAngles.z <= 0.0f || Canon.transform.localEulerAngles.z >= 350)
			{
				Canon.transform.localEulerAngles = Vector3.zero;
			}
			if(Canon.transform.localEulerAngles.z >= 40.0f)
			{
				if(Canon.transform.localEulerAngles.z <= 60.0f)
				{
					Canon.transform.localEulerAngles = new Vector3(0.0f,0.0f,40.0f);
				}
			}
			CountPointsTime += Time.deltaTime;
			if(CountPointsTime >= FinalCount)
			{
				// SetScore is given 3 points every FinalCount (2) seconds while the tower is held.
				PlayerInside.GetComponent<CharacterControl>().SetScore(3, Vector3.zero, null);
				CountPointsTime = 0.0f;
			}

			CurrentTime += Time.deltaTime;
			// CurrentTime restarts at each shot, so a shell is fired at most once per FinalTime.
			if(CurrentTime >= FinalTime && Input.GetButtonDown("AttackP" + PlayerID))
			{
				InstanceAudio(CanonAudio);
				// The shell carries the occupant's damage values, so hits count as theirs.
				GameObject NewBala = (GameObject)Instantiate (Bala, Surtidor.transform.position, Surtidor.transform.rotation);
				NewBala.GetComponent<AmmoControl>().Padre = PlayerInside;
				NewBala.GetComponent<AmmoControl>().DamageAmmo = PlayerInside.GetComponent<CharacterControl>().CurrentDamagePoints;
				NewBala.GetComponent<AmmoControl>().DuplicateDamage = PlayerInside.GetComponent<CharacterControl>().DuplicateDamage;
				NewBala.GetComponent<AmmoControl>().TimeDestroy = 1.2f;
				NewBala.GetComponent<AmmoControl>().FromTower = true;
				CurrentTime = 0.0f;
			}
		}
	}

	void OnTriggerEnter(Collider Col)
	{
		for (int i = 0; i < 4; i++) 
		{
			// Only tags Player1 to Player4 qualify, and i + 1 becomes the input suffix.
			if(Col.tag == "Player" + (i+1))
			{
				InstanceAudio(TomanTorreAudio);
				PlayerInside = Col.gameObject;
				PlayerID = i + 1;

				FlagObj.GetComponent<SkinnedMeshRenderer>().materials[0].color = PlayerInside.GetComponent<CharacterControl>().MyColor;
				PlayerInside.GetComponent<CharacterControl>().ChangeState(PlayerState.WAITING);
				// The occupant is hidden, and the trigger turns solid so nobody else can walk in
				// until the tower is freed.
				PlayerInside.SetActive(false);
				collider.isTrigger = false;
				Life = 100;
			}
		}
	}

	private void InstanceAudio(GameObject NewFxAudio)
	{
		Instantiate(NewFxAudio);
	}

	public void RestarVida(int Vida, GameObject NewPlayer = null)
	{
		Life -= Vida;
		// Damage taken while empty only lowers Life, which the next capture resets to 100.
		if(Life <= 0 && PlayerInside != null)
		{
			FlagObj.GetComponent<SkinnedMeshRenderer>().materials[0].color = Color.white;
			PlayerInside.GetComponent<CharacterControl>().ChangeState(PlayerState.NORMAL);
			PlayerInside.transform.position = PlayerInside.GetComponent<CharacterControl>().InitPos;
			PlayerInside.transform.rotation = PlayerInside.GetComponent<CharacterControl>().InitRot;
			PlayerID = 0;
			PlayerInside.SetActive(true);
			PlayerInside = null;
			collider.isTrigger = true;

			// A player who destroys the tower takes it over at once, without walking into it.
			if(NewPlayer != null)
			{
				SetNewPlayer(NewPlayer);
			}
		}
	}

	private void SetNewPlayer(GameObject NewPlayer)
	{
		PlayerInside = NewPlayer;
		// MyType counts from 0, so adding 1 gives the same suffix as OnTriggerEnter.
		PlayerID = (int)PlayerInside.GetComponent<CharacterControl>().MyType + 1;
		FlagObj.GetComponent<SkinnedMeshRenderer>().materials[0].color = PlayerInside.GetComponent<CharacterControl>().MyColor;
		PlayerInside.GetComponent<CharacterControl>().ChangeState(PlayerState.WAITING);
		PlayerInside.SetActive(false);
		collider.isTrigger = false;
		Life = 100;
	}

	void OnGUI()
	{
		if(PlayerInside != null)
		{
			GUI.skin = MySkin;
			GUI.Box (new Rect (Screen.width / 4, Screen.height / 1.2f, Screen.width / 2, Screen.height / 2), Life.ToString());
		}
	}
}

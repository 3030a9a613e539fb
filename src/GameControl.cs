/*
 * Runs the match. Each frame it steps the shown scores toward the shared GeneralScore totals and
 * declares a winner once a climbing score reaches 100. It also eases the camera this object
 * carries toward FinalPos while every player stays near InitPos, and draws the HUD. Other scripts
 * fill Players and write GeneralScore and the three static texture arrays by player slot, and
 * OnGUI reads them.
 */
using UnityEngine;

public class GameControl : MonoBehaviour 
{
	/// <summary>
	/// Set by SelectionManager when the match starts to one past the last joined slot, and reset to 0
	/// on the Start+Select reset; only the first TotalPlayers slots are stepped, and the joined ones drawn.
	/// </summary>
	public static int TotalPlayers;

	public Texture2D BackgroundGame;
	public Texture2D BackgroundGame2;
	/// <summary>
	/// Totals shared by player slot. CurrentScore trails them by one point per frame, so the HUD
	/// counts up or down instead of jumping.
	/// </summary>
	public static int[] GeneralScore = new int[4];
	private float[] CurrentScore = new float[4];
	private float SpeedScore = 3; 
	public GUISkin MySkin;
	/// <summary>
	/// Filled by slot from the selection scene. Empty slots stay null and are skipped.
	/// </summary>
	public GameObject[] Players = new GameObject[4];
	/// <summary>
	/// These are screen-width divisors, not pixel positions. A value of 4 on a 1920-wide screen
	/// puts the label at x = 480.
	/// </summary>
	public float[] PosScorePlayers = new float[4];
	public float[] PosFirstWeaponPlayers = new float[4];
	public float[] PosSecondWeaponPlayers = new float[4];
	public float[] PosThirdWeaponPlayers = new float[4];
	/// <summary>
	/// HUD icons per player slot. They are static, so they survive scene loads until the reset
	/// below clears them.
	/// </summary>
	public static Texture2D[] CurrentWeapon = new Texture2D[4];
	public static Texture2D[] CurrentSecondWeapon = new Texture2D[4];
	public static Texture2D[] CurrentPowerUp = new Texture2D[4];
	private GameObject WinnerTheGame;
	public GameObject CamTower;
	/// <summary>
	/// Cleared once a winner is found, which freezes score stepping and camera movement for the
	/// rest of the match.
	/// </summary>
	private bool CanPlay = true;
	private bool CanZoom;
	private float TimeZoom;
	private float TotalZoomTime = 2.0f;
	public GameObject FinalPos;
	public GameObject InitPos;
	private Vector3 StartPos;
	private float SpeedMove = 4.0f;
	public GameObject FinJuegoSound;

	// Use this for initialization
	void Start () 
	{
		StartPos = Vector3.zero;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Both buttons must go down in the same frame. The statics are cleared before scene 0 is
		// loaded because a scene reload does not reset them.
		if(Input.GetButtonDown("Start") && Input.GetButtonDown("Select"))
		{
			for (int i = 0; i < CurrentWeapon.Length; i++)
			{
				CurrentWeapon [i] = null;
				CurrentSecondWeapon [i] = null;
				CurrentPowerUp [i] = null;
				GeneralScore [i] = 0;
			}

			TotalPlayers = 0;
			Application.LoadLevel (0);
		}
		
		if(CanPlay)
		{
			for (int i = 0; i < TotalPlayers; i++) 
			{
				if(GeneralScore[i] > CurrentScore[i])
				{
					++CurrentScore[i];
					// The win is only checked while the shown score is still climbing. A jump to
					// GeneralScore 102 while CurrentScore is 60 wins on that same frame.
					if(GeneralScore[i] >= 100)
					{
						WinSomeone(Players[i]);
						CanPlay = false;
					}
				}
				else if(GeneralScore[i] < CurrentScore[i])
				{
					CurrentScore[i] --;
				}
			}

			// The largest distance from InitPos over all present players. With no players it stays
			// 0, which counts as close.
			float MaxDistance = 0.0f;
			for (int i = 0; i < Players.Length; i++) 
			{
				if(Players[i] != null)
				{
					float Dis = Vector3.Distance(InitPos.transform.position, Players[i].transform.position);
					if(Dis > MaxDistance) MaxDistance = Dis;
				}
			}
			// Zoom needs every player within 15 units. Anyone farther cancels it and restarts the
			// 2-second wait.
			if(MaxDistance < 15.0f)
			{
				if(!CanZoom) CanZoom = true;
			}
			else 
			{
				TimeZoom = 0.0f;
				CanZoom = false;
			}
			if(CanZoom)
			{
				TimeZoom += Time.deltaTime;
				// Each frame covers a fraction SpeedMove * deltaTime of the remaining gap, so the
				// camera slows as it nears FinalPos.
				if(TimeZoom >= TotalZoomTime)
				transform.localPosition = Vector3.Lerp(transform.localPosition, FinalPos.transform.localPosition, SpeedMove * Time.deltaTime);
			}
			else if(transform.position != StartPos) 
			{
				// The camera returns at five times the zoom speed in fixed steps, so it reaches
				// StartPos exactly.
				transform.localPosition = Vector3.MoveTowards(transform.localPosition, StartPos, SpeedMove * 5.0f * Time.deltaTime);
				transform.localRotation = Quaternion.Lerp(transform.localRotation, Quaternion.identity, SpeedMove * Time.deltaTime);
			}
		}
	}

	private void InstanceSound(GameObject NewSound)
	{
		Instantiate(NewSound);
	}

	public void WinSomeone(GameObject WinPlayer)
	{
		InstanceSound(FinJuegoSound);
		WinnerTheGame = WinPlayer;
		// A winner deactivated by a tower (TowerControl hides its occupant) is shown again at a
		// fixed pose under the tower camera's parent. An active winner instead gets its child
		// Camera switched on.
		if(!WinnerTheGame.active)
		{
			CamTower.SetActive(true);
			WinnerTheGame.SetActive(true);
			WinnerTheGame.transform.parent = CamTower.transform.parent;
			WinnerTheGame.transform.localPosition = new Vector3(-1.4f, 0.0f, 0.1f);
			WinnerTheGame.transform.localEulerAngles = new Vector3(-90.0f, -270.0f, 0.0f);
		}
		else
		{
			WinnerTheGame.transform.Find("Camera").gameObject.SetActive(true);
		}

		// Every joined player is put in WAITING, so no one keeps playing after the win.
		for (int i = 0; i < TotalPlayers; i++) 
		{
			if(Players[i] != null)
			{
				Players[i].GetComponent<CharacterControl>().ChangeState(PlayerState.WAITING);
			}
		}
	}

	void OnGUI()
	{
		// BackgroundGame is drawn first and BackgroundGame2 last, so the labels sit between the
		// two layers.
		GUI.DrawTexture (new Rect (0.0f, 0.0f, Screen.width, Screen.height), BackgroundGame);

		GUI.skin = MySkin;
		for (int i = 0; i < TotalPlayers; i++)
		{
			if(Players[i] == null) continue;
			GUI.Label (new Rect (Screen.width / PosScorePlayers[i], Screen.height / 9.8f, Screen.width / 7.6f, Screen.height / 17.5f), ((int)CurrentScore [i]).ToString());
			GUI.Label (new Rect (Screen.width / PosFirstWeaponPlayers[i], Screen.height / 41, Screen.width / 20, Screen.height / 12), CurrentWeapon [i]);

			if(CurrentSecondWeapon[i] != null)
			{
				GUI.Label (new Rect (Screen.width / PosSecondWeaponPlayers[i], Screen.height / 41, Screen.width / 20, Screen.height / 12), CurrentSecondWeapon [i]);
			}

			if(CurrentPowerUp[i] != null)
			{
				GUI.Label (new Rect (Screen.width / PosThirdWeaponPlayers[i], Screen.height / 41, Screen.width / 20, Screen.height / 12), CurrentPowerUp [i]);
			}
		}
		GUI.DrawTexture (new Rect (0.0f, 0.0f, Screen.width, Screen.height), BackgroundGame2);
	}
}

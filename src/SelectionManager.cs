using UnityEngine;

public class SelectionManager : MonoBehaviour 
{
	public GameObject[] PlayersPlay = new GameObject[4];//Arreglo que me permite guardar las instancias de mis personajes
	public PlayerType[] CreateNewPlayer = new PlayerType[4];//Arreglo appara cambiar los tipos del player unido
	public CurrentWeapon[] WeaponInitPlayer = new CurrentWeapon [4];
	public GameObject[] AllWeapons = new GameObject[3];
	public Color[] PlayersColor = new Color[4];
	public Vector3[] PosInitPlayer = new Vector3[4];
	public int[] RotYInitPlayer = new int[4];
	public GameObject PlayerGameInstantiate;
	public GameObject GameManager;
	private int TotalPlayersGame;

	public void SetPlayerGames()
	{
		// Slot i keeps its index, so Players[i], the tag "Player(i+1)" and the input number stay
		// aligned even when earlier slots are empty.
		for (int i = 0; i < 4; i++)
		{
			if(PlayersPlay[i] != null)
			{
				GameObject NewPlayer = (GameObject)Instantiate(PlayerGameInstantiate, PosInitPlayer[i], Quaternion.Euler(0.0f, RotYInitPlayer[i], 0.0f));
				NewPlayer.GetComponent<CharacterControl>().MyType = CreateNewPlayer[i];
				NewPlayer.GetComponent<CharacterControl>().SetInitializePlayer(WeaponInitPlayer[i]);
				NewPlayer.transform.Find("Dwarf_idle_final_tx/Body").renderer.materials[0].color = PlayersColor[i];
				NewPlayer.transform.Find("Hud/HudPlayer").renderer.material.color = PlayersColor[i];
				NewPlayer.GetComponent<CharacterControl>().MyColor = PlayersColor[i]; 
				NewPlayer.transform.tag = "Player" + (i+1);
				NewPlayer.transform.name = "Player" + (i+1);
				GameManager.GetComponent<GameControl>().Players[i] = NewPlayer;

				TotalPlayersGame = i + 1;
			}
		}
		// TotalPlayers is one past the last joined slot, since GameControl uses it as an index
		// bound; with gaps, for example only players 1 and 3 joined, this gives 3.
		GameControl.TotalPlayers = TotalPlayersGame;
	}
}

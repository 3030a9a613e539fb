/*
 * Drives the game with scripted input and checks the scene afterwards: tests reach a match through
 * the helpers Lines, StartMatch and Player, then read positions, scores, colours, GUI text and
 * found objects. Each string follows the line format of Application.Run: a leading frame count,
 * Axis=value pairs held over those frames, and buttons pressed on the first frame only. At 0.02 s
 * a frame, counts read as time, so 35 frames last 0.7 s. GameObject.Find sees only active objects,
 * so NotNull on it also means that screen is on.
 */
using UnityEngine;
using Xunit;

public class Jobs : Play
{
	[Fact]
	public void MenuQuitsOnExitAndOpensSelectionOnNewGame ()
	{
		// Exit lies below NewGame, so holding the stick down picks it; the show line prints no
		// Cursor: text only if it is never read, which is what Run does once Quit is called.
		Assert.DoesNotContain ("Cursor:", Lines ("20 VerticalP1=-1", "JumpP1", "show Cursor"));
		Lines ("20 VerticalP1=1", "JumpP1");
		Assert.NotNull (GameObject.Find ("Selection"));
	}

	[Fact]
	public void JoiningShowsModelAndButtonsAndWeaponChoiceSwapsWeaponAndBackReloads ()
	{
		Lines ("JumpP1", "JumpP1", "35 VerticalP1=-1", "JumpP1");
		GameObject Model = GameObject.Find ("Dwarf(Clone)");
		Assert.Equal (Color.red, Model.transform.Find ("Body").renderer.material.color);
		Assert.Equal ("SelMartillo(Clone)", Model.GetComponent<PlayerSelectControl> ().Weapon.name);
		Lines ("Back");
		Assert.NotNull (GameObject.Find ("MenuControl"));
	}

	[Fact]
	public void StartPlacesJoinedPlayersOnTheScoreboardAndTheirHudFacesTheCamera ()
	{
		// The GUI line joins the labels drawn in a frame with " | " and is printed only when it
		// differs from the last; a texture label shows its name, IconEspada.
		Assert.Contains ("GUI: 0 | IconEspada | 0 | IconEspada", StartMatch (1, 2));
		CharacterControl P1 = Player (1);
		// PosInitPlayer for i = 0 gives (0 % 2 * 10 - 5, 1, 0 / 2 * 10 - 5).
		Assert.Equal (new Vector3 (-5, 1, -5), P1.transform.position);
		Assert.Equal (Color.blue, Player (2).transform.Find ("Dwarf_idle_final_tx/Body").renderer.material.color);
		Assert.True (P1.transform.Find ("Hud/HudPlayer").forward.y > 0.5f);
	}

	[Fact]
	public void StickMovesAndTurnsJumpRisesAndFallingCostsHalfThePoints ()
	{
		StartMatch (1);
		CharacterControl P1 = Player (1);
		Lines ("25 HorizontalP1=1", "JumpP1", "10");
		// Precision 0 rounds both sides to whole numbers, so an x of about -2.5 to -1.5 passes.
		Assert.Equal (-2, P1.transform.position.x, 0);
		Assert.Equal (90, P1.transform.localEulerAngles.y, 1);
		Assert.True (P1.transform.position.y > 2);
		P1.SetScore (10, Vector3.zero);
		Lines ("250 HorizontalP1=1", "100");
		// Half of the 10 points given above; y 1 is standing height, the floor top at 0 plus the
		// controller's half height of 1.
		Assert.Equal (5, P1.ScorePoints);
		Assert.Equal (1, P1.transform.position.y, 2);
	}

	[Fact]
	public void MeleeOnARivalInRangeTakesItsPointsAndKnocksItBack ()
	{
		StartMatch (1, 2);
		Lines ("35 HorizontalP1=1", "35 HorizontalP2=-1", "16 AttackP2", "16 AttackP2", "AttackP1", "5");
		Assert.Equal (1, Player (2).ScorePoints);
		Assert.Equal (1, Player (1).ScorePoints);
		Assert.True (Player (2).transform.position.y > 1.5f);
		Assert.Equal (-5, Player (2).transform.position.z, 2);
	}

	[Fact]
	public void PickupSwitchesWeaponUntilItsLivesRunOut ()
	{
		StartMatch (1);
		string shown = Lines ("260", "40 HorizontalP1=-0.6 VerticalP1=1", "40 HorizontalP1=0.6 VerticalP1=-1");
		CharacterControl P1 = Player (1);
		CurrentWeapon Picked = P1.MyWeapon;
		Assert.Contains (P1.AllImgWeapons [(int)Picked].name, shown);
		// For PISTOLA, HACHA and BAZOCA (values 3, 4, 5) the count is 6, 4 and 3; the loop fires
		// one short of it, five times for the pistol, and the next shot changes the weapon.
		for (int i = new[] { 6, 4, 3 } [(int)Picked - 3]; i > 1; i--)
			Lines ("61 AttackP1");
		Assert.Equal (Picked, P1.MyWeapon);
		Lines ("61 AttackP1");
		Assert.Equal (CurrentWeapon.ESPADA, P1.MyWeapon);
	}

	[Fact]
	public void ShotsScoreOnARivalAndTheBazookaBlastClearsAway ()
	{
		StartMatch (1, 2);
		// AmmoControl takes points only from a target holding more than the damage, so P2 is given
		// 20 first.
		Player (2).SetScore (20, Vector3.zero);
		Player (1).PickWeapon (CurrentWeapon.PISTOLA);
		Lines ("HorizontalP1=1", "30", "AttackP1", "100");
		Assert.Equal (16, Player (2).ScorePoints);
		Player (1).PickWeapon (CurrentWeapon.BAZOCA);
		Lines ("AttackP1");
		Assert.NotNull (GameObject.Find ("Blast(Clone)"));
		Lines ("160");
		Assert.Equal (1, Player (2).ScorePoints);
		// After the pistol's 4, points pass one for one: P2 falls from 16 to 1 and P1 climbs from
		// 4 to 19.
		Assert.Equal (19, Player (1).ScorePoints);
		Assert.Null (GameObject.Find ("Blast(Clone)"));
	}

	[Fact]
	public void TowerHidesItsHolderScoresFiresWithCooldownAndFallsToARival ()
	{
		StartMatch (1, 3);
		CharacterControl P3 = Player (3);
		Assert.Contains ("| 100", Lines ("30 HorizontalP3=1 VerticalP3=1"));
		Assert.False (P3.gameObject.activeSelf);
		Assert.Equal (Color.green, Tower.FlagObj.GetComponent<Renderer> ().material.color);
		Lines ("10 VerticalP3=-1", "AttackP3", "20", "AttackP3", "45");
		Assert.Equal (12, Tower.Canon.transform.localEulerAngles.z, 1);
		Assert.Null (GameObject.Find ("Bala(Clone)"));
		Lines ("30");
		Assert.Equal (3, P3.ScorePoints);
		Lines ("42 HorizontalP1=1", "100 VerticalP1=1");
		Assert.Contains ("| 97", Lines ("16 AttackP1"));
		for (int i = 0; i < 33; i++)
			Lines ("16 AttackP1");
		Assert.Equal (new Vector3 (-5, 1, 5), P3.transform.position);
		Assert.Equal ("Player1", Tower.PlayerInside.name);
	}

	[Fact]
	public void ScoreboardCountsEveryJoinedSlotAndCameraZoomsWhilePlayersStayNear ()
	{
		StartMatch (1, 3);
		Assert.Contains ("GUI: 0 | IconEspada | 1 | IconEspada", Lines ("70 VerticalP3=-1", "AttackP3", "3"));
		Transform Rig = GameObject.Find ("CameraPos").transform;
		Lines ("160");
		Assert.True (Rig.localPosition.y < -1);
		Lines ("100 HorizontalP1=-1", "50");
		Assert.Equal (Vector3.zero, Rig.localPosition);
	}

	[Fact]
	public void FirstToAHundredWinsWithTheTowerCameraAndFreezesEveryone ()
	{
		StartMatch (1, 3);
		// 3450 frames of 0.02 s make 69 s.
		Lines ("30 HorizontalP3=1 VerticalP3=1", "3450");
		Assert.NotNull (GameObject.Find ("FinJuego(Clone)"));
		Assert.Equal ("TowerView", Player (3).transform.parent.name);
		Assert.Equal (PlayerState.WAITING, Player (1).MyState);
	}

	[Fact]
	public void StartWithSelectClearsTheMatchAndReturnsToTheMenu ()
	{
		StartMatch (1);
		Player (1).SetScore (10, Vector3.zero);
		Lines ("Start Select");
		Assert.NotNull (GameObject.Find ("MenuControl"));
		Assert.Equal (0, GameControl.TotalPlayers + GameControl.GeneralScore [0]);
		Assert.Null (GameControl.CurrentWeapon [0]);
	}
}

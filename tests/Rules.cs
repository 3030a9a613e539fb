/*
 * Checks the match rules by playing short scripted input from a fresh scene 0, then asserting on
 * scores, player state, positions, the tower occupant and printed output.
 */
using UnityEngine;
using Xunit;

public class Rules : Play
{
	[Fact]
	public void ShotsSpareTheirShooterAndTowerShellsTheirTower ()
	{
		StartMatch (1, 3);
		CharacterControl P1 = Player (1);
		P1.SetScore (20, Vector3.zero);
		P1.PickWeapon (CurrentWeapon.BAZOCA);
		Lines ("60", "AttackP1", "5");
		// P1 fires and waits; still being NORMAL shows its own shot spared it.
		Assert.Equal (PlayerState.NORMAL, P1.MyState);
		Assert.DoesNotContain ("97", Lines ("30 HorizontalP3=1 VerticalP3=1", "AttackP3", "5"));
	}

	[Fact]
	public void RivalsInDamageOrWithTooFewPointsLoseNothing ()
	{
		StartMatch (1, 2, 3);
		Lines ("72 HorizontalP2=-1", "70 VerticalP3=-1", "16 AttackP1");
		Assert.Equal (0, Player (2).ScorePoints);
		Lines ("AttackP1");
		Assert.Equal (4, Player (1).ScorePoints);
		Lines ("AttackP2 AttackP3");
		Assert.Equal (3, Player (1).ScorePoints);
	}

	[Fact]
	public void AThirdJumpIsRefusedInTheAir ()
	{
		StartMatch (1, 2);
		Lines ("JumpP1 JumpP2", "10", "JumpP1 JumpP2", "10", "JumpP1", "10");
		// P1 jumped three times and P2 twice; equal heights mean the third jump changed nothing.
		Assert.Equal (Player (2).transform.position.y, Player (1).transform.position.y);
	}

	[Fact]
	public void AHitOnAnEmptyTowerKeepsTheCooldown ()
	{
		StartMatch (1);
		Lines ("42 HorizontalP1=1", "100 VerticalP1=1", "AttackP1", "AttackP1");
		// Two hits in a row on the empty tower score only once.
		Assert.Equal (1, Player (1).ScorePoints);
	}

	[Fact]
	public void AHeldTowerCannotBeEntered ()
	{
		StartMatch (1, 3);
		Lines ("30 HorizontalP3=1 VerticalP3=1", "42 HorizontalP1=1", "120 VerticalP1=1");
		// Player 3 reaches the tower first, so Player 1 arriving later does not replace it.
		Assert.Equal ("Player3", Tower.PlayerInside.name);
	}
}

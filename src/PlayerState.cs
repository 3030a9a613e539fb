/// <summary>
/// Player states, set through CharacterControl.ChangeState.
/// </summary>
public enum PlayerState
{
	WAITING = 0,
	NORMAL = 1,
	TOWER = 2,
	DAMAGE = 3,
	DEAD = 4
}

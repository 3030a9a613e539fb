/// <summary>
/// Player slots, numbered from 0.
/// </summary>
public enum PlayerType
{
	Player1 = 0,
	Player2 = 1,
	Player3 = 2,
	Player4 = 3
}

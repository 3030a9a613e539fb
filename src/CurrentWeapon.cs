/// <summary>
/// Weapon kinds a player can start with or pick up.
/// </summary>
public enum CurrentWeapon
{
	ESPADA = 0,
	MARTILLO = 1,
	LANZA = 2,
	PISTOLA = 3,
	HACHA = 4,
	BAZOCA = 5,
	UNICO = 6
}

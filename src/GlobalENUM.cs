/// <summary>
/// Declares enemy states and weapon kinds as two global enumerations.
/// </summary>
public enum ENEMYSTATE
{
	IDLE,
	DEAD,
	CHASE,
	REVIVE

}


public enum WEAPON
{
	SHOCKGUN,TELEPORTER,SCANNER,BLASTER

}

/*
 * Shared enumerations for game state, powerup kinds and bullet kinds.
 */
using UnityEngine;

public enum GameState
{
    Running,
    Paused,
    Finished,
}

public enum PowerupTypeName
{
    FireTriple,
    Laser,
    Invisibility,
    Upgrade,
}

public enum BulletType
{
	Naff,
	Ass,
	bitch,
	Berk,
	varlot
}

/// <summary>
/// The round modes; a new ModeManager's curMode starts at BreakBomb.
/// </summary>
public enum GameMode
{
	BreakBomb,
	HostageRescue,
	CompetitiveMode,
	SniperMode,
	KnifeMode,
	ZombieMode,
	EliteMode
}


/// <summary>
/// The round's states, in the order a round goes through them.
/// </summary>
public enum GAMESTATE
{
	FreeFishing,
	FishingDown,
	FishingUp,
	Skying,
	End,
}

/// <summary>
/// Three bot animal kinds, coded 0 to 2.
/// </summary>
public enum BotType {
	BOAR = 0,
	SHEEP = 1,
	GOAT = 2,
}

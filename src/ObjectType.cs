/// <summary>
/// Object kinds; Example's fruit prefabs use APPLE and PINAPPLE.
/// </summary>
public enum ObjectType {
	PEN,
	APPLE,
	PINAPPLE
}

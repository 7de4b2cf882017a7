/// <summary>
/// Which hand a message names; Unknown covers any other value.
/// </summary>
public enum HandType
{
	Left,
	Right,
	Unknown
}

/// <summary>
/// The way a fish swims.
/// </summary>
public enum FishDirection
{
	MoveLeft,
	MoveRight
}

/// <summary>
/// The way a bird flies.
/// </summary>
public enum GreenBirdDirection
{
	MoveLeft,
	MoveRight
}

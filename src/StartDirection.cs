/// <summary>
/// The way an enemy or a moving wood starts out.
/// </summary>
public enum StartDirection
{
	MoveLeft,
	MoveRight
}

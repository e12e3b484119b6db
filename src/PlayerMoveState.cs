/// <summary>
/// What the player is doing, and which way it faces.
/// </summary>
public enum PlayerMoveState
{
	IdleLeft,
	IdleRight,
	WalkLeft,
	WalkRight,
	JumpLeft,
	JumpRight,
	DoubleJumpLeft,
	DoubleJumpRight
}

/// <summary>
/// What a block gives when the player's body hits it.
/// </summary>
public enum BlockType
{
	BlockNothingToGet,
	BlockRedGet1Coin,
	BlockRedGetHeart,
	BlockYellowEmptyItem,
	BlockYellowGet1Coin,
	BlockYellowGet8Coin,
	BlockYellowGet1Bullet,
	BlockYellowGet5Bullet
}

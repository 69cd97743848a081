/// <summary>
/// Bit flags, combinable with None, for flipping tiles horizontally or vertically.
/// </summary>
[System.Flags]
public enum tk2dTileFlags : int {
	None = 0,
	FlipX = 16777216,
	FlipY = 33554432,
}

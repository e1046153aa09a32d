// 画面端の左右
public enum WideLR
{
	/// <summary>
	/// The values are signs on the x axis: -1 left, 1 right.
	/// </summary>
	Left = -1,
	Right = 1
}

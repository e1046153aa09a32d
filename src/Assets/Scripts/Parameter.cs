// MyPoo画面の改造項目
public enum Parameter
{
	/// <summary>
	/// Unnumbered, so they count from 0: Brake 0, Speed 1, Luck 2, Evo 3.
	/// </summary>
	Brake,
	Speed,
	Luck,
	Evo
}

// 遷移先シーン
public enum SceneSelection
{
	/// <summary>
	/// Values count up from here in order: Title is 0, Play is 12 and Shop is 14.
	/// </summary>
	Title,
	ResolutionChange,
	StageSelect,
	ClearHome,
	MyPoo,
	CompBook,
	CompPrize,
	ClearCompBook,
	Option,
	Credit,
	HelpPage,
	Record,
	Play,
	EndingResult,
	Shop
}

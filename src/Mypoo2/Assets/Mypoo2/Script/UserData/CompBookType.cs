// 図鑑の敵タイプ(スプライト compbook_type_<名前>)
public enum CompBookType
{
	balance,
	brake,
	speed,
	luck
}

/*
 * Model kinds Hands, Left, Right, Mahjong, Other and UI, valued 0 to 5.
 */
namespace BririBex{
	public enum RALREVANModelType{
		Hands,
		Left,
		Right,
		Mahjong,
		Other,
		UI
	}
}

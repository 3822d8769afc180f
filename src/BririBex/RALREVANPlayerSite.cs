/*
 * Four seat positions: MySite 0, Right 1, Opposite 2, Left 3.
 */
namespace BririBex{
	public enum RALREVANPlayerSite{
		MySite,
		Right,
		Opposite,
		Left
	}
}

/*
 * Room kinds from Normal (0) to Games (7), in declaration order.
 */
namespace BririBex{
	public enum RALREVANGameRoomType {
		Normal,
		Speed,
		ZLS,
		INVITEGAME,
		Championship,
		Friend,
		Computer,
		Games
	}
}

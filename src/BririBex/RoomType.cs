namespace BririBex
{
    /// <summary>
    /// room_Type of a game room: 4 a championship, 5 a friend (club) table.
    /// </summary>
    public enum RoomType
    {
        ChampionRoom = 4,
        Friend = 5,
        FriendRoom = 5,
        ROOM_FRIEND_TABLE_CLUB = 5,
    }
}

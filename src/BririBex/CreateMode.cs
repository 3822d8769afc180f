namespace BririBex
{
    /// <summary>
    /// How the create-room view was opened: a normal room, a custom room, or a club's automatic
    /// room rule, new or being changed.
    /// </summary>
    public enum CreateMode
    {
        NormalRoom,
        CustomRoom,
        AutomaticRoom,
        AutomaticRoomModify,
    }
}

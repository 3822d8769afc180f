namespace BririBex
{
    /// <summary>
    /// The hall's answer about a friend room: which room, and what it sent (infoType 0 the
    /// players, 1 the scores).
    /// </summary>
    public class RALREVANFriendRoomInfo
    {
        public string roomnum;
        public int infoType;

        public RALREVANFriendRoomInfo(string roomnum, int infoType)
        {
            this.roomnum = roomnum;
            this.infoType = infoType;
        }
    }
}

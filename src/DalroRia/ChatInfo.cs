namespace DalroRia
{
    /// <summary>
    /// A voice chat shown over a seat: the sender's user id and the clip's length.
    /// </summary>
    public class ChatInfo
    {
        public string uid;

        public int length;

        public ChatInfo(string uid, int length)
        {
            this.uid = uid;
            this.length = length;
        }
    }
}

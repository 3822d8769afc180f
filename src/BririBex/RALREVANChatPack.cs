/*
 * Holds a user id plus either room, game, key and seat count, or a voice-playback flag.
 */
namespace BririBex
{
    public class RALREVANChatPack
    {
        public int userId;

        public int roomId;

        public string gameid = string.Empty;

        public string key = string.Empty;

        public short siteCount;
        public bool canPlayVoice = true;
        public RALREVANChatPack(int uid, int rid, string gid, string _key, short count)
        {
            this.userId = uid;
            this.roomId = rid;
            this.key = _key;
            this.gameid = gid;
            this.siteCount = count;
        }

        public RALREVANChatPack(int uid, int rid)
        {
            this.userId = uid;
            this.roomId = rid;
        }
        /// <summary>
        /// Each constructor fills only its own fields; the rest keep defaults: empty strings, zero,
        /// and canPlayVoice true.
        /// </summary>
        public RALREVANChatPack(int uid, bool canplay) {
            this.userId = uid;
            this.canPlayVoice = canplay;
        }

    }
}

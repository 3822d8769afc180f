/*
 * Carries the ids, key and seat count that the chat proxy sends when joining a room.
 */
namespace BririBex
{
	public class RALREVANChatPlayer
	{
		public int uid;
		public int roomid;
		public string key;
		public string gid;
		public short sitecount;
		public RALREVANChatPlayer(int _id,int _rid,string _gid,string _key,short _sitecount)
		{
			uid = _id;
			roomid = _rid;
			key = _key;
			gid = _gid;
			sitecount = _sitecount;
		}
	}
}

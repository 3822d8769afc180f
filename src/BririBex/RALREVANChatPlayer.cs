namespace BririBex
{
	public class RALREVANChatPlayer
	{
		public int uid;
		public int roomid;
		public string key;
		public string gid;
		public short sitounnt;
		public RALREVANChatPlayer(int _id,int _rid,string _key,string _gid,short _sitecount)
		{
			uid = _id;
			roomid = _rid;
			key = _key;
			gid = _gid;
			sitounnt = _sitecount;
		}
	}
}

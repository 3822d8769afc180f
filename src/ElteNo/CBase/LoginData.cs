/*
 * Carries the values one hall login needs, from the server address to the account, the device and
 * the WeChat identity, as plain public fields; ToString joins a few of them into a short
 * comma-separated line.
 */
namespace ElteNo.CBase
{
    /// <summary>
    /// What a hall login sends: login_type 0 is name and password, 4 is a WeChat identity.
    /// </summary>
    public class LoginData
    {
        public string server_ip = string.Empty;
        public int server_port;
        public int login_type;
        public string username = string.Empty;
        public string userpsw = string.Empty;
        public int usersex;
        public string machinecode = string.Empty;
        public int os_type;
        public int device_type;
        public string openid = string.Empty;
        public string wx_nickname = string.Empty;
        public string wx_userimg = string.Empty;
        public string wx_unionid = string.Empty;
        public int chat_platform;
        public string login_friend_roomnum = string.Empty;

        public override string ToString()
        {
            // Only login_type, username, machinecode, os_type and device_type appear; the
            // password, the WeChat fields and the server address are left out.
            return login_type + "," + username + "," + machinecode + "," + os_type + "," + device_type;
        }
    }
}

using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The hall server's address is the config list's: a list that names another port sends the login there.
    /// </summary>
    public class JobHallAddressTests
    {
        [Fact]
        public void AConfigListNamingAnotherHallPortSendsTheLoginThere()
        {
            using (var start = new Start(config: Config("loginport,8597"), hall: 8597))
            {
                start.Shown("GameWorld/Login/Panel_win");
                start.Do("type GameWorld/Login/Panel_win/input_name porter\ntype GameWorld/Login/Panel_win/input_pwd secret12\n" +
                         "click GameWorld/Login/Panel_win/btn_login");
                Assert.Contains("Label_name  text=\"porter\"", start.Shown("GameWorld/LobbyUIResource/bottomleft/player/Label_name"));
                Assert.Contains("<< Login^8^01110011^0^porter^", start.Log());
            }
        }

        // the shipped config (linked) in a folder of its own, its list's hall port line replaced by LINE
        static string Config(string line)
        {
            string shipped = Path.Combine(Start.Root, "stubs/ConfigServer/config"), config = Path.Combine(Path.GetTempPath(), "config-" + Guid.NewGuid().ToString("N"));
            foreach (string dir in new[] { "", "speconfig" })
            {
                Directory.CreateDirectory(Path.Combine(config, dir));
                foreach (string entry in Directory.GetFileSystemEntries(Path.Combine(shipped, dir)))
                    if (Path.GetFileName(entry) != "speconfig" && Path.GetFileName(entry) != "tconfiglist.txt")
                        Process.Start("ln", "-s " + entry + " " + Path.Combine(config, dir, Path.GetFileName(entry))).WaitForExit();
            }
            string list = File.ReadAllText(Path.Combine(shipped, "speconfig", "tconfiglist.txt"));
            File.WriteAllText(Path.Combine(config, "speconfig", "tconfiglist.txt"), list.Replace("loginport,8587", line));
            return config;
        }
    }
}

using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The hall server's address is the config list's: a list that names another port sends the login there. A config
    /// that the list puts in a bundle of its own is read with the others.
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

        [Fact]
        public void AConfigInABundleOfItsOwnIsReadWithTheOthers()
        {
            // the game list in a bundle of its own, downloaded beside the one the other configs share
            string config = Config("game_list,/speconfig/games", "game_list,/speconfig/config");
            Directory.CreateDirectory(Path.Combine(config, "speconfig/games"));
            File.Copy(Path.Combine(Start.Root, "stubs/ConfigServer/config/speconfig/config/game_list.txt"), Path.Combine(config, "speconfig/games/game_list.txt"));
            using (var start = new Start(config: config))
            {
                start.Shown("GameWorld/Login/Panel_win");
                start.Do("type GameWorld/Login/Panel_win/input_name player1\ntype GameWorld/Login/Panel_win/input_pwd secret12\n" +
                         "click GameWorld/Login/Panel_win/btn_login");
                Assert.Contains("game_name  text=\"推倒胡麻将\"", start.Shown("GameWorld/RoomUIResource/RoomPanel/GamePage/SelectGameScroll/Table"));
            }
        }

        // the shipped config (linked) in a folder of its own, its list's line OLD (the hall port line) replaced by LINE
        static string Config(string line, string old = "loginport,8587")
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
            File.WriteAllText(Path.Combine(config, "speconfig", "tconfiglist.txt"), list.Replace(old, line));
            return config;
        }
    }
}

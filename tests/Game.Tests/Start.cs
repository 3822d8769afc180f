using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

namespace Game.Tests
{
    /// <summary>
    /// The program run from its start as README says: the server stand-ins on their own ports (stubs/GameServer with a
    /// scenario, stubs/ConfigServer, stubs/ChatServer), then the Player with the launcher's arguments, in a working folder
    /// of its own (the shipped Game_Data, a fresh persistent folder unless one is handed on), taking typed commands.
    /// </summary>
    public sealed class Start : IDisposable
    {
        public static readonly string Root = Path.GetFullPath(Path.Combine(Here(), "..", ".."));
        static string Here([CallerFilePath] string path = "") { return Path.GetDirectoryName(path); }

        public readonly string Folder;
        readonly Process player;
        readonly Dictionary<string, Process> servers = new Dictionary<string, Process>();
        readonly Dictionary<string, StringBuilder> logs = new Dictionary<string, StringBuilder>();
        readonly StringBuilder output = new StringBuilder();
        readonly string game;
        int marks;

        /// <param name="scenario">the game server's scenario, a path from the repo root; the start's own by default</param>
        /// <param name="folder">the working folder of an earlier run, to start again with what it saved</param>
        /// <param name="config">the config server's folder, a path from the repo root</param>
        /// <param name="hall">the game server's port, the one the config list names</param>
        public Start(string scenario = "stubs/GameServer/scenario.txt", string folder = null, string args = "launcher open",
            string config = "stubs/ConfigServer/config", int hall = 8587)
        {
            Folder = folder ?? Path.Combine(Path.GetTempPath(), "game-run-" + Guid.NewGuid().ToString("N"));
            string data = Path.Combine(Folder, "Game_Data");
            Directory.CreateDirectory(data);
            foreach (string entry in Directory.GetFileSystemEntries(Path.Combine(Root, "Game_Data")))
                if (Path.GetFileName(entry) != "Cache" && !File.Exists(Path.Combine(data, Path.GetFileName(entry))) && !Directory.Exists(Path.Combine(data, Path.GetFileName(entry))))
                    Exec("ln", "-s " + entry + " " + Path.Combine(data, Path.GetFileName(entry)));
            // the accounts the game server keeps are the working folder's
            game = Path.Combine(Root, scenario) + " " + hall + " " + Path.Combine(Folder, "users.txt");
            Server("game", "stubs/GameServer/bin/Debug/net48/GameServer.exe", game);
            Server("config", "stubs/ConfigServer/bin/Debug/net48/ConfigServer.exe", Path.Combine(Root, config));
            Server("chat", "stubs/ChatServer/bin/Debug/net48/ChatServer.exe", "");
            player = Mono("stubs/Player/bin/Debug/net48/Player.exe", args + " -config http://127.0.0.1:8588", Folder, output);
        }

        static void Exec(string file, string arguments) { Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false }).WaitForExit(); }

        void Server(string name, string exe, string arguments)
        {
            if (!logs.ContainsKey(name)) logs[name] = new StringBuilder();
            int before = Log(name).Length;
            servers[name] = Mono(exe, arguments, Root, logs[name]);
            // the server prints its port first, once it listens
            for (int i = 0; i < 200 && Log(name).Length == before; i++) Thread.Sleep(25);
        }

        static Process Mono(string exe, string arguments, string folder, StringBuilder into)
        {
            // standard error joins standard output, in the order they are written
            var info = new ProcessStartInfo("/bin/sh", "-c \"exec mono " + Path.Combine(Root, exe) + " " + arguments + " 2>&1\"")
            {
                UseShellExecute = false, WorkingDirectory = folder, RedirectStandardInput = true, RedirectStandardOutput = true,
                StandardOutputEncoding = Encoding.UTF8,
            };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            Process p = Process.Start(info);
            p.OutputDataReceived += (s, e) => { if (e.Data != null) lock (into) into.Append(e.Data).Append('\n'); };
            p.BeginOutputReadLine();
            return p;
        }

        /// <summary>What a server stand-in logged so far ("game": "&lt;&lt;" requests, "&gt;&gt;" answers; "config"; "chat").</summary>
        public string Log(string server = "game") { lock (logs[server]) return logs[server].ToString(); }

        /// <summary>What the Player printed so far: the game's log and the dumps.</summary>
        public string Output { get { lock (output) return output.ToString(); } }

        /// <summary>Types the commands (one a line) and gives what the Player printed while doing them.</summary>
        public string Do(string commands, int seconds = 120)
        {
            int from = Output.Length;
            string mark = "run-mark-" + (++marks);
            player.StandardInput.Write(commands.Trim() + "\ndump " + mark + "\n");
            player.StandardInput.Flush();
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (Output.IndexOf(mark, from, StringComparison.Ordinal) < 0)
            {
                if (DateTime.Now > end || player.HasExited) throw new TimeoutException(commands + "\n" + Output.Substring(from));
                Thread.Sleep(20);
            }
            string said = Output.Substring(from);
            return said.Substring(0, said.IndexOf("Player: no active object at " + mark, StringComparison.Ordinal));
        }

        /// <summary>The screen under PATH (or the whole screen), as the Player's dump prints it.</summary>
        public string Dump(string path = "") { return Do("dump " + path); }

        /// <summary>Ticks frames, a few at a time, until the object at PATH is active; gives its screen then.</summary>
        public string Shown(string path, int tries = 60)
        {
            string screen = Dump(path);
            for (int i = 0; i < tries && screen.Contains("Player: no active object at " + path); i++)
            {
                Do("frames 10");
                screen = Dump(path);
            }
            return screen;
        }

        /// <summary>
        /// Stops the game server stand-in and starts it again on the same port, scenario and accounts; the commands typed
        /// while it is down give what the Player printed meanwhile.
        /// </summary>
        public string RestartServer(string whileDown = "frames 1")
        {
            Stop(servers["game"]);
            string said = Do(whileDown);
            Server("game", "stubs/GameServer/bin/Debug/net48/GameServer.exe", game);
            return said;
        }

        static void Stop(Process p)
        {
            try { if (!p.HasExited) p.Kill(); p.WaitForExit(5000); }
            catch (InvalidOperationException) { }
        }

        /// <summary>Quits the Player as the user does and stops the servers; the working folder stays for a later start.</summary>
        public void Dispose()
        {
            try
            {
                player.StandardInput.Write("quit\n");
                player.StandardInput.Close();
                if (!player.WaitForExit(20000)) Stop(player);
            }
            catch (IOException) { Stop(player); }
            foreach (Process p in servers.Values) Stop(p);
        }
    }
}

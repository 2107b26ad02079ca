using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace baloon.Tests
{
    /// <summary>
    /// The built game started as its users start it: mono BaloonDiver.exe with MONO_IOMAP=all in a
    /// folder holding data/, graphic/ and sound/, the DxLib stand-in's commands on standard input.
    /// </summary>
    public sealed class ゲーム : IDisposable
    {
        private readonly Process プロセス;
        /// <summary>The sounds played so far, as the stand-in prints them.</summary>
        public readonly List<string> 音 = new List<string>();

        public ゲーム(string フォルダ)
        {
            ProcessStartInfo 起動情報 = new ProcessStartInfo("mono", "BaloonDiver.exe")
            {
                WorkingDirectory = フォルダ,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                StandardOutputEncoding = new UTF8Encoding(false),
            };
            起動情報.EnvironmentVariables["MONO_IOMAP"] = "all";
            プロセス = Process.Start(起動情報);
        }

        public void 送る(params string[] 命令)
        {
            foreach (string 行 in 命令)
                プロセス.StandardInput.WriteLine(行);
            プロセス.StandardInput.Flush();
        }

        /// <summary>The last frame's strings and images, through the stand-in's look.</summary>
        public List<string> 見る()
        {
            送る("look");
            while (読む() != "frame:")
            {
            }
            List<string> 画面 = new List<string>();
            for (string 行 = 読む(); 行 != ""; 行 = 読む())
                画面.Add(行.Substring(2));
            return 画面;
        }

        private string 読む()
        {
            string 行 = プロセス.StandardOutput.ReadLine();
            if (行 == null)
                throw new InvalidOperationException("The game ended.");
            if (行.StartsWith("sound: "))
                音.Add(行.Substring("sound: ".Length));
            return 行;
        }

        /// <summary>Whether the game ends by itself, with its input still open.</summary>
        public bool 終わった()
        {
            return プロセス.WaitForExit(30000);
        }

        public void Dispose()
        {
            プロセス.StandardInput.Close();
            if (!プロセス.WaitForExit(30000))
                プロセス.Kill();
        }
    }

    /// <summary>
    /// Each test has a folder of its own with a fresh copy of the built game, so that the files it
    /// writes (data/KeyConfig.csv, data/UserMap.csv) start out missing.
    /// </summary>
    public abstract class ダイバー : IDisposable
    {
        protected readonly string フォルダ = Path.Combine(Path.GetTempPath(), "BaloonDiver." + Guid.NewGuid().ToString("N"));

        protected ダイバー()
        {
            string 元 = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string ファイル in new[] { "BaloonDiver.exe", "BaloonDiver.exe.config", "DxLib.dll", Path.Combine("data", "Map.csv") })
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(フォルダ, ファイル)));
                File.Copy(Path.Combine(元, ファイル), Path.Combine(フォルダ, ファイル));
            }
            foreach (string 中 in new[] { "graphic", "sound" })
            {
                Directory.CreateDirectory(Path.Combine(フォルダ, 中));
                foreach (string ファイル in Directory.GetFiles(Path.Combine(元, 中)))
                    File.Copy(ファイル, Path.Combine(フォルダ, 中, Path.GetFileName(ファイル)));
            }
        }

        public void Dispose()
        {
            Directory.Delete(フォルダ, true);
        }

        protected ゲーム 起動()
        {
            return new ゲーム(フォルダ);
        }

        /// <summary>From the title's first row: map mode "ユーザー", back on the first row.</summary>
        protected static readonly string[] ユーザーマップ = { "tap down", "tap down", "tap down", "tap right", "tap up", "tap up", "tap up" };

        /// <summary>From the title's first row: the start event read to its key wait and closed, so
        /// the diver waits to be placed.</summary>
        protected static readonly string[] 位置決めへ = { "tap 1", "wait 80", "tap 1", "wait 5" };

        /// <summary>From positioning: the countdown, then play.</summary>
        protected static readonly string[] ダイブ = { "tap 1", "wait 240" };

        /// <summary>Reads a clear event through: a confirm every 100 frames passes each key wait (five
        /// at most), then the results count up.</summary>
        protected static readonly string[] イベント送り =
            { "wait 100", "tap 1", "wait 100", "tap 1", "wait 100", "tap 1", "wait 100", "tap 1", "wait 100", "tap 1", "wait 250" };

        /// <summary>The centre of the image drawn from the file, read off the frame.</summary>
        protected static double[] 中心(List<string> 画面, string ファイル)
        {
            Match m = Regex.Match(画面.First(行 => 行.Contains(ファイル)), @"^image \((-?\d+), (-?\d+)\)(?:-\((-?\d+), (-?\d+)\))?");
            double x1 = double.Parse(m.Groups[1].Value);
            double y1 = double.Parse(m.Groups[2].Value);
            if (!m.Groups[3].Success)
                return new[] { x1 + 32, y1 + 32 };
            return new[] { (x1 + double.Parse(m.Groups[3].Value)) / 2, (y1 + double.Parse(m.Groups[4].Value)) / 2 };
        }

        /// <summary>Places the diver in the map's first column, where no wind blows, on a row away from
        /// the sound gem, so that she lands on the desert.</summary>
        protected static void 砂漠へ(ゲーム g)
        {
            double[] ジェム = 中心(g.見る(), "bg_sg.png");
            g.送る("hold left 128");
            if (ジェム[0] < 100 && Math.Abs(ジェム[1] - 300) < 100)
                g.送る("hold down 100");
        }
    }
}

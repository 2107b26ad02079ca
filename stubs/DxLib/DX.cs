// Stand-in for DxLib (DxLibDLL.DX), the native Windows game library that Baloon Diver draws through:
// only the members the game calls. A window nobody sees: ClearDrawScreen starts a frame, the drawing
// calls add to it, ScreenFlip makes it the last frame. The pad and the window are read from standard
// input (see Command); the clock is the stand-in's own, so the game's frame waits end at once.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DxLibDLL
{
    public static class DX
    {
        public const int TRUE = 1;
        public const int FALSE = 0;
        public const int DX_SCREEN_BACK = -2;
        public const int DX_BLENDMODE_NOBLEND = 0;
        public const int DX_BLENDMODE_ALPHA = 1;
        public const int DX_PLAYTYPE_BACK = 1;
        public const int DX_PLAYTYPE_LOOP = 3;
        public const int DX_INPUT_KEY_PAD1 = 0x1001;
        public const int KEY_INPUT_ESCAPE = 0x01;
        public const int PAD_INPUT_DOWN = 0x1;
        public const int PAD_INPUT_LEFT = 0x2;
        public const int PAD_INPUT_RIGHT = 0x4;
        public const int PAD_INPUT_UP = 0x8;
        public const int PAD_INPUT_1 = 0x10;
        public const int PAD_INPUT_2 = 0x20;
        public const int PAD_INPUT_3 = 0x40;
        public const int PAD_INPUT_4 = 0x80;
        public const int PAD_INPUT_5 = 0x100;
        public const int PAD_INPUT_6 = 0x200;
        public const int PAD_INPUT_7 = 0x400;
        public const int PAD_INPUT_8 = 0x800;
        public const int PAD_INPUT_9 = 0x1000;
        public const int PAD_INPUT_10 = 0x2000;

        /// <summary>Frames of input still to come: the pad's buttons, Escape, and how many frames.</summary>
        private class Input
        {
            public int Pad;
            public bool Escape;
            public int Frames;
        }

        private static readonly Queue<Input> pending = new Queue<Input>();
        private static Input current = new Input();
        private static bool closed = false;

        /// <summary>What each handle shows: a file, or a part of one.</summary>
        private static readonly List<string> graphs = new List<string>();
        private static readonly List<string> sounds = new List<string>();
        private static readonly HashSet<int> looping = new HashSet<int>();

        private static List<string> frame = new List<string>();
        private static List<string> lastFrame = new List<string>();

        private static int now = 0;
        private static readonly Random random = new Random();

        //----------------------------------------------------------------------------
        //	Setup: the window and the font are nobody's to see
        //----------------------------------------------------------------------------
        public static int SetMainWindowText(string text) { return 0; }
        public static int ChangeWindowMode(int flag) { return 0; }
        public static int SetGraphMode(int width, int height, int colorBits) { return 0; }
        public static int SetDrawScreen(int screen) { return 0; }
        public static int SetWaitVSyncFlag(int flag) { return 0; }
        public static int ChangeFont(string font) { return 0; }
        public static int SetFontSize(int size) { return 0; }
        public static int SetUseDXArchiveFlag(int flag) { return 0; }
        public static int SetDXArchiveExtension(string extension) { return 0; }
        public static int SetDrawBlendMode(int mode, int param) { return 0; }

        public static int DxLib_Init()
        {
            Console.OutputEncoding = new UTF8Encoding(false);
            return 0;
        }

        public static int DxLib_End()
        {
            return 0;
        }

        //----------------------------------------------------------------------------
        //	The window and the pad, from standard input
        //----------------------------------------------------------------------------
        /// <summary>Moves on to the next frame of input, reading commands while none is pending; -1 once
        /// the window is closed (quit, or the end of input).</summary>
        public static int ProcessMessage()
        {
            while (!closed && pending.Count == 0)
                Command(Console.In.ReadLine());
            if (closed)
                return -1;
            Input next = pending.Peek();
            current = next;
            if (--next.Frames == 0)
                pending.Dequeue();
            return 0;
        }

        /// <summary>tap KEYS, hold KEYS N, wait N, esc, look, quit; KEYS are up, down, left, right and
        /// the pad's buttons 1-10, joined with '+'. look prints the last frame and a blank line.</summary>
        private static void Command(string line)
        {
            if (line == null)
            {
                closed = true;
                return;
            }
            string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return;
            switch (words[0])
            {
                case "tap":
                    Queue(Keys(words[1]), false, 1);
                    Queue(0, false, 1);
                    break;
                case "hold":
                    Queue(Keys(words[1]), false, int.Parse(words[2]));
                    break;
                case "wait":
                    Queue(0, false, int.Parse(words[1]));
                    break;
                case "esc":
                    Queue(0, true, 1);
                    break;
                case "look":
                    Console.WriteLine("frame:");
                    foreach (string item in lastFrame)
                        Console.WriteLine("  " + item);
                    Console.WriteLine();
                    break;
                case "quit":
                    closed = true;
                    break;
                default:
                    Console.Error.WriteLine("unknown command: " + line);
                    break;
            }
        }

        private static void Queue(int pad, bool escape, int frames)
        {
            if (frames > 0)
                pending.Enqueue(new Input { Pad = pad, Escape = escape, Frames = frames });
        }

        private static int Keys(string keys)
        {
            int pad = 0;
            foreach (string key in keys.Split('+'))
            {
                switch (key)
                {
                    case "down": pad |= PAD_INPUT_DOWN; break;
                    case "left": pad |= PAD_INPUT_LEFT; break;
                    case "right": pad |= PAD_INPUT_RIGHT; break;
                    case "up": pad |= PAD_INPUT_UP; break;
                    default: pad |= PAD_INPUT_1 << (int.Parse(key) - 1); break;
                }
            }
            return pad;
        }

        public static int CheckHitKey(int key)
        {
            return key == KEY_INPUT_ESCAPE && current.Escape ? 1 : 0;
        }

        public static int GetJoypadInputState(int inputType)
        {
            return current.Pad;
        }

        //----------------------------------------------------------------------------
        //	The clock and chance
        //----------------------------------------------------------------------------
        /// <summary>Milliseconds on the stand-in's own clock, which moves one at each call.</summary>
        public static int GetNowCount()
        {
            return now++;
        }

        public static int WaitTimer(int milliseconds)
        {
            now += milliseconds;
            return 0;
        }

        /// <summary>A random number from 0 to max.</summary>
        public static int GetRand(int max)
        {
            return random.Next(max + 1);
        }

        //----------------------------------------------------------------------------
        //	Drawing
        //----------------------------------------------------------------------------
        /// <summary>DxLib's paths, as the game writes them with backslashes, on this machine.</summary>
        private static bool Exists(string path)
        {
            return File.Exists(path.Replace('\\', Path.DirectorySeparatorChar));
        }

        /// <summary>A handle for the file, or -1 when there is none.</summary>
        public static int LoadGraph(string file)
        {
            if (!Exists(file))
                return -1;
            graphs.Add(file);
            return graphs.Count;
        }

        public static int DerivationGraph(int x, int y, int width, int height, int graph)
        {
            if (graph < 1 || graph > graphs.Count)
                return -1;
            graphs.Add(graphs[graph - 1] + " (" + x + ", " + y + ", " + width + "x" + height + ")");
            return graphs.Count;
        }

        public static int GetColor(int red, int green, int blue)
        {
            return red << 16 | green << 8 | blue;
        }

        public static int ClearDrawScreen()
        {
            frame = new List<string>();
            return 0;
        }

        public static int ScreenFlip()
        {
            lastFrame = frame;
            return 0;
        }

        public static int DrawString(int x, int y, string text, int color)
        {
            frame.Add("string (" + x + ", " + y + ") " + text);
            return 0;
        }

        public static int DrawGraph(int x, int y, int graph, int transparent)
        {
            if (graph < 1 || graph > graphs.Count)
                return -1;
            frame.Add("image (" + x + ", " + y + ") " + graphs[graph - 1]);
            return 0;
        }

        public static int DrawExtendGraph(int x1, int y1, int x2, int y2, int graph, int transparent)
        {
            if (graph < 1 || graph > graphs.Count)
                return -1;
            frame.Add("image (" + x1 + ", " + y1 + ")-(" + x2 + ", " + y2 + ") " + graphs[graph - 1]);
            return 0;
        }

        public static int DrawBox(int x1, int y1, int x2, int y2, int color, int fill)
        {
            frame.Add("box (" + x1 + ", " + y1 + ")-(" + x2 + ", " + y2 + ")");
            return 0;
        }

        //----------------------------------------------------------------------------
        //	Sound: nothing is played, a line is printed
        //----------------------------------------------------------------------------
        public static int LoadSoundMem(string file)
        {
            if (!Exists(file))
                return -1;
            sounds.Add(file);
            return sounds.Count;
        }

        public static int PlaySoundMem(int sound, int playType)
        {
            if (sound < 1 || sound > sounds.Count)
                return -1;
            Console.WriteLine("sound: " + sounds[sound - 1] + (playType == DX_PLAYTYPE_LOOP ? " (loop)" : ""));
            if (playType == DX_PLAYTYPE_LOOP)
                looping.Add(sound);
            return 0;
        }

        /// <summary>1 while a looping sound plays.</summary>
        public static int CheckSoundMem(int sound)
        {
            return looping.Contains(sound) ? 1 : 0;
        }

        public static int StopSoundMem(int sound)
        {
            looping.Remove(sound);
            return 0;
        }
    }
}

// Stand-in for XNA on the phone (Microsoft.Xna.Framework): only the members the game calls.
// Nothing is drawn or played: SpriteBatch keeps what a frame drew, SoundEffect.Play prints a line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using WindowsPhone;

namespace Microsoft.Xna.Framework
{
    using Microsoft.Xna.Framework.Graphics;

    public struct Vector2
    {
        public float X;
        public float Y;

        public Vector2(float x, float y)
        {
            X = x;
            Y = y;
        }

        public static Vector2 Zero { get { return new Vector2(0, 0); } }

        public void Normalize()
        {
            float length = MathF.Sqrt(X * X + Y * Y);
            X /= length;
            Y /= length;
        }

        public static Vector2 operator +(Vector2 a, Vector2 b)
        {
            return new Vector2(a.X + b.X, a.Y + b.Y);
        }

        public static Vector2 operator *(Vector2 a, float scale)
        {
            return new Vector2(a.X * scale, a.Y * scale);
        }
    }

    public struct Color
    {
        public byte R, G, B, A;

        public static Color White { get { return new Color { R = 255, G = 255, B = 255, A = 255 }; } }
        public static Color Black { get { return new Color { A = 255 }; } }
    }

    public class GameTimerEventArgs : EventArgs
    {
    }

    /// <summary>Raises Update then Draw on each of the Emulator's ticks while started.</summary>
    public class GameTimer
    {
        internal static readonly List<GameTimer> Started = new List<GameTimer>();

        /// <summary>
        /// Unlike the phone, which paces Update by UpdateInterval, this stub ignores the value:
        /// Update runs once per Emulator tick whatever it is.
        /// </summary>
        public TimeSpan UpdateInterval { get; set; }

        public event EventHandler<GameTimerEventArgs> Update;
        public event EventHandler<GameTimerEventArgs> Draw;

        public void Start()
        {
            if (!Started.Contains(this))
                Started.Add(this);
        }

        public void Stop()
        {
            Started.Remove(this);
        }

        internal void OnUpdate()
        {
            Update?.Invoke(this, new GameTimerEventArgs());
        }

        internal void OnDraw()
        {
            Draw?.Invoke(this, new GameTimerEventArgs());
        }
    }

    public class SharedGraphicsDeviceManager
    {
        public static SharedGraphicsDeviceManager Current { get; private set; }

        public GraphicsDevice GraphicsDevice { get; } = new GraphicsDevice();

        public SharedGraphicsDeviceManager()
        {
            Current = this;
        }
    }
}

namespace Microsoft.Xna.Framework.Graphics
{
    public class GraphicsDevice
    {
        /// <summary>
        /// This clears nothing, unlike XNA, where the render target is filled with the colour.
        /// </summary>
        public void Clear(Color color)
        {
        }
    }

    public static class GraphicsDeviceExtensions
    {
        public static void SetSharingMode(this GraphicsDevice device, bool enabled)
        {
        }
    }

    public class Texture2D
    {
        /// <summary>The asset it was loaded from.</summary>
        public string Name { get; }
        public int Width { get; }
        public int Height { get; }

        internal Texture2D(string name, int width, int height)
        {
            Name = name;
            Width = width;
            Height = height;
        }
    }

    public class SpriteBatch : IDisposable
    {
        private readonly List<Sprite> frame = new List<Sprite>();

        public SpriteBatch(GraphicsDevice graphicsDevice)
        {
        }

        public void Begin()
        {
            frame.Clear();
        }

        public void Draw(Texture2D texture, Vector2 position, Color color)
        {
            if (texture == null)
                throw new ArgumentNullException(nameof(texture));
            frame.Add(new Sprite(texture.Name, position));
        }

        public void End()
        {
            Emulator.LastFrame = frame.ToArray();
        }

        public void Dispose()
        {
        }
    }

    /// <summary>Renders the page's Silverlight controls into Texture; here the texture is blank.</summary>
    public class UIElementRenderer : IDisposable
    {
        public Texture2D Texture { get; }

        public UIElementRenderer(UIElement rootElement, int textureWidth, int textureHeight)
        {
            Texture = new Texture2D("UIElementRenderer", textureWidth, textureHeight);
        }

        public void Render()
        {
        }

        public void Dispose()
        {
        }
    }
}

namespace Microsoft.Xna.Framework.Content
{
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Graphics;

    /// <summary>Loads an asset from the app's folder RootDirectory, whatever the file's extension.</summary>
    public class ContentManager
    {
        private readonly Dictionary<string, object> loaded = new Dictionary<string, object>();

        public string RootDirectory { get; }

        public ContentManager(IServiceProvider serviceProvider, string rootDirectory)
        {
            RootDirectory = rootDirectory;
        }

        public T Load<T>(string assetName)
        {
            if (!loaded.TryGetValue(assetName, out object asset))
            {
                string path = Path.Combine(AppContext.BaseDirectory, RootDirectory, assetName);
                string directory = Path.GetDirectoryName(path);
                if (!Directory.Exists(directory) || Directory.GetFiles(directory, Path.GetFileName(path) + ".*").Length == 0)
                    throw new ContentLoadException("File not found: " + Path.Combine(RootDirectory, assetName));
                if (typeof(T) == typeof(SoundEffect))
                    asset = new SoundEffect(assetName);
                else
                    asset = new Texture2D(assetName, 0, 0);
                loaded[assetName] = asset;
            }
            return (T)asset;
        }
    }

    public class ContentLoadException : Exception
    {
        public ContentLoadException(string message) : base(message)
        {
        }
    }
}

namespace Microsoft.Xna.Framework.Audio
{
    public class SoundEffect
    {
        public string Name { get; }

        internal SoundEffect(string name)
        {
            Name = name;
        }

        public void Play()
        {
            Console.WriteLine("sound: " + Name);
        }
    }
}

namespace Microsoft.Xna.Framework.Input.Touch
{
    [Flags]
    public enum GestureType
    {
        None = 0,
        FreeDrag = 1,
    }

    public struct GestureSample
    {
        public GestureType GestureType { get; }
        public Vector2 Position { get; }

        internal GestureSample(GestureType gestureType, Vector2 position)
        {
            GestureType = gestureType;
            Position = position;
        }
    }

    public static class TouchPanel
    {
        internal static readonly Queue<GestureSample> Gestures = new Queue<GestureSample>();

        public static GestureType EnabledGestures { get; set; }

        public static bool IsGestureAvailable { get { return Gestures.Count > 0; } }

        public static GestureSample ReadGesture()
        {
            return Gestures.Dequeue();
        }
    }
}

// Stands in for the Windows Phone SDK's XNA Framework and its Silverlight interop
// (Microsoft.Xna.Framework, .Graphics, .Content). No renderer and no GPU: textures are their names and
// sizes, and the device keeps the sprites of the last frame. Timers run on a clock that the phone
// (here PhoneHost) advances.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework
{
    public struct Vector2
    {
        public float X;
        public float Y;

        public Vector2(float x, float y)
        {
            X = x;
            Y = y;
        }

        public static Vector2 Zero
        {
            get { return new Vector2(0, 0); }
        }
    }

    public struct Color
    {
        private readonly uint argb;

        private Color(uint argb)
        {
            this.argb = argb;
        }

        public static Color White { get { return new Color(0xFFFFFFFF); } }
        public static Color Black { get { return new Color(0xFF000000); } }
        public static Color CornflowerBlue { get { return new Color(0xFF6495ED); } }
    }

    public class GameTimerEventArgs : EventArgs
    {
        public GameTimerEventArgs(TimeSpan totalTime, TimeSpan elapsedTime)
        {
            TotalTime = totalTime;
            ElapsedTime = elapsedTime;
        }

        public TimeSpan TotalTime { get; private set; }
        public TimeSpan ElapsedTime { get; private set; }
    }

    /// <summary>Each UpdateInterval of running time: FrameAction, Update, then Draw. TotalTime counts
    /// this timer's running time, across stops and starts.</summary>
    public class GameTimer
    {
        private static readonly List<GameTimer> running = new List<GameTimer>();
        private static TimeSpan clock;
        private TimeSpan due;
        private TimeSpan totalTime;

        public TimeSpan UpdateInterval { get; set; } = TimeSpan.FromTicks(333333);
        public event EventHandler FrameAction;
        public event EventHandler<GameTimerEventArgs> Update;
        public event EventHandler<GameTimerEventArgs> Draw;

        public void Start()
        {
            if (running.Contains(this))
                return;
            due = clock + UpdateInterval;
            running.Add(this);
        }

        public void Stop()
        {
            running.Remove(this);
        }

        /// <summary>The phone's clock moves on, and each running timer ticks as often as it falls due.</summary>
        public static void AdvanceClock(TimeSpan time)
        {
            TimeSpan end = clock + time;
            GameTimer timer;
            while ((timer = running.Where(t => t.due <= end).OrderBy(t => t.due).FirstOrDefault()) != null)
            {
                clock = timer.due;
                timer.due += timer.UpdateInterval;
                timer.totalTime += timer.UpdateInterval;
                var e = new GameTimerEventArgs(timer.totalTime, timer.UpdateInterval);
                timer.FrameAction?.Invoke(timer, EventArgs.Empty);
                timer.Update?.Invoke(timer, e);
                timer.Draw?.Invoke(timer, e);
            }
            clock = end;
        }

        internal static void StopAll()
        {
            running.Clear();
        }
    }

    public class SharedGraphicsDeviceManager : IGraphicsDeviceService
    {
        public SharedGraphicsDeviceManager()
        {
            Current = this;
        }

        public static SharedGraphicsDeviceManager Current { get; private set; }
        public GraphicsDevice GraphicsDevice { get; } = new GraphicsDevice();
    }

    /// <summary>Nothing to pump: the stand-in has no XNA services that need it.</summary>
    public static class FrameworkDispatcher
    {
        public static void Update()
        {
        }
    }

    /// <summary>Gives the page as a texture of its size; the stand-in draws no controls into it.</summary>
    public class UIElementRenderer
    {
        public UIElementRenderer(UIElement rootElement, int textureWidth, int textureHeight)
        {
            Texture = new Texture2D(textureWidth, textureHeight) { Name = "UIElementRenderer" };
        }

        public Texture2D Texture { get; private set; }

        public void Render()
        {
        }
    }
}

namespace Microsoft.Xna.Framework.Graphics
{
    public interface IGraphicsDeviceService
    {
        GraphicsDevice GraphicsDevice { get; }
    }

    public class Texture2D
    {
        internal Texture2D(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public string Name { get; set; }
        public int Width { get; private set; }
        public int Height { get; private set; }
    }

    /// <summary>In sharing mode XNA draws the screen; LastFrame holds what SpriteBatch drew since the last Clear.</summary>
    public class GraphicsDevice
    {
        public bool SharingMode { get; private set; }
        public List<KeyValuePair<Texture2D, Vector2>> LastFrame { get; } = new List<KeyValuePair<Texture2D, Vector2>>();

        /// <summary>XNA takes the screen over from Silverlight, or gives it back, with an empty frame.</summary>
        public void SetSharingMode(bool enabled)
        {
            SharingMode = enabled;
            LastFrame.Clear();
        }

        public void Clear(Color color)
        {
            LastFrame.Clear();
        }
    }

    public class SpriteBatch : IDisposable
    {
        private readonly GraphicsDevice graphicsDevice;
        private bool begun;
        private bool disposed;

        public SpriteBatch(GraphicsDevice graphicsDevice)
        {
            this.graphicsDevice = graphicsDevice;
        }

        public void Begin()
        {
            begun = true;
        }

        public void Draw(Texture2D texture, Vector2 position, Color color)
        {
            if (texture == null)
                throw new ArgumentNullException("texture");
            if (!begun)
                throw new InvalidOperationException("Begin must be called before Draw.");
            if (disposed)
                throw new ObjectDisposedException("SpriteBatch");
            graphicsDevice.LastFrame.Add(new KeyValuePair<Texture2D, Vector2>(texture, position));
        }

        public void End()
        {
            begun = false;
        }

        public void Dispose()
        {
            disposed = true;
        }
    }
}

namespace Microsoft.Xna.Framework.Content
{
    /// <summary>Loads "RootDirectory/name.png" beside the program as a texture of the PNG's size.</summary>
    public class ContentManager
    {
        public ContentManager(IServiceProvider serviceProvider, string rootDirectory)
        {
            ServiceProvider = serviceProvider;
            RootDirectory = rootDirectory;
        }

        public IServiceProvider ServiceProvider { get; private set; }
        public string RootDirectory { get; set; }

        public T Load<T>(string assetName)
        {
            var service = (IGraphicsDeviceService)ServiceProvider.GetService(typeof(IGraphicsDeviceService));
            if (service == null)
                throw new InvalidOperationException("No graphics device service.");
            byte[] header = new byte[24];
            using (FileStream file = File.OpenRead(Path.Combine(AppContext.BaseDirectory, RootDirectory, assetName + ".png")))
                file.ReadExactly(header);
            // The PNG's IHDR chunk holds width and height, big-endian, at bytes 16 and 20.
            var texture = new Texture2D(BinaryPrimitives.ReadInt32BigEndian(header.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(header.AsSpan(20)));
            texture.Name = assetName;
            return (T)(object)texture;
        }
    }
}

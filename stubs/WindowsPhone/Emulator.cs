// Stand-in for the phone itself, as the example and the tests drive it: it starts the app at the
// manifest's start page, taps a named button, drags a finger, ticks the game timers and presses Back.
// An exception out of the app's code closes the app, as on the phone.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using Microsoft.Phone.Controls;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;

namespace WindowsPhone
{
    /// <summary>A texture drawn in a frame: the asset it came from and where.</summary>
    public record Sprite(string Asset, Vector2 Position);

    public static class Emulator
    {
        public static PhoneApplicationFrame Frame
        {
            get { return (PhoneApplicationFrame)Application.Current.RootVisual; }
        }

        public static PhoneApplicationPage Page
        {
            get { return (PhoneApplicationPage)Frame.Content; }
        }

        /// <summary>The current page's elements that have an x:Name.</summary>
        public static IEnumerable<FrameworkElement> NamedElements
        {
            get { return Page.names.Values.OfType<FrameworkElement>(); }
        }

        /// <summary>What the last finished frame drew.</summary>
        public static IReadOnlyList<Sprite> LastFrame { get; internal set; } = new Sprite[0];

        /// <summary>The exception that closed the app, or null while it runs.</summary>
        public static Exception ClosedBy { get; private set; }

        /// <summary>Opens the start page that Properties/WMAppManifest.xml names, on a phone with nothing running.</summary>
        public static void Start()
        {
            GameTimer.Started.Clear();
            TouchPanel.Gestures.Clear();
            TouchPanel.EnabledGestures = GestureType.None;
            LastFrame = new Sprite[0];
            ClosedBy = null;
            XDocument manifest = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Properties", "WMAppManifest.xml"));
            string startPage = (string)manifest.Descendants().First(e => e.Name.LocalName == "DefaultTask").Attribute("NavigationPage");
            Open(startPage);
        }

        public static void Open(string path)
        {
            Run(() => Frame.Navigate(new Uri(path, UriKind.Relative)));
        }

        public static void Tap(string name)
        {
            Button button = Page.FindName(name) as Button;
            if (button == null)
                throw new ArgumentException("No button " + name + " on " + Page.GetType().Name);
            Run(button.OnClick);
        }

        /// <summary>A finger dragged to (x, y): a FreeDrag sample, if the app enabled that gesture.</summary>
        public static void Drag(float x, float y)
        {
            if ((TouchPanel.EnabledGestures & GestureType.FreeDrag) != 0)
                TouchPanel.Gestures.Enqueue(new GestureSample(GestureType.FreeDrag, new Vector2(x, y)));
        }

        public static void Tick(int count)
        {
            for (int i = 0; i < count && ClosedBy == null; i++)
            {
                Run(() => GameTimer.Started.ToList().ForEach(timer => timer.OnUpdate()));
                Run(() => GameTimer.Started.ToList().ForEach(timer => timer.OnDraw()));
            }
        }

        public static void Back()
        {
            Run(() =>
            {
                if (!Page.OnBackKeyPress())
                    Frame.GoBack();
            });
        }

        private static void Run(Action action)
        {
            if (ClosedBy != null)
                throw new InvalidOperationException("The app is closed.");
            try
            {
                action();
                Frame.CompleteNavigation();
            }
            catch (Exception e)
            {
                ClosedBy = e;
                Console.WriteLine("app closed: " + e.Message);
            }
        }
    }
}

// Stand-in for the phone's Silverlight runtime (System.Windows): only the members the game calls.
// Nothing here lays out or draws; the frame and the Emulator do what the phone does around the pages.
using System;
using System.Collections;
using System.Collections.Generic;

namespace System.Windows
{
    public class Application
    {
        public static Application Current { get; private set; }

        public UIElement RootVisual { get; set; }

        public IList ApplicationLifetimeObjects { get; } = new List<object>();

        public Application()
        {
            Current = this;
        }
    }

    public class UIElement
    {
    }

    public class FrameworkElement : UIElement
    {
        internal readonly Dictionary<string, object> names = new Dictionary<string, object>();

        public string Name { get; set; }

        /// <summary>
        /// Set only by Layout, which the frame calls with 480 by 800 when it shows a page, so this
        /// stub reads 0 before that, unlike Silverlight, where a layout pass sets it.
        /// </summary>
        public double ActualWidth { get; internal set; }

        public double ActualHeight { get; internal set; }

        public event EventHandler LayoutUpdated;

        public object FindName(string name)
        {
            return names.TryGetValue(name, out object element) ? element : null;
        }

        public void RegisterName(string name, object scopedElement)
        {
            names[name] = scopedElement;
        }

        internal void Layout(double width, double height)
        {
            ActualWidth = width;
            ActualHeight = height;
            LayoutUpdated?.Invoke(this, EventArgs.Empty);
        }
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public static class MessageBox
    {
        /// <summary>
        /// Writes a line and returns nothing, unlike Silverlight, where Show opens a modal dialog
        /// and returns a MessageBoxResult.
        /// </summary>
        public static void Show(string messageBoxText)
        {
            Console.WriteLine("MessageBox: " + messageBoxText);
        }
    }
}

namespace System.Windows.Controls
{
    using System.Windows.Media;

    public class Panel : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();
    }

    public class Grid : Panel
    {
    }

    public class StackPanel : Panel
    {
    }

    public class Canvas : Panel
    {
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }

    public class Image : FrameworkElement
    {
        public ImageSource Source { get; set; }
    }

    public class Button : FrameworkElement
    {
        public object Content { get; set; }

        public event RoutedEventHandler Click;

        internal void OnClick()
        {
            Click?.Invoke(this, new RoutedEventArgs());
        }
    }
}

namespace System.Windows.Media
{
    public struct Color
    {
        public byte A, R, G, B;
    }

    public static class Colors
    {
        public static Color Red { get { return new Color { A = 255, R = 255 }; } }
    }

    public class Brush
    {
    }

    public class SolidColorBrush : Brush
    {
        public Color Color { get; }

        public SolidColorBrush(Color color)
        {
            Color = color;
        }
    }

    public class ImageSource
    {
    }
}

namespace System.Windows.Media.Imaging
{
    public class BitmapImage : ImageSource
    {
        public Uri UriSource { get; }

        public BitmapImage(Uri uriSource)
        {
            UriSource = uriSource;
        }
    }
}

namespace System.Windows.Shapes
{
    using System.Windows.Media;

    public class Line : FrameworkElement
    {
        public double X1 { get; set; }
        public double Y1 { get; set; }
        public double X2 { get; set; }
        public double Y2 { get; set; }
        public Brush Stroke { get; set; }
        public double StrokeThickness { get; set; }
    }
}

namespace System.Windows.Navigation
{
    using Microsoft.Phone.Controls;

    public class NavigationEventArgs : EventArgs
    {
        public Uri Uri { get; }

        public NavigationEventArgs(Uri uri)
        {
            Uri = uri;
        }
    }

    public class NavigationService
    {
        private readonly PhoneApplicationFrame frame;

        internal NavigationService(PhoneApplicationFrame frame)
        {
            this.frame = frame;
        }

        public bool Navigate(Uri source)
        {
            return frame.Navigate(source);
        }
    }
}

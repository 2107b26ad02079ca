// Stand-in for the phone's page classes (Microsoft.Phone.Controls): only the members the game calls.
// The frame finds a page by the path of its .xaml, which WindowsPhone.targets embeds in the app.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Navigation;
using System.Xml.Linq;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : FrameworkElement
    {
        public NavigationService NavigationService { get; internal set; }

        public event EventHandler<CancelEventArgs> BackKeyPress;

        protected internal virtual void OnNavigatedTo(NavigationEventArgs e)
        {
        }

        protected internal virtual void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        /// <summary>Raises BackKeyPress; true when a handler cancelled the phone's own Back.</summary>
        internal bool OnBackKeyPress()
        {
            var e = new CancelEventArgs();
            BackKeyPress?.Invoke(this, e);
            return e.Cancel;
        }
    }

    public class PhoneApplicationFrame : FrameworkElement
    {
        private Uri pending;
        private bool pendingIsBack;
        private Uri current;
        private readonly Stack<Uri> backStack = new Stack<Uri>();

        /// <summary>The page shown now.</summary>
        public object Content { get; private set; }

        /// <summary>As on the phone, the navigation completes after the event that asked for it.</summary>
        public bool Navigate(Uri source)
        {
            pending = source;
            pendingIsBack = false;
            return true;
        }

        /// <summary>The phone's own Back: the page before replaces any navigation asked for; Back on
        /// the first page closes the app.</summary>
        internal void GoBack()
        {
            if (backStack.Count == 0)
                throw new InvalidOperationException("Back on the first page closes the app.");
            pending = backStack.Pop();
            pendingIsBack = true;
        }

        internal void CompleteNavigation()
        {
            while (pending != null)
            {
                Uri uri = pending;
                pending = null;
                if (current != null && !pendingIsBack)
                    backStack.Push(current);
                current = uri;
                string path = uri.OriginalString.StartsWith("/") ? uri.OriginalString : "/" + uri.OriginalString;
                PhoneApplicationPage page = CreatePage(path);
                var e = new NavigationEventArgs(uri);
                (Content as PhoneApplicationPage)?.OnNavigatedFrom(e);
                Content = page;
                page.NavigationService = new NavigationService(this);
                Console.WriteLine("page: " + path);
                page.Layout(480, 800);
                page.OnNavigatedTo(e);
            }
        }

        private static PhoneApplicationPage CreatePage(string path)
        {
            Assembly app = Application.Current.GetType().Assembly;
            Stream xaml = app.GetManifestResourceStream(path);
            if (xaml == null)
                throw new InvalidOperationException("Navigation failed: no XAML file at " + path);
            string className;
            using (xaml)
                className = (string)XDocument.Load(xaml).Root.Attribute(XName.Get("Class", "http://schemas.microsoft.com/winfx/2006/xaml"));
            ConstructorInfo constructor = app.GetType(className, true).GetConstructor(Type.EmptyTypes);
            return (PhoneApplicationPage)constructor.Invoke(BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}

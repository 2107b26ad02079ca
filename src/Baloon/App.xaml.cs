using System;
using System.Windows;
using Microsoft.Phone.Controls;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace Baloon
{
    public partial class App : Application, IServiceProvider
    {
        /// <summary>
        /// The frame the phone shows the pages in, starting at the page that WMAppManifest.xml names.
        /// </summary>
        public PhoneApplicationFrame RootFrame { get; private set; }

        /// <summary>
        /// Textures and sounds from the Content folder, shared by every page.
        /// </summary>
        public ContentManager Content { get; private set; }

        private SharedGraphicsDeviceManager grafika;

        public App()
        {
            InitializeComponent();

            RootFrame = new PhoneApplicationFrame();
            RootVisual = RootFrame;

            grafika = new SharedGraphicsDeviceManager();
            ApplicationLifetimeObjects.Add(grafika);

            Content = new ContentManager(this, "Content");
        }

        public object GetService(Type serviceType)
        {
            return serviceType.IsInstanceOfType(grafika) ? grafika : null;
        }
    }
}

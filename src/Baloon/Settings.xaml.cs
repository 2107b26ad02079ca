/*
 * Shows the settings page over moving clouds drawn with XNA. The game timer moves, adds and drops
 * the clouds on each update and then draws them beneath the page's XAML, copied in as a texture.
 * The sound buttons set the global Muzyka.Graj switch and show its state. The back key leads to
 * the main page.
 */
namespace Baloon
{
    using Baloon.Game;
    using Microsoft.Phone.Controls;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Navigation;
    using Color = Microsoft.Xna.Framework.Color;

    public partial class Settings : PhoneApplicationPage
    {
        private GameTimer timer;

        private ContentManager content;
        private SpriteBatch spriteBatch;
        private UIElementRenderer uiRenderer;

        private List<Balon> listaBalony;

        private int licznik;

        private List<Chmura> listaChmur;
        private int licznikChmury;

        private SoundEffect click;

        public Settings()
        {
            licznik = 49;
            listaBalony = new List<Balon>();

            // With no call in the constructor, the first update raises this to 50, which is not
            // above 50, so the first new cloud comes on the second update.
            licznikChmury = 49;
            listaChmur = new List<Chmura>();
            // Called before InitializeComponent; it needs only the cloud list.
            DodajChmuryStart();

            InitializeComponent();
            // The renderer can only be made once the page has a real size, so it is made on layout
            // rather than here.
            LayoutUpdated += Settings_LayoutUpdated;

            content = (Application.Current as App).Content;

            timer = new GameTimer();
            // About 30 updates a second, the same rate as the game page.
            timer.UpdateInterval = TimeSpan.FromTicks(333333);
            timer.Update += OnUpdate;
            timer.Draw += OnDraw;
        }

        /// <summary>
        /// Recreates the XAML renderer only for a positive size that differs from the current
        /// texture; OnDraw needs it to exist.
        /// </summary>
        private void Settings_LayoutUpdated(object sender, EventArgs e)
        {
            int w = (int)base.ActualWidth;
            int h = (int)base.ActualHeight;

            if (w <= 0 || h <= 0)
                return;

            if (uiRenderer != null && uiRenderer.Texture != null &&
                uiRenderer.Texture.Width == w && uiRenderer.Texture.Height == h)
                return;

            if (uiRenderer != null)
                uiRenderer.Dispose();

            uiRenderer = new UIElementRenderer(this, w, h);
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            // Sharing mode lets XNA draw on the page. The sprite batch is created after it and
            // disposed on leaving, so each visit gets a new one.
            SharedGraphicsDeviceManager.Current.GraphicsDevice.SetSharingMode(true);
            spriteBatch = new SpriteBatch(SharedGraphicsDeviceManager.Current.GraphicsDevice);

            timer.Start();
            base.OnNavigatedTo(e);
        }

        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            // Stops the timer before disposing the sprite batch, so no draw runs on a disposed
            // batch.
            timer.Stop();
            spriteBatch.Dispose();

            SharedGraphicsDeviceManager.Current.GraphicsDevice.SetSharingMode(false);
            base.OnNavigatedFrom(e);
        }

        /// <summary>
        /// The back key navigates to the main page, in place of the phone's own back navigation.
        /// </summary>
        private void Settings_BackKeyPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling stops the phone's own back step, so only the navigation below happens.
            e.Cancel = true;
            NavigationService.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
        }

        private void OnUpdate(object sender, GameTimerEventArgs e)
        {
            // Removing before adding keeps one subscription, though this runs on every update.
            this.BackKeyPress -= new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.Settings_BackKeyPress);
            this.BackKeyPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.Settings_BackKeyPress);
            UpdateSprite(e);
        }

        /// <summary>
        /// Moves the clouds first, then adds one when due and drops those past the edge.
        /// </summary>
        private void UpdateSprite(GameTimerEventArgs e)
        {
            foreach (Chmura ch in listaChmur)
            {
                ch.RuchChmuryMenu();
            }
            DodajChmury();
            UsunChmury();
        }

        /// <summary>
        /// Draws the clouds first and the XAML texture last, so the buttons and text sit on top.
        /// </summary>
        private void OnDraw(object sender, GameTimerEventArgs e)
        {
            uiRenderer.Render();
            SharedGraphicsDeviceManager.Current.GraphicsDevice.Clear(Color.Black);

            spriteBatch.Begin();

            foreach (Chmura ch in listaChmur)
            {
                ch.WyrysowanieObazu(spriteBatch);
            }

            spriteBatch.Draw(uiRenderer.Texture, Vector2.Zero, Color.White);
            spriteBatch.End();
        }

        private void DodajBalony()
        {
            licznik++;
            if (licznik > 50)
            {
                Balon b = new Balon();
                b.LosowaniePozycjMenu();
                listaBalony.Add(b);
                licznik = 0;
            }
        }

        private void DodajBalonyStart()
        {
            for (int i = 0; i < 10; i++)
            {
                Balon b = new Balon();
                b.LosowaniePozycjMenuStart();
                listaBalony.Add(b);
            }

            DodajChmuryStart();
        }

        private void UsunBalony()
        {
            for (int i = 0; i < listaBalony.Count; i++)
            {
                if (listaBalony[i].pozycja.Y < -90)
                {
                    listaBalony.RemoveAt(i);
                }
            }
        }

        private void DodajChmury()
        {
            // Adds one cloud every 51 calls, after which the counter resets to 0.
            licznikChmury++;
            if (licznikChmury > 50)
            {
                Chmura ch = new Chmura();
                ch.LosowaniePozycjMenu();
                this.listaChmur.Add(ch);
                licznikChmury = 0;
            }
        }

        /// <summary>
        /// Places 10 clouds using the menu start layout.
        /// </summary>
        private void DodajChmuryStart()
        {
            for (int i = 0; i < 10; i++)
            {
                Chmura ch = new Chmura();
                ch.LosowaniePozycjMenuStart();
                this.listaChmur.Add(ch);
            }
        }

        /// <summary>
        /// Drops clouds whose X is past 482, beyond the right edge of the 480-pixel-wide screen.
        /// </summary>
        private void UsunChmury()
        {
            for (int i = 0; i < listaChmur.Count; i++)
            {
                if (listaChmur[i].pozycja.X > 482)
                {
                    this.listaChmur.RemoveAt(i);
                }
            }
        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
                click.Play();

            throw new Exception("ExitAppException"); 
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // GamePage reads this switch before playing its balloon and bonus sounds.
            Muzyka.Graj = true;
            textBlock1.Text = "Sound is On.";
        }

        private void button2_Click_1(object sender, RoutedEventArgs e)
        {
            // Turns sound off for every page that checks Muzyka.Graj.
            Muzyka.Graj = false;
            textBlock1.Text = "Sound is Off.";
        }
    }
}

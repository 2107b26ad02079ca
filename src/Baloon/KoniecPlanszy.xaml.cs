/*
 * Shows the end-of-level page. Constructing it saves the score through Punkty, seeds ten clouds
 * and sets up a GameTimer. Arriving at the page turns on graphics sharing, loads the result image
 * for the level's rating and starts the timer, and leaving reverses this. On each tick clouds are
 * added, moved and dropped. Each draw renders the XAML page into a texture and layers it over the
 * clouds and the result image. The back key and the button both go to level select.
 */
using System;
using Microsoft.Xna.Framework;
using Audio = Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using System.Collections.Generic;
using Microsoft.Phone.Controls;
using System.Windows;
using System.Windows.Controls;
using Baloon.Game;
using System.IO.IsolatedStorage;

namespace Baloon
{
    public partial class KoniecPlanszy : PhoneApplicationPage
    {
        #region fields
        GameTimer timer;
        ContentManager content;

        SpriteBatch spriteBatch;

        private Texture2D wynik;

        private Punkty zapis;

        private Audio.SoundEffect click;

        UIElementRenderer uiRenderer;

        List<Chmura> listaChmur;
        /// <summary>
        /// Counts DodajChmury calls between spawns. Starting at 49 makes the first tick spawn a
        /// cloud: its first call brings the counter to 50 and the second to 51.
        /// </summary>
        int licznikChmury;
        #endregion
        #region contr
        public KoniecPlanszy()
        {
            // The Punkty calls run in this order during construction, so the score is written
            // before the page ever draws.
            zapis=new Punkty();
            zapis.utworzStringa();
            Punkty.StworzPlik();
            zapis.zapisDanych();
            licznikChmury = 49;
            listaChmur = new List<Chmura>();
            // Seeding spreads clouds across the visible width so the first frame is not empty.
            DodajChmuryStart();
            InitializeComponent();
            LayoutUpdated += new EventHandler(KoniecPlanszy_LayoutUpdated);
            BackKeyPress += new EventHandler<System.ComponentModel.CancelEventArgs>(KoniecPlanszy_BackKeyPress);
            this.content = (Application.Current as App).Content;

            timer = new GameTimer();
            // 333333 ticks is 33.3 ms, which gives about 30 updates per second.
            timer.UpdateInterval = TimeSpan.FromTicks(333333);
            timer.Update += OnUpdate;
            timer.Draw += OnDraw;

        }
        #endregion

        #region KoniecPlanszy_LayoutUpdated
        private void KoniecPlanszy_LayoutUpdated(object sender, EventArgs e)
        {
            int width = (int)base.ActualWidth;
            int height = (int)base.ActualHeight;

            // LayoutUpdated can fire before the page has been measured, and a zero size cannot
            // back a renderer.
            if (width <= 0 || height <= 0)
                return;

            // LayoutUpdated fires often, so the renderer is rebuilt only when the page size
            // actually changes.
            if (uiRenderer != null && uiRenderer.Texture != null &&
                uiRenderer.Texture.Width == width && uiRenderer.Texture.Height == height)
                return;

            // Disposing the old renderer releases its texture before the replacement is created.
            if (uiRenderer != null)
                uiRenderer.Dispose();

            uiRenderer = new UIElementRenderer(this, width, height);
        }
        #endregion

        #region OnNavigatedTo / OnNavigatedFrom
        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            // Sharing mode lets XNA draw on this page. OnNavigatedFrom turns it off again.
            SharedGraphicsDeviceManager.Current.GraphicsDevice.SetSharingMode(true);

            this.spriteBatch = new SpriteBatch(SharedGraphicsDeviceManager.Current.GraphicsDevice);

             // The asset name is the level's rating appended to the punktyPage folder.
             wynik = this.content.Load<Texture2D>(@"punktyPage/" + GamePage.OcenaZaPrzejsciePlanszy);

            click = this.content.Load<Audio.SoundEffect>("click");

            timer.Start();
            base.OnNavigatedTo(e);
        }

        protected override void OnNavigatedFrom(System.Windows.Navigation.NavigationEventArgs e)
        {
            // The timer is stopped first so no Draw tick uses the disposed SpriteBatch.
            timer.Stop();
            spriteBatch.Dispose();

            SharedGraphicsDeviceManager.Current.GraphicsDevice.SetSharingMode(false);

            base.OnNavigatedFrom(e);
        }
        #endregion
        #region KoniecPlanszy_BackKeyPress
        private void KoniecPlanszy_BackKeyPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The level select replaces the phone's own back navigation.
            e.Cancel = true;
            NavigationService.Navigate(new Uri("/Game/WyborPlanszy.xaml", UriKind.Relative));
        }
        #endregion
        #region OnUpdate i na OnDraw
        private void OnUpdate(object sender, GameTimerEventArgs e)
        {
            DodajChmury();
            UsunChmury();
            UpdateSprite(e);
        }
        /// <summary>
        /// Because DodajChmury and UsunChmury run here as well as in OnUpdate, the spawn counter
        /// advances twice per tick.
        /// </summary>
        private void UpdateSprite(GameTimerEventArgs e)
        {
            foreach (Chmura chmura in listaChmur)
            {
                chmura.RuchChmuryMenu();
            }
            DodajChmury();
            UsunChmury();         
        }

        private void OnDraw(object sender, GameTimerEventArgs e)
        {
            // Rendering first makes the texture reflect the current XAML state before it is
            // composited.
            uiRenderer.Render();

            SharedGraphicsDeviceManager.Current.GraphicsDevice.Clear(Color.Black);

            this.spriteBatch.Begin();

            foreach (Chmura chmura in listaChmur)
            {
                chmura.WyrysowanieObazu(spriteBatch);
            }

            // Layer order is clouds, then the result image, then the full-screen XAML texture on
            // top.
            this.spriteBatch.Draw(wynik, new Vector2(40, 350), Color.White);

            this.spriteBatch.Draw(uiRenderer.Texture, Vector2.Zero, Color.White);
            this.spriteBatch.End();
        }
        #endregion
        #region button1_Click
        private void button1_Click(object sender, RoutedEventArgs e)
        {

            // The click sound plays only while the Muzyka.Graj flag is set.
            if (Muzyka.Graj)
            {
                click.Play();
            }
            this.NavigationService.Navigate(new Uri("/Game/WyborPlanszy.xaml", UriKind.Relative));
        }
        #endregion
        #region dodaj chmury
        private void DodajChmury()
        {
            licznikChmury++;
            // After the reset to 0, it takes 51 calls to pass 50, which is about 26 ticks at two
            // calls per tick.
            if (licznikChmury > 50)
            {
                Chmura chmura = new Chmura();
                chmura.LosowaniePozycjMenu();
                listaChmur.Add(chmura);
                licznikChmury = 0;
            } 
        }

        private void DodajChmuryStart()
        {
            for (int i = 0; i < 10; i++)
            {
                Chmura chmura = new Chmura();
                chmura.LosowaniePozycjMenuStart();
                listaChmur.Add(chmura);
            }
        }
        #endregion
        #region usuniecie chmur
        private void UsunChmury()
        {
            for (int i = 0; i < listaChmur.Count; i++)
            {
                // Clouds whose X exceeds 482 have drifted past the right edge and are removed from
                // the list.
                if (listaChmur[i].pozycja.X > 480 + 2)
                {
                    listaChmur.RemoveAt(i);
                }
            }
        }
        #endregion
    }
}

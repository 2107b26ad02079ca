/*
 * Runs the main menu page, drawing an XNA scene beneath the Silverlight controls through the
 * shared graphics device. The constructor reads saved points and seeds clouds. OnNavigatedTo loads
 * textures and starts a timer that runs about 30 updates a second. Each update may jump stars to
 * new spots, moves clouds, and adds and drops clouds. Each draw renders the XAML controls into a
 * texture and lays it over the stars, clouds and logo. The buttons play a click when Muzyka.Graj
 * is set and then navigate to another page.
 */
using Microsoft.Phone.Controls;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Baloon.Game;
using System.Net.NetworkInformation;


namespace Baloon
{
    public partial class MainPage : PhoneApplicationPage
    {
        GameTimer timer;
        ContentManager content;
        SpriteBatch spriteBatch;
        UIElementRenderer uiRenderer;
        Texture2D logo;

        /// <summary>
        /// Reads the file and then the string in the constructor, before the UI is built.
        /// </summary>
        Punkty zapisOdczyt;

        List<Balon> listaBalony;
        int licznik;

        List<Chmura> listaChmur;
        /// <summary>
        /// Starts at 49, so the second update spawns the first new cloud. After that a cloud
        /// appears every 51 updates, about every 1.7 s at 30 updates per second.
        /// </summary>
        int licznikChmury;

        List<Gwiazda> listaGwiazd;

        Levele level;

        SoundEffect click;
        public MainPage()
        {
            level = new Levele();
            zapisOdczyt = new Punkty();
            zapisOdczyt.odczytZPliku();
            zapisOdczyt.odczytajStringa();
            listaGwiazd = new List<Gwiazda>();
            licznikChmury = 49;
            listaChmur = new List<Chmura>();
            // Ten clouds exist before the first frame. Their textures are loaded later, in
            // OnNavigatedTo, before the timer starts drawing.
            DodajChmuryStart();

            InitializeComponent();

            // OnDraw calls uiRenderer.Render, so it relies on this handler having created the
            // renderer.
            LayoutUpdated += this.MainPage_LayoutUpdated;

            content = (Application.Current as App).Content;

            timer = new GameTimer();
            // 333333 ticks is about 33.3 ms, giving roughly 30 updates per second.
            timer.UpdateInterval = TimeSpan.FromTicks(333333);
            timer.Update += OnUpdate;
            timer.Draw += OnDraw;

        }

        /// <summary>
        /// Rebuilds the renderer only when the page size actually changes. It skips zero sizes seen
        /// during early layout and disposes the old renderer first.
        /// </summary>
        private void MainPage_LayoutUpdated(object sender, EventArgs e)
        {
            int width = (int)ActualWidth;
            int height = (int)ActualHeight;
            if (width <= 0 || height <= 0)
                return;
            if (this.uiRenderer != null && this.uiRenderer.Texture != null
                        && this.uiRenderer.Texture.Width == width
                        && this.uiRenderer.Texture.Height == height)
                return;
            if (this.uiRenderer != null)
                this.uiRenderer.Dispose();
            this.uiRenderer = new UIElementRenderer(this, width, height);
        }
        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            // Sharing mode lets XNA draw on this page. The SpriteBatch is created on each arrival
            // and disposed in OnNavigatedFrom, so the two calls must stay paired.
            SharedGraphicsDeviceManager.Current.GraphicsDevice.SetSharingMode(true);
            spriteBatch = new SpriteBatch(SharedGraphicsDeviceManager.Current.GraphicsDevice);


            logo = content.Load<Texture2D>("logon");


            // All three star slots hold the same texture, so nrGw does not change how a star
            // looks.
            Gwiazda.gwiazdy[0] = content.Load<Texture2D>("gw2");
            Gwiazda.gwiazdy[1] = content.Load<Texture2D>("gw2");
            Gwiazda.gwiazdy[2] = content.Load<Texture2D>("gw2");

            Obrazy.imgGwiazdki = content.Load<Texture2D>("gwiazda");
            Obrazy.imgBlokSciany = content.Load<Texture2D>("cegla1");
            Obrazy.imgRuchomeGoraDol = content.Load<Texture2D>("gora");
            Obrazy.imgTrawa = content.Load<Texture2D>("wall");
            Obrazy.imgMiejsceGdzieTrzebaDotrzec = content.Load<Texture2D>("metam");
            Balon.img[0] = content.Load<Texture2D>("BalonyM/lewo");
            Balon.img[1] = content.Load<Texture2D>("BalonyM/prawo");

            for (int i = 0; i < 3; i++)
            {
                // Files Chmury/1 to Chmury/3 go into slots 0 to 2.
                Chmura.img[i] = content.Load<Texture2D>("Chmury/" + (i + 1));
            }

            click = content.Load<SoundEffect>("click");

            // The timer starts last, so the first Update and Draw already have every texture above
            // in place.
            timer.Start();

            base.OnNavigatedTo(e);
        }

        protected override void OnNavigatedFrom(System.Windows.Navigation.NavigationEventArgs e)
        {
            // Stopping the timer first keeps Draw from running with the disposed SpriteBatch.
            timer.Stop();
            spriteBatch.Dispose();
            SharedGraphicsDeviceManager.Current.GraphicsDevice.SetSharingMode(false);

            base.OnNavigatedFrom(e);
        }

        void MainPage_BackKeyPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The back key throws an exception with the message ExitAppException instead of
            // cancelling or navigating back.
            throw new Exception("ExitAppException");
        }

        private void OnUpdate(object sender, GameTimerEventArgs e)
        {
            // Removing before adding keeps one subscription, though this runs on every update.
            BackKeyPress -= new EventHandler<CancelEventArgs>(MainPage_BackKeyPress);
            BackKeyPress += new EventHandler<CancelEventArgs>(MainPage_BackKeyPress);
            UpdateSprite(e);
        }

        private void UpdateSprite(GameTimerEventArgs e)
        {
            foreach (Gwiazda obj in listaGwiazd)
            {

                // Next(0, 250) yields 0–249, and 10 of those values are at least 240. So each star
                // has a 4% chance per update of jumping to X 0–479, Y 0–799.
                if(KlasaPomocnicza.rn.Next(0,250) >=240)
                {
                    obj.pozycja.X = KlasaPomocnicza.rn.Next(0, 480);
                    obj.pozycja.Y = KlasaPomocnicza.rn.Next(0, 800);
                }
          }
            foreach (Chmura obj in listaChmur)
            {
                obj.RuchChmuryMenu();
            }
            // New clouds are added after moving, so a fresh cloud first moves on the next update.
            DodajChmury();
            UsunChmury();
        }
        private void OnDraw(object sender, GameTimerEventArgs e)
        {
            // The XAML controls are rendered to a texture each frame and drawn last in the batch,
            // so the buttons appear above the logo, clouds and stars.
            uiRenderer.Render();

            SharedGraphicsDeviceManager.Current.GraphicsDevice.Clear(Color.Black);
            this.spriteBatch.Begin();

            foreach (Gwiazda obj in listaGwiazd)
            {
                spriteBatch.Draw(Gwiazda.gwiazdy[obj.nrGw], obj.pozycja, Color.White);
            }
            foreach (Chmura obj in listaChmur)
            {
                obj.WyrysowanieObazu(spriteBatch);
            }

            // Sprites are drawn back to front: stars, then clouds, then the logo, then the UI.
            spriteBatch.Draw(logo, Vector2.Zero, Color.White);
            spriteBatch.Draw(uiRenderer.Texture, Vector2.Zero, Color.White);
            this.spriteBatch.End();
        }

        private void playGame(object sender, RoutedEventArgs e)
        {
            if(Muzyka.Graj)
            {
                click.Play();
            }
            NavigationService.Navigate(new Uri("/Game/WyborPlanszy.xaml",
                   UriKind.Relative));
        }

        private void DodajGwiazdy()
        {
            for (int i = 0; i < 50; i++)
            {
                Gwiazda gw = new Gwiazda();
                listaGwiazd.Add(gw);
            }
        }

        /// <summary>
        /// Adds ten balloons at on-screen start positions and then ten more clouds.
        /// </summary>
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
                // Drops balloons that have risen above Y -90.
                if (listaBalony[i].pozycja.Y < -90)
                {
                    listaBalony.RemoveAt(i);
                }
            }
        }
        private void DodajChmury()
        {
            licznikChmury++;
            if (licznikChmury > 50)
            {
                Chmura ch = new Chmura();
                ch.LosowaniePozycjMenu();
                listaChmur.Add(ch);
                licznikChmury = 0;
            }
        }
        private void DodajChmuryStart()
        {
            for (int i = 0; i < 10; i++)
            {
                Chmura ch1 = new Chmura();
                ch1.LosowaniePozycjMenuStart();
                listaChmur.Add(ch1);
            }
        }
        private void UsunChmury()
        {

            for (int i = 0; i < listaChmur.Count; i++)
            {
                // Drops clouds whose X passes 482, just beyond the 480-wide range used for star
                // positions.
                if (listaChmur[i].pozycja.X > 482)
                {
                    listaChmur.RemoveAt(i);
                }
            }
        }
        private void button2_Click(object sender, RoutedEventArgs e)
        {
            throw new Exception("ExitAppException");
        }

        private void button3_Click(object sender, RoutedEventArgs e)
        {
            if(Muzyka.Graj)
            {
               click.Play();
            }
            // Settings uses the same click-then-navigate pattern as playGame.
            NavigationService.Navigate(new Uri("/Settings.xaml",
                   UriKind.Relative));
        }

       
        

    }
}

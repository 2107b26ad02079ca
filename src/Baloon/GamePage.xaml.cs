/*
 * Runs one level as an XNA game drawn on a phone page. The constructor builds the board from the
 * level text chosen by the static numerLevelu, adds clouds and the balloon, and counts the stars.
 * On each tick the game timer calls OnUpdate and then OnDraw. Drags push the balloon away from the
 * finger, and each update moves the clouds and blocks, lets the balloon fall and checks
 * collisions. A deadly block restarts the level, stars are counted, and the finish block grades
 * the run from 0 to 3, keeps the best grade and opens the end page.
 */
namespace Baloon
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Navigation;
    using System.Windows.Shapes;
    using System.Windows.Threading;
    using Baloon.Game;
    using Microsoft.Phone.Controls;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input.Touch;
    using Color = Microsoft.Xna.Framework.Color;

    public partial class GamePage : PhoneApplicationPage
    {
        /// <summary>
        /// Index into Levele.listaLeveli and Levele.listaPunkowZaLevele; the constructor reads it,
        /// so it must be set before the page is created.
        /// </summary>
        public static int numerLevelu;

        private GameTimer timer;

        private ContentManager content;
        private SpriteBatch spriteBatch;
        private UIElementRenderer uiRenderer;

        private SoundEffect ballonSound;
        private SoundEffect pointsSound;

        private List<Gwiazda> listaGwiazd;
        /// <summary>
        /// Blocks in level-text order. Block number 0 is not drawn, 2 is a star, 3 the finish, and
        /// 1 and 4 to 7 restart the level.
        /// </summary>
        private List<BlokPlanszy> listaBlokow = new List<BlokPlanszy>();
        private Levele level = new Levele();

        private Balon balon;
        /// <summary>
        /// Scratch vector for one drag, added to the balloon's acceleration.
        /// </summary>
        private Vector2 przyspieszenie;

        private List<Chmura> listaChmur;
        /// <summary>
        /// Counts updates between new clouds; see DodajChmury.
        /// </summary>
        private int licznikChmury;

        /// <summary>
        /// Total stars, counted once in the constructor; a restart rebuilds the same blocks, so it
        /// stays valid.
        /// </summary>
        private int licznikGwiazdek;
        private int licznikZlapanychGwiazdek;
        /// <summary>
        /// Grade of the last finished run, 0 to 3; it is static, so it outlives this page.
        /// </summary>
        public static int OcenaZaPrzejsciePlanszy;

        public GamePage()
        {
            TouchPanel.EnabledGestures = GestureType.FreeDrag;

            listaGwiazd = new List<Gwiazda>();

            this.DodanieBlokowGry();

            // The constructor's DodajChmury call raises this to 50, which is not above 50, so the
            // first new cloud comes on the first update (51).
            licznikChmury = 49;
            listaChmur = new List<Chmura>();
            DodajChmuryStart();
            DodajChmury();

            InitializeComponent();

            licznikGwiazdek = 0;
            this.licznikZlapanychGwiazdek = 0;

            balon = new Balon();
            balon.pozycja = new Vector2(100, 40);

            LayoutUpdated += GamePage_LayoutUpdated;

            // Shared content manager; the sounds are loaded from it on each navigation to the
            // page.
            content = (Application.Current as App).Content;

            timer = new GameTimer();
            // 333333 ticks of 100 ns is about 33.3 ms, roughly 30 updates a second.
            timer.UpdateInterval = TimeSpan.FromTicks(333333);
            timer.Update += OnUpdate;
            timer.Draw += OnDraw;

            // Must follow DodanieBlokowGry, since it counts the blocks built there.
            WyliczenieIlosciGwiazdek();
            balon.przyspieszenie = Vector2.Zero;
        }

        /// <summary>
        /// Makes the renderer that turns the page's XAML into a texture, recreating it only for a
        /// positive size that differs from the current texture. OnDraw needs it to exist.
        /// </summary>
        private void GamePage_LayoutUpdated(object sender, EventArgs e)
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

        #region Navigation

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            // Sharing mode lets XNA draw on this page. The sprite batch is created after it and
            // disposed on leaving, so it is rebuilt on each visit.
            SharedGraphicsDeviceManager.Current.GraphicsDevice.SetSharingMode(true);

            spriteBatch = new SpriteBatch(SharedGraphicsDeviceManager.Current.GraphicsDevice);
            ballonSound = content.Load<SoundEffect>("balloon");
            pointsSound = content.Load<SoundEffect>("bonus");

            timer.Start();

            base.OnNavigatedTo(e);
        }

        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            timer.Stop();
            spriteBatch.Dispose();

            SharedGraphicsDeviceManager.Current.GraphicsDevice.SetSharingMode(false);

            base.OnNavigatedFrom(e);
        }
        #endregion

        private void OnUpdate(object sender, GameTimerEventArgs e)
        {
            foreach (Gwiazda gw in listaGwiazd)
            {
                // Next(0, 250) returns 0 to 249, and 10 of those values are 240 or more, so each
                // star jumps to a new spot with a 4% chance per update.
                if (KlasaPomocnicza.rn.Next(0, 250) >= 240)
                {
                    gw.pozycja.X = KlasaPomocnicza.rn.Next(0, 480);
                    gw.pozycja.Y = KlasaPomocnicza.rn.Next(0, 800);
                }
            }

            while (TouchPanel.IsGestureAvailable)
            {
                var ge = TouchPanel.ReadGesture();
                switch (ge.GestureType)
                {
                    case GestureType.FreeDrag:
                        {
                            // The vector runs from the touch point to the balloon's offset point
                            // (+15, +20) and is normalized to unit length, so the balloon is
                            // pushed away from the finger. Balloon (100, 40) touched at (115, 100)
                            // gives (0, -40), then (0, -1), a push upward.
                            przyspieszenie.X = (balon.pozycja.X + 15) - ge.Position.X;
                            przyspieszenie.Y = (balon.pozycja.Y + 20) - ge.Position.Y;

                            przyspieszenie.Normalize();

                            balon.przyspieszenie += przyspieszenie;

                            break;
                        }
                    // Any other gesture ends this update early, before the sprites move.
                    default:
                        return;

                }

            }
            UpdateSprite(e);
        }

        private void DrawDebugLine(Vector2 pozycjaBalonu, Vector2 punktDotyku)
        {
            Line line = new Line();
            gameCanvas.Children.Clear();
            line.X1 = pozycjaBalonu.X + 15;
            line.X2 = punktDotyku.X;
            line.Y1 = pozycjaBalonu.Y + 20;
            line.Y2 = punktDotyku.Y;

            line.Stroke = new SolidColorBrush(Colors.Red);
            line.StrokeThickness = 1;
            gameCanvas.Children.Add(line);
        }

        /// <summary>
        /// Moves everything first and checks collisions last, so the hits use this update's
        /// positions.
        /// </summary>
        private void UpdateSprite(GameTimerEventArgs e)
        {
            foreach (Chmura ch in listaChmur)
            {
                ch.RuchChmuryMenu();
            }
            DodajChmury();
            UsunChmury();

            foreach (BlokPlanszy bp in listaBlokow)
            {
                bp.RuchBloku();
            }
            balon.SpadanieBalonu();
            SprawdzenieKolizjiBalona();
        }

        /// <summary>
        /// Draws back to front: stars, clouds, blocks, balloon, then the XAML texture on top.
        /// Render first copies the current XAML into that texture.
        /// </summary>
        private void OnDraw(object sender, GameTimerEventArgs e)
        {
            uiRenderer.Render();
            SharedGraphicsDeviceManager.Current.GraphicsDevice.Clear(Color.Black);

            spriteBatch.Begin();

            foreach (Gwiazda gw in listaGwiazd)
            {
                spriteBatch.Draw(Gwiazda.gwiazdy[gw.nrGw], gw.pozycja, Color.White);
            }

            foreach (Chmura ch in listaChmur)
            {
                ch.WyrysowanieObazu(spriteBatch);
            }

            foreach (BlokPlanszy bp in listaBlokow)
            {
                if (bp.nrBloku != 0)
                {
                    bp.Wyrysowanie(spriteBatch);
                }
            }

            balon.WyrysowanieObazu(spriteBatch);

            spriteBatch.Draw(uiRenderer.Texture, Vector2.Zero, Color.White);
            spriteBatch.End();
        }

        private void DodajGwiazdy()
        {
            for (int i = 0; i < 50; ++i)
            {
                Gwiazda gw = new Gwiazda();
                this.listaGwiazd.Add(gw);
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

        /// <summary>
        /// Turns the level text, a comma-separated list of block numbers, into blocks, giving each
        /// its position in the list (0, 1, 2 and so on). Null text leaves the board empty, and a
        /// piece that is not a number makes Int32.Parse throw.
        /// </summary>
        private void DodanieBlokowGry()
        {
            listaBlokow.Clear();
            string tekstLevelu = Levele.listaLeveli[numerLevelu];

            int x = 0;
            if(tekstLevelu != null)
            {
                string[] daneLevelu = tekstLevelu.Split(new char[] { ',' });
                BlokPlanszy bl;

                foreach (string dl in daneLevelu)
                {
                    bl = new BlokPlanszy(Int32.Parse(dl), x);
                    this.listaBlokow.Add(bl);
                    x++;
                }
            }
            
        }

        private void WyliczenieIlosciGwiazdek()
        {
            foreach (BlokPlanszy bl in listaBlokow)
            {
                if (bl.nrBloku == 2)
                {
                    licznikGwiazdek++;
                }
            }
        }

        private void SprawdzenieKolizjiBalona()
        {
            for (int i = 0; i < listaBlokow.Count; i++)
            {
                // A block counts as hit when its position lies strictly inside the balloon's X -
                // 23 to X + 35 and Y - 23 to Y + 40. A balloon at (100, 40) hits a block with X
                // from 77 to 135 and Y from 17 to 80, bounds excluded.
                if (balon.pozycja.X - 23 < listaBlokow[i].pozycja.X &&
                    balon.pozycja.X + 35 > listaBlokow[i].pozycja.X &&
                    balon.pozycja.Y - 23 < listaBlokow[i].pozycja.Y &&
                    balon.pozycja.Y + 40 > listaBlokow[i].pozycja.Y)
                {
                    if (listaBlokow[i].nrBloku == 1 ||
                        listaBlokow[i].nrBloku == 4 || 
                        listaBlokow[i].nrBloku == 5 ||
                        listaBlokow[i].nrBloku == 6 ||
                        listaBlokow[i].nrBloku == 7)
                    {
                        if (Muzyka.Graj)
                            ballonSound.Play();                        
                        Restart();
                    }
                    // Block number 2 is a star; it is counted and removed from the board when
                    // caught, and the block that takes its index is checked next.
                    else if (listaBlokow[i].nrBloku == 2)
                    {
                        if (Muzyka.Graj)
                            pointsSound.Play();
                        licznikZlapanychGwiazdek++;
                        listaBlokow.RemoveAt(i);
                        i--;
                    }
                    else if (listaBlokow[i].nrBloku == 3)
                    {
                         // Returns at once, since the page is navigating away.
                         SkonczeniePlanszy();
                         return;
                    }
                }   
            }
        }

        private void SkonczeniePlanszy()
        {
            // Grades the share of stars caught: below 0.3 gives 0, 0.3 to 0.6 gives 1, above 0.6
            // but below 1 gives 2, and all of them give 3. With 5 stars, 3 caught gives 3f/5f,
            // which equals 0.6f and matches the second test first, so the grade is 1; 4 caught
            // gives 0.8, so the grade is 2.
            if (((float)licznikZlapanychGwiazdek / (float)licznikGwiazdek) < 0.3f)
            {
                OcenaZaPrzejsciePlanszy = 0;
            }
            else if (((float)licznikZlapanychGwiazdek / (float)licznikGwiazdek) >= 0.3f &&
                     ((float)licznikZlapanychGwiazdek / (float)licznikGwiazdek) <= 0.6f)
            {
                OcenaZaPrzejsciePlanszy = 1;
            }
            else if (((float)licznikZlapanychGwiazdek / (float)licznikGwiazdek) >= 0.6f &&
                     ((float)licznikZlapanychGwiazdek / (float)licznikGwiazdek) < 1f)
            {
                OcenaZaPrzejsciePlanszy = 2;
            }
            else if (((float)licznikZlapanychGwiazdek / (float)licznikGwiazdek) >= 1f)
            {
                OcenaZaPrzejsciePlanszy = 3;
            }

            // Stores the grade only when it beats the level's saved best.
            if (Levele.listaPunkowZaLevele[GamePage.numerLevelu] < OcenaZaPrzejsciePlanszy)
            {
                Levele.listaPunkowZaLevele[GamePage.numerLevelu] = OcenaZaPrzejsciePlanszy;
            }

            // No more updates, so the finish is not reached again before the navigation completes.
            timer.Stop();
            NavigationService.Navigate(new Uri("/KoniecPlanszy.xaml", UriKind.Relative));
        }       

        private void Restart()
        {
            // Rebuilding the blocks from the level text also brings back the stars already caught,
            // so their count starts again too.
            this.DodanieBlokowGry();
            this.licznikZlapanychGwiazdek = 0;

            // Places the balloon at (40, 40) with a small downward push, clearing the acceleration
            // built up by drags.
            this.balon.pozycja = new Vector2(40, 40);
            this.balon.przyspieszenie = new Vector2(0, 0.5f);   
        }

        /// <summary>
        /// Fills the sky with 10 clouds placed by the menu start layout.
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
    }
}

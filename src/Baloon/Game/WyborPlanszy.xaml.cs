/*
 * Runs the level-select page, where XAML buttons and score images sit over a drifting cloud
 * background drawn with XNA on the shared graphics device. The constructor sums the star counts,
 * seeds ten clouds and loads one score image per button. OnNavigatedTo turns on sharing mode,
 * creates the SpriteBatch and starts a timer of about 30 Hz; each update moves, spawns and prunes
 * clouds, and each draw paints them under a texture of the XAML page. Each level button plays a
 * click when sound is on, stores a level number in GamePage.numerLevelu and opens GamePage, and
 * buttons 13 to 60 first check the star total against a threshold.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using System.Windows.Media.Imaging;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;




namespace Baloon.Game
{
    public partial class WyborPlanszy : PhoneApplicationPage
    {
        /// <summary>
        /// Drives OnUpdate and OnDraw; it only runs between OnNavigatedTo, which starts it, and
        /// OnNavigatedFrom, which stops it.
        /// </summary>
        GameTimer timer;
        /// <summary>
        /// The application-wide content manager taken from App, used here to load the click sound.
        /// </summary>
        ContentManager content;
        /// <summary>
        /// Created each time the page is entered and disposed on leaving it, so it is valid only
        /// while the timer runs.
        /// </summary>
        SpriteBatch spriteBatch;
        /// <summary>
        /// Renders the page's XAML tree into a texture that OnDraw lays over the clouds; the layout
        /// handler rebuilds it whenever the page size changes.
        /// </summary>
        UIElementRenderer uiRenderer;
        /// <summary>
        /// Star total over all levels, summed once in the constructor; the gated buttons compare it
        /// with 27, 54, 81 or 108.
        /// </summary>
        int suma=0;
        /// <summary>
        /// Loaded in OnNavigatedTo; the button handlers play it only when Muzyka.Graj is true.
        /// </summary>
        SoundEffect click;
        /// <summary>
        /// Clouds now in play: moved and drawn every tick, appended by DodajChmury and pruned by
        /// UsunChmury.
        /// </summary>
        List<Chmura> listaChmur;
        /// <summary>
        /// Ticks since the last cloud was spawned; DodajChmury adds a cloud once this passes 50.
        /// </summary>
        int licznikChmury;

        public WyborPlanszy()
        {
            // Adds up every entry of the shared list; this runs only here and not in
            // OnNavigatedTo, so the gates use the total as it was when the page was built.
            foreach (int element in Levele.listaPunkowZaLevele)
            {
                suma += element;
            }
            InitializeComponent();
            // Starting at 49 rather than 0 makes the first new cloud appear on the second update:
            // 49→50 is not above 50, but 50→51 is.
            licznikChmury = 49;
            listaChmur = new List<Chmura>();
            // Ten clouds are placed on screen up front, so the background is not empty while
            // spawned clouds travel in from x = -500.
            DodajChmuryStart();

            // Sets Source on the XAML image elements, so it has to come after InitializeComponent.
            ZaladowanieObrazkowZPunktacja();

            // The renderer needs the page's real size, which is known only after layout, so it is
            // created from this handler and not here.
            this.LayoutUpdated += new EventHandler(WyborPlanszy_LayoutUpdated);

            // Get the content manager from the application,
            content = (Application.Current as App).Content;

            // Create a timer for this page
            timer = new GameTimer();
            // 333333 ticks of 100 ns each is about 33.3 ms, or roughly 30 updates per second.
            timer.UpdateInterval = TimeSpan.FromTicks(333333);
            // The handlers are only attached here; no tick fires until OnNavigatedTo calls Start.
            timer.Update += OnUpdate;
            timer.Draw += OnDraw;

        }
        void WyborPlanszy_LayoutUpdated(object sender, EventArgs e)
        {
            // ActualWidth and ActualHeight are doubles; truncating them gives the texture size in
            // whole pixels.
            int width = (int)ActualWidth;
            int height = (int)ActualHeight;

            // If the control doesn't have an actual size yet
            // then don't initialize the renderer
            if (width <= 0 || height <= 0)
                return;

            // If the renderer already exists and the control is
            // still the same size as the renderer then it doesn't
            // need to be re-created
            if (uiRenderer != null && uiRenderer.Texture != null &&
            uiRenderer.Texture.Width == width && uiRenderer.Texture.Height == height)
                return;

            // Releases the old renderer's texture before a new one of the new size is made.
            if (uiRenderer != null)
                uiRenderer.Dispose();

            // Create the UI renderer with the width and height of the
            // control
            uiRenderer = new UIElementRenderer(this, width, height);
        }

        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            // Sharing mode lets XNA draw on the phone's graphics device for this page, and it has
            // to be on before a SpriteBatch is created on that device.
            SharedGraphicsDeviceManager.Current.GraphicsDevice.SetSharingMode(true);

            spriteBatch = new SpriteBatch(SharedGraphicsDeviceManager.Current.GraphicsDevice);

            // Loaded on every entry through the shared content manager, so the button handlers
            // have a sound to play.
            click = content.Load<SoundEffect>("click");


            // Started last, so that OnUpdate and OnDraw never run before spriteBatch and click
            // exist.
            timer.Start();
            base.OnNavigatedTo(e);
        }

        protected override void OnNavigatedFrom(System.Windows.Navigation.NavigationEventArgs e)
        {
            // Stopped first, so that no Draw tick can reach the SpriteBatch after it is disposed
            // below.
            timer.Stop();
            spriteBatch.Dispose();
            // Turned off last, which hands the device back to normal page rendering.
            SharedGraphicsDeviceManager.Current.GraphicsDevice.SetSharingMode(false);
            base.OnNavigatedFrom(e);
        }

        /// <summary>
        /// Back from this page always goes to MainPage, not to whatever page is below it in the
        /// back stack: the phone's own back navigation is cancelled.
        /// </summary>
        void WyborPlanszy_BackKeyPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
            NavigationService.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
        }

        void OnUpdate(object sender, GameTimerEventArgs e)
        {
            // Removing before adding keeps exactly one subscription however many ticks run,
            // because removing a handler that is not attached does nothing; back is redirected
            // only after the first update has run.
            BackKeyPress -= WyborPlanszy_BackKeyPress;
            BackKeyPress += WyborPlanszy_BackKeyPress;
            UpdateSprite(e);
        }

        void UpdateSprite(GameTimerEventArgs e)
        {

            // Each cloud moves right by a random 1 or 2 pixels per tick. From x = -500 to the
            // cut-off at 482 is 982 pixels, about 650 ticks or 22 seconds at an average of 1.5
            // pixels.
            foreach (Chmura cloud in listaChmur)
            {
                cloud.RuchChmuryMenu();
            }
            // Spawning comes after moving, so a new cloud is first drawn at x = -500 and only
            // starts moving on the next tick.
            DodajChmury();
            // Pruning follows moving, so the cut-off is tested against this tick's positions.
            UsunChmury();
        }

        void OnDraw(object sender, GameTimerEventArgs e)
        {
            // Render the UI renderer
            uiRenderer.Render();

            // Black shows wherever no cloud and no opaque part of the page texture covers the
            // screen.
            SharedGraphicsDeviceManager.Current.GraphicsDevice.Clear(Color.Black);
            // The parameterless Begin uses deferred sorting, so sprites are drawn in call order
            // and the layer depth that Chmura passes has no effect; the clouds go first and end up
            // beneath the page.
            spriteBatch.Begin();
            foreach (Chmura cloud in listaChmur)
            {
                cloud.WyrysowanieObazu(spriteBatch);
            }
            // The page texture is drawn last at the origin across the whole screen, so the buttons
            // and images appear over the clouds, and wherever the texture is transparent the
            // clouds show through.
            spriteBatch.Draw(uiRenderer.Texture, Vector2.Zero, Color.White);
            spriteBatch.End();
        }

        /// <summary>
        /// Each image shows the score stored for the level its button opens, as a PNG named after
        /// that value: if level 10 holds 3, imgLevel2 loads "3.png". Button order and level numbers
        /// differ, so the indexes here must match the numbers set in the click handlers, and the
        /// list needs entries up to index 60.
        /// </summary>
        private void ZaladowanieObrazkowZPunktacja()
        {
            // imgLevel1 pairs with level 1, but imgLevel2 pairs with level 10 and imgLevel3 with
            // level 2, mirroring the first three buttons.
            imgLevel1.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[1]+".png", UriKind.Relative));
            imgLevel2.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[10] + ".png", UriKind.Relative));
            imgLevel3.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[2] + ".png", UriKind.Relative));
            imgLevel4.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[4] + ".png", UriKind.Relative));
            imgLevel5.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[7] + ".png", UriKind.Relative));
            imgLevel6.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[8] + ".png", UriKind.Relative));
            imgLevel7.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[9] + ".png", UriKind.Relative));
            imgLevel8.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[23] + ".png", UriKind.Relative));
            imgLevel9.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[24] + ".png", UriKind.Relative));
            imgLevel10.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[25] + ".png", UriKind.Relative));
            imgLevel11.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[28] + ".png", UriKind.Relative));
            imgLevel12.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[26] + ".png", UriKind.Relative));
            imgLevel13.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[22] + ".png", UriKind.Relative));
            imgLevel14.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[27] + ".png", UriKind.Relative));
            imgLevel15.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[29] + ".png", UriKind.Relative));
            imgLevel16.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[32] + ".png", UriKind.Relative));
            imgLevel17.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[33] + ".png", UriKind.Relative));
            imgLevel18.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[34] + ".png", UriKind.Relative));
            imgLevel19.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[5] + ".png", UriKind.Relative));
            imgLevel20.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[6] + ".png", UriKind.Relative));
            imgLevel21.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[21] + ".png", UriKind.Relative));
            imgLevel22.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[11] + ".png", UriKind.Relative));
            imgLevel23.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[17] + ".png", UriKind.Relative));
            imgLevel24.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[18] + ".png", UriKind.Relative));
            imgLevel25.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[19] + ".png", UriKind.Relative));
            imgLevel26.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[20] + ".png", UriKind.Relative));
            imgLevel27.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[30] + ".png", UriKind.Relative));
            imgLevel28.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[35] + ".png", UriKind.Relative));
            imgLevel29.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[31] + ".png", UriKind.Relative));
            imgLevel30.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[37] + ".png", UriKind.Relative));
            imgLevel31.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[40] + ".png", UriKind.Relative));
            imgLevel32.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[41] + ".png", UriKind.Relative));
            imgLevel33.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[13] + ".png", UriKind.Relative));
            imgLevel34.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[16] + ".png", UriKind.Relative));
            imgLevel35.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[12] + ".png", UriKind.Relative));
            imgLevel36.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[14] + ".png", UriKind.Relative));
            imgLevel37.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[15] + ".png", UriKind.Relative));
            imgLevel38.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[38] + ".png", UriKind.Relative));
            imgLevel39.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[39] + ".png", UriKind.Relative));
            // Slots 40 to 46 use levels 55, 56, 57, 3, 59, 60 and 58, the same numbers as btn40 to
            // btn46.
            imgLevel40.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[55] + ".png", UriKind.Relative));
            imgLevel41.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[56] + ".png", UriKind.Relative));
            imgLevel42.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[57] + ".png", UriKind.Relative));
            imgLevel43.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[3] + ".png", UriKind.Relative));
            imgLevel44.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[59] + ".png", UriKind.Relative));
            imgLevel45.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[60] + ".png", UriKind.Relative));
            imgLevel46.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[58] + ".png", UriKind.Relative));
            imgLevel47.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[46] + ".png", UriKind.Relative));
            imgLevel48.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[42] + ".png", UriKind.Relative));
            imgLevel49.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[43] + ".png", UriKind.Relative));
            imgLevel50.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[44] + ".png", UriKind.Relative));
            imgLevel51.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[45] + ".png", UriKind.Relative));
            imgLevel52.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[36] + ".png", UriKind.Relative));
            imgLevel53.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[47] + ".png", UriKind.Relative));
            imgLevel54.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[48] + ".png", UriKind.Relative));
            imgLevel55.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[49] + ".png", UriKind.Relative));
            imgLevel56.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[50] + ".png", UriKind.Relative));
            imgLevel57.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[51] + ".png", UriKind.Relative));
            imgLevel58.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[52] + ".png", UriKind.Relative));
            imgLevel59.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[53] + ".png", UriKind.Relative));
            imgLevel60.Source = new BitmapImage(new Uri(Levele.listaPunkowZaLevele[54] + ".png", UriKind.Relative));
        }

        /// <summary>
        /// The first twelve buttons open their level with no star check; this one opens level 1.
        /// </summary>
        private void btnLvl1_Click(object sender, RoutedEventArgs e)
        {
            // With Muzyka.Graj false the tap is silent, but the navigation below still happens.
            if (Muzyka.Graj)
            {
                click.Play();
            }
            // Written before Navigate, so the value is already in place when GamePage is created.
            GamePage.numerLevelu = 1;
            this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));

        }

        /// <summary>
        /// The second slot opens level 10, not 2, which is the same index imgLevel2 displays.
        /// </summary>
        private void btnLevel2_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 10;
            this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// The third slot opens level 2.
        /// </summary>
        private void btnLevel3_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 2;
            this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// The fourth slot opens level 4; level 3 is opened by btn43 instead.
        /// </summary>
        private void btnLevel4_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 4;
            this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// The fifth slot opens level 7; levels 5 and 6 are opened by slots 19 and 20 behind the
        /// 27-star gate.
        /// </summary>
        private void btnLevel5_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 7;
            this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// The sixth slot opens level 8, still with no star requirement.
        /// </summary>
        private void btnLevel6_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 8;
            this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// The seventh slot opens level 9.
        /// </summary>
        private void btnLevel7_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 9;
            this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// The eighth slot jumps to level 23; slots 8 to 12 open levels 23, 24, 25, 28 and 26.
        /// </summary>
        private void btnLevel8_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 23;
            this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// The ninth slot opens level 24.
        /// </summary>
        private void btnLevel9_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 24;
            this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// The tenth slot opens level 25.
        /// </summary>
        private void btnLevel10_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 25;
            this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// The eleventh slot opens level 28, which comes ahead of 26 in slot order.
        /// </summary>
        private void btnLevel11_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 28;
            this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// The twelfth slot opens level 26 and is the last slot that needs no stars.
        /// </summary>
        private void btnLevel12_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 26;
            this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// From here on the star total gates the tap, and slots 13 to 24 need 27 stars. With suma =
        /// 20 a message box reports the count and the page stays put; with 27 or more, GamePage
        /// opens.
        /// </summary>
        private void btn13_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            // The level number is written before the check, so a refused tap still leaves
            // GamePage.numerLevelu at 22; only the navigation is skipped.
            GamePage.numerLevelu = 22;
            if (suma < 27)
            {
                MessageBox.Show("You have only "+suma+" stars \nIf you want play on this stage, you must have 27 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 14 opens level 27 behind the same 27-star gate.
        /// </summary>
        private void btn14_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 27;
            // The test is strictly less-than, so exactly 27 stars unlocks it: 26 refuses and 27
            // opens.
            if (suma < 27) 
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 27 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 15 opens level 29.
        /// </summary>
        private void btn15_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 29;
            if (suma < 27)
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 27 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 16 opens level 32; levels 30 and 31 sit behind the 54-star gate in slots 27 and 29.
        /// </summary>
        private void btn16_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 32;
            if (suma < 27)
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 27 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 17 opens level 33.
        /// </summary>
        private void btn17_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 33;
            if (suma < 27)
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 27 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 18 opens level 34.
        /// </summary>
        private void btn18_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 34;
            if (suma < 27)
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 27 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 19 opens level 5, a low level number placed in the 27-star tier.
        /// </summary>
        private void btn19_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 5;
            if (suma < 27)
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 27 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 20 opens level 6.
        /// </summary>
        private void btn20_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 6;
            if (suma < 27)
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 27 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 21 opens level 21.
        /// </summary>
        private void btn21_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 21;
            if (suma < 27)
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 27 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 22 opens level 11.
        /// </summary>
        private void btn22_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 11;
            if (suma < 27)
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 27 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 23 opens level 17.
        /// </summary>
        private void btn23_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 17;
            if (suma < 27)
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 27 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 24 opens level 18 and is the last slot of the 27-star tier.
        /// </summary>
        private void btn24_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 18;
            if (suma < 27)
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 27 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 25 starts the second tier at 54 stars, twice the first. With suma = 40 the message
        /// reads "You have only 40 stars" and asks for 54.
        /// </summary>
        private void btn25_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            // Opens level 19 once unlocked.
            GamePage.numerLevelu = 19;
            if (suma < 54)
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 54 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 26 opens level 20.
        /// </summary>
        private void btn26_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 20;
            if (suma < 54)
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 54 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 27 opens level 30.
        /// </summary>
        private void btn27_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 30;
            if (suma < 54)
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 54 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 28 opens level 35.
        /// </summary>
        private void btn28_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 35;
            if (suma < 54)
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 54 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 29 opens level 31.
        /// </summary>
        private void btn29_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 31;
            if (suma < 54)
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 54 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 30 opens level 37.
        /// </summary>
        private void btn30_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 37;
            if (suma < 54)
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 54 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 31 opens level 40.
        /// </summary>
        private void btn31_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 40;
            if (suma < 54)
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 54 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 32 opens level 41.
        /// </summary>
        private void btn32_Click(object sender, RoutedEventArgs e)
        {

            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 41;
            if (suma < 54)
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 54 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 33 opens level 13.
        /// </summary>
        private void btn33_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 13;
            if (suma < 54)
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 54 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 34 opens level 16.
        /// </summary>
        private void btn34_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 16;
            if (suma < 54)
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 54 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 35 opens level 12.
        /// </summary>
        private void btn35_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 12;
            if (suma < 54)
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 54 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 36 opens level 14 and is the last slot of the 54-star tier.
        /// </summary>
        private void btn36_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 14;
            if (suma < 54)
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 54 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 37 starts the third tier, 81 stars or three times 27, and opens level 15; 80 stars
        /// still refuses.
        /// </summary>
        private void btn37_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 15;
            if (suma < 81)
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 81 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 38 opens level 38.
        /// </summary>
        private void btn38_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 38;
            if (suma < 81)
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 81 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 39 opens level 39.
        /// </summary>
        private void btn39_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 39;
            if (suma < 81)
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 81 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 40 opens level 55.
        /// </summary>
        private void btn40_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 55;
            if (suma < 81)
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 81 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 41 opens level 56.
        /// </summary>
        private void btn41_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 56;
            if (suma < 81)
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 81 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 42 opens level 57.
        /// </summary>
        private void btn42_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 57;
            if (suma < 81)
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 81 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 43 opens level 3, which shares the 81-star gate with much higher level numbers.
        /// </summary>
        private void btn43_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 3;
            if (suma < 81)
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 81 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 44 opens level 59.
        /// </summary>
        private void btn44_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 59;
            if (suma < 81)
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 81 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 45 opens level 60.
        /// </summary>
        private void btn45_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 60;
            if (suma < 81)
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 81 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 46 opens level 58.
        /// </summary>
        private void btn46_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 58;
            if (suma < 81)
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 81 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 47 opens level 46.
        /// </summary>
        private void btn47_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 46;
            if (suma < 81)
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 81 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 48 opens level 42 and is the last slot of the 81-star tier.
        /// </summary>
        private void btn48_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 42;
            if (suma < 81)
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 81 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 49 starts the top tier at 108 stars, four times 27, and opens level 43; with suma =
        /// 100 it is refused.
        /// </summary>
        private void btn49_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 43;
            if (suma < 108)
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 108 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 50 opens level 44.
        /// </summary>
        private void btn50_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 44;
            if (suma < 108)
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 108 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 51 opens level 45.
        /// </summary>
        private void btn51_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 45;
            if (suma < 108)
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 108 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 52 opens level 36.
        /// </summary>
        private void btn52_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 36;
            if (suma < 108)
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 108 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 53 opens level 47; slots 53 to 60 open levels 47 to 54 in order.
        /// </summary>
        private void btn53_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 47;
            if (suma < 108)
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 108 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 54 opens level 48.
        /// </summary>
        private void btn54_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 48;
            if (suma < 108)
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 108 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 55 opens level 49.
        /// </summary>
        private void btn55_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 49;
            if (suma < 108)
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 108 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 56 opens level 50.
        /// </summary>
        private void btn56_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 50;
            if (suma < 108)
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 108 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 57 opens level 51.
        /// </summary>
        private void btn57_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 51;
            if (suma < 108)
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 108 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 58 opens level 52.
        /// </summary>
        private void btn58_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 52;
            if (suma < 108)
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 108 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 59 opens level 53.
        /// </summary>
        private void btn59_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 53;
            if (suma < 108)
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 108 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Slot 60 opens level 54, the last button on the page.
        /// </summary>
        private void btn60_Click(object sender, RoutedEventArgs e)
        {
            if (Muzyka.Graj)
            {
                click.Play();
            }
            GamePage.numerLevelu = 54;
            if (suma < 108)
            {
                MessageBox.Show("You have only " + suma + " stars \nIf you want play on this stage, you must have 108 stars!");
            }
            else this.NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }
        /// <summary>
        /// Runs once per update: counts ticks and, when the counter passes 50, adds one cloud
        /// entering from the left and resets to 0. From 0 the next cloud comes after 51 ticks,
        /// about 1.7 seconds at 30 updates per second.
        /// </summary>
        void DodajChmury()
        {
            licznikChmury++;
            if (licznikChmury > 50)
            {
                Chmura cloud = new Chmura();
                cloud.LosowaniePozycjMenu();
                listaChmur.Add(cloud);
                licznikChmury = 0;
            }
        }
        /// <summary>
        /// Fills the starting sky with ten clouds at random x and y from 1 to 499, already on
        /// screen.
        /// </summary>
        void DodajChmuryStart()
        {
            for (int i = 0; i < 10; i++)
            {
                Chmura cloud = new Chmura();
                cloud.LosowaniePozycjMenuStart();
                listaChmur.Add(cloud);
            }
        }
        /// <summary>
        /// Drops clouds whose x has passed 482, which keeps the list from growing while new clouds
        /// keep spawning.
        /// </summary>
        void UsunChmury()
        {
            for (int i = 0; i < listaChmur.Count; ++i)
            {
                if (listaChmur[i].pozycja.X > 482f)
                {
                    listaChmur.RemoveAt(i);
                }
            }
        }

    }
}

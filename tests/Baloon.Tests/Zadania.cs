using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Baloon.Game;
using WindowsPhone;
using Xunit;

namespace Baloon.Tests
{
    /// <summary>The seven jobs of the game, each through its pages as the app joins them.</summary>
    public class Zadania : Telefon
    {
        [Fact]
        public void Start_OtwieraMainPage_LadujePlansze_ChmuryPlyna()
        {
            Assert.IsType<MainPage>(Emulator.Page);
            Assert.Equal(61, Levele.listaLeveli.Count);

            Emulator.Tick(1);
            Assert.Single(Obrazki("logon"));
            float[] przed = Emulator.LastFrame.Where(s => s.Asset.StartsWith("Chmury/")).Select(s => s.Position.X).ToArray();
            Emulator.Tick(1);
            float[] po = Emulator.LastFrame.Where(s => s.Asset.StartsWith("Chmury/")).Select(s => s.Position.X).ToArray();

            Assert.Equal(10, przed.Length);
            // Each tick moves a cloud one unit right, so 10 becomes 11. Only the first ten are
            // compared, since the second frame may draw more clouds.
            Assert.Equal(przed.Select(x => x + 1), po.Take(10));
        }

        [Fact]
        public void Menu_GrajOtwieraWyborPlanszy_UstawieniaOtwieraSettings_WyjscieIBackZamykaja()
        {
            Emulator.Tap("button1");
            Assert.IsType<WyborPlanszy>(Emulator.Page);
            Emulator.Tick(1);
            Emulator.Back();
            Assert.IsType<MainPage>(Emulator.Page);

            Emulator.Tap("button3");
            Assert.IsType<Settings>(Emulator.Page);

            Uruchom();
            Emulator.Tap("button2");
            // The exit button ends the app with an exception whose message is "ExitAppException",
            // which the Emulator records in ClosedBy.
            Assert.Equal("ExitAppException", Emulator.ClosedBy.Message);

            Uruchom();
            Emulator.Tick(1);
            Emulator.Back();
            Assert.Equal("ExitAppException", Emulator.ClosedBy.Message);
        }

        [Fact]
        public void Ustawienia_DzwiekWylaczonyNieGraNic_BackWracaDoMenu()
        {
            Emulator.Tap("button3");
            Emulator.Tap("button2");
            Assert.False(Muzyka.Graj);
            Assert.Equal("Sound is Off.", Nazwany<TextBlock>("textBlock1").Text);
            Emulator.Tap("button1");
            Assert.True(Muzyka.Graj);
            Assert.Equal("Sound is On.", Nazwany<TextBlock>("textBlock1").Text);
            Emulator.Tap("button2");

            Emulator.Tick(1);
            Emulator.Back();
            Assert.IsType<MainPage>(Emulator.Page);

            // Level 10 catches a star, hits a wall and reaches the finish; Dalej clicks.
            wyjscie.GetStringBuilder().Clear();
            Graj("btnLevel2");
            DoKonca();
            Emulator.Tap("button1");
            Assert.IsType<WyborPlanszy>(Emulator.Page);
            Assert.DoesNotContain("sound:", wyjscie.ToString());
        }

        [Fact]
        public void WyborPlanszy_GwiazdkiZPunktow_ZamknietaPokazujeKomunikat_OtwartaOtwieraGre()
        {
            // Index 10 holds level 10's stars; btnLevel2 opens level 10 (see below), and its image
            // shows 2.png from this score.
            Levele.listaPunkowZaLevele[10] = 2;
            Emulator.Tap("button1");

            Assert.Equal("0.png", ((BitmapImage)Nazwany<Image>("imgLevel1").Source).UriSource.OriginalString);
            Assert.Equal("2.png", ((BitmapImage)Nazwany<Image>("imgLevel2").Source).UriSource.OriginalString);

            Emulator.Tap("btn13");
            // With only 2 stars in all, btn13 stays locked and shows the message instead of
            // opening a level.
            Assert.Contains("You have only 2 stars", wyjscie.ToString());
            Assert.IsType<WyborPlanszy>(Emulator.Page);

            Emulator.Tap("btnLevel2");
            Assert.IsType<GamePage>(Emulator.Page);
            Assert.Equal(10, GamePage.numerLevelu);

            // With 2 + 25 = 27 stars in all after the restart, btn13 opens level 22.
            Levele.listaPunkowZaLevele[30] = 25;
            Uruchom();
            Emulator.Tap("button1");
            Emulator.Tap("btn13");
            Assert.IsType<GamePage>(Emulator.Page);
            Assert.Equal(22, GamePage.numerLevelu);
        }

        [Fact]
        public void Gra_BalonOdPalca_GwiazdkaZebrana_PlatformyJada_MetaDajeOcene()
        {
            Graj("btnLvl1");
            Assert.Equal(2, Obrazki("gwiazda").Count);
            Sprite balon = Balon;
            float platforma = Obrazki("wall")[0].Position.X;

            // A finger left of the balloon pushes it right; one on its right stops it again.
            Emulator.Drag(balon.Position.X - 35, balon.Position.Y + 20);
            Emulator.Tick(1);
            // The balloon drifts one unit per tick toward the side away from the finger. The
            // second drag stops it, so it stays at +1 while the platform moves on to +2 after two
            // ticks.
            Assert.Equal(balon.Position.X + 1, Balon.Position.X);
            Emulator.Drag(Balon.Position.X + 65, Balon.Position.Y + 20);
            Emulator.Tick(1);
            Assert.Equal(balon.Position.X + 1, Balon.Position.X);
            Assert.Equal(platforma + 2, Obrazki("wall")[0].Position.X);

            Emulator.Tick(70);
            // By tick 72 the first star is caught and one remains.
            Assert.Single(Obrazki("gwiazda"));

            DoKonca();
            Assert.Equal(3, GamePage.OcenaZaPrzejsciePlanszy);
            Assert.Equal(3, Levele.listaPunkowZaLevele[1]);
        }

        [Fact]
        public void KoniecPlanszy_ZapisujePunkty_PokazujeOcene_DalejIBackWracajaDoWyboru()
        {
            Graj("btnLvl1");
            DoKonca();

            using (var plik = new StreamReader(IsolatedStorageFile.GetUserStoreForApplication().OpenFile("myFile.txt", FileMode.Open)))
                Assert.Equal("0,3," + string.Concat(Enumerable.Repeat("0,", 59)), plik.ReadToEnd());
            Emulator.Tick(1);
            // KoniecPlanszy draws its rating image only on a tick.
            Assert.Single(Obrazki("punktyPage/3"));

            Emulator.Tap("button1");
            Assert.IsType<WyborPlanszy>(Emulator.Page);

            Emulator.Tap("btnLvl1");
            DoKonca();
            Emulator.Back();
            Assert.IsType<WyborPlanszy>(Emulator.Page);

            // Back on the level select reached from here goes to the menu, not back to this page.
            Emulator.Tick(1);
            Emulator.Back();
            Assert.IsType<MainPage>(Emulator.Page);
        }

        [Fact]
        public void Punkty_NastepnyStartCzytaMyFile_WyborPokazujeJe()
        {
            Graj("btnLvl1");
            DoKonca();

            // The in-memory scores are cleared, so the 3 seen after restart can only come from
            // myFile.txt.
            WyczyscPunkty();
            Uruchom();
            Emulator.Tap("button1");

            Assert.Equal(3, Levele.listaPunkowZaLevele[1]);
            Assert.Equal("3.png", ((BitmapImage)Nazwany<Image>("imgLevel1").Source).UriSource.OriginalString);
        }
    }
}

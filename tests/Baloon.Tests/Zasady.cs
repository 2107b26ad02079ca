using System.Linq;
using Baloon.Game;
using WindowsPhone;
using Xunit;

namespace Baloon.Tests
{
    /// <summary>The rules of a level that the play and its rating rest on.</summary>
    public class Zasady : Telefon
    {
        [Fact]
        public void Sciana_RestartujePlansze_GwiazdkiWracajaIZliczanieOdNowa()
        {
            // Level 10: a star above a wall in the balloon's fall, the finish below the restart point.
            Graj("btnLevel2");
            Emulator.Tick(70);
            Assert.Empty(Obrazki("gwiazda"));

            Emulator.Tick(80);
            Assert.Equal(40, Balon.Position.X);
            Assert.Single(Obrazki("gwiazda"));
            Assert.Contains("sound: balloon", wyjscie.ToString());

            DoKonca();
            Assert.Equal(0, GamePage.OcenaZaPrzejsciePlanszy);
        }

        [Fact]
        public void Gwiazdka_OstatniBlokPlanszy_ZebranaBezBledu()
        {
            // Level 1 rewritten to end with a star in the balloon's fall, at (100, 200).
            string level1 = Levele.listaLeveli[1];
            Levele.listaLeveli[1] = string.Concat(Enumerable.Repeat("0,", 245)) + "2";
            try
            {
                Graj("btnLvl1");
                Emulator.Tick(150);
                Assert.Null(Emulator.ClosedBy);
                Assert.Empty(Obrazki("gwiazda"));
            }
            finally
            {
                Levele.listaLeveli[1] = level1;
            }
        }

        [Fact]
        public void Ocena_ZUdzialuGwiazdek_ZostajeNajlepsza()
        {
            // Level 1 has two stars in the balloon's fall: catch the first, then push the balloon right of the second.
            Graj("btnLvl1");
            Emulator.Tick(65);
            Emulator.Drag(Balon.Position.X - 35, Balon.Position.Y + 20);
            DoKonca();
            Assert.Equal(1, GamePage.OcenaZaPrzejsciePlanszy);

            Emulator.Tap("button1");
            Emulator.Tap("btnLvl1");
            Emulator.Tick(1);
            Emulator.Drag(Balon.Position.X - 35, Balon.Position.Y + 20);
            DoKonca();
            Assert.Equal(0, GamePage.OcenaZaPrzejsciePlanszy);
            Assert.Equal(1, Levele.listaPunkowZaLevele[1]);
        }
    }
}

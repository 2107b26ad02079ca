using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using Baloon.Game;
using WindowsPhone;
using Xunit;

// The phone and the game keep their state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Baloon.Tests
{
    /// <summary>
    /// Each test starts the app on the phone's stand-in as a fresh install: no saved scores, sound on,
    /// and what the phone prints (sounds, message boxes) collected in wyjscie.
    /// </summary>
    public abstract class Telefon : IDisposable
    {
        private readonly TextWriter konsola = Console.Out;
        protected readonly StringWriter wyjscie = new StringWriter();

        protected Telefon()
        {
            Console.SetOut(wyjscie);
            IsolatedStorageFile magazyn = IsolatedStorageFile.GetUserStoreForApplication();
            if (magazyn.FileExists("myFile.txt"))
                magazyn.DeleteFile("myFile.txt");
            Muzyka.Graj = true;
            WyczyscPunkty();
            Uruchom();
        }

        public void Dispose()
        {
            Console.SetOut(konsola);
        }

        /// <summary>What a new process would hold before it reads the saved scores.</summary>
        protected static void WyczyscPunkty()
        {
            new Levele();
            for (int i = 0; i < Levele.listaPunkowZaLevele.Count; i++)
                Levele.listaPunkowZaLevele[i] = 0;
        }

        protected static void Uruchom()
        {
            new App();
            Emulator.Start();
        }

        protected static T Nazwany<T>(string nazwa) where T : class
        {
            return (T)Emulator.Page.FindName(nazwa);
        }

        protected static List<Sprite> Obrazki(string asset)
        {
            return Emulator.LastFrame.Where(s => s.Asset == asset).ToList();
        }

        protected static Sprite Balon
        {
            get { return Emulator.LastFrame.Single(s => s.Asset.StartsWith("BalonyM/")); }
        }

        /// <summary>From the main menu, opens the level behind the level select's button.</summary>
        protected static void Graj(string przycisk)
        {
            Emulator.Tap("button1");
            Emulator.Tap(przycisk);
            Assert.IsType<GamePage>(Emulator.Page);
            Emulator.Tick(1);
        }

        /// <summary>Ticks until the game leaves GamePage, at most 600 ticks.</summary>
        protected static void DoKonca()
        {
            for (int i = 0; i < 600 && Emulator.Page is GamePage; i++)
                Emulator.Tick(1);
            Assert.IsType<KoniecPlanszy>(Emulator.Page);
        }
    }
}

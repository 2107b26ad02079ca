/*
 * Models a balloon sprite that shares one pair of textures with every other balloon. It can be
 * placed at random either below the screen or somewhere on it, and then moved in one of two ways.
 * RuchBalonuMenu makes it rise at a fixed random speed. SpadanieBalonu makes it sink with a
 * sideways push that decays over time. In both cases the direction of motion picks the left-facing
 * (0) or right-facing (1) image.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Color = Microsoft.Xna.Framework.Color;

namespace Baloon.Game
{
    public class Balon
    {
        /// <summary>
        /// Shared by all instances and indexed by nrBalonu, so both slots must be loaded before any
        /// balloon is drawn.
        /// </summary>
        public static Texture2D[] img = new Texture2D[2];
        public int nrBalonu;
        public Vector2 pozycja;
        private int predkosc;
        private int licznik;
        public Vector2 przyspieszenie;

        public Balon()
        {
            nrBalonu = 1;
            licznik = 0;
            przyspieszenie = new Vector2(0, 1);
            // Next(1, 4) excludes the upper bound, so the speed is 1 to 3 and always positive.
            predkosc = KlasaPomocnicza.rn.Next(1, 4);
        }
        public void WyrysowanieObazu(SpriteBatch spriteBatch)
        {

            spriteBatch.Draw(Balon.img[nrBalonu], pozycja, Color.White);
        }

        public void LosowaniePozycjMenu()
        {
            // X falls in 10–419 and Y in 810–849, so the balloon starts below a Y of 800 and rises
            // into view.
            pozycja = new Vector2(KlasaPomocnicza.rn.Next(10, 420), KlasaPomocnicza.rn.Next(810, 850));

        }
        public void LosowaniePozycjMenuStart()
        {
            pozycja = new Vector2(KlasaPomocnicza.rn.Next(10, 420), KlasaPomocnicza.rn.Next(100, 700));

        }
        public void RuchBalonuMenu()
        {
            // predkosc is never zero or negative here, so this branch always picks image 1.
            if (predkosc > 0)
            {
                nrBalonu = 1;
            }else
            {
                nrBalonu = 0;
            }
            pozycja.Y -= predkosc;
        }

        public void SpadanieBalonu()
        {

            licznik++;
            // Every 15 calls the push shrinks by 0.7: (0,1) becomes (0,0.7) after 15 calls, then
            // (0,0.49) after 30, while the fixed +1 keeps it sinking.
            if (licznik == 15)
            {
                przyspieszenie *= 0.7f;
                licznik = 0;
            }

            pozycja.Y += 1;

            // An X of exactly zero counts as rightward and uses image 1.
            if (przyspieszenie.X < 0)
            {
                nrBalonu = 0;
            }
            else
            {
                nrBalonu = 1;
            }
            pozycja += przyspieszenie;

        }

    }
}

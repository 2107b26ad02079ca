/*
 * Holds one cloud sprite: a texture, a position and a random generator. The placement methods pick
 * a random start point, RuchChmuryMenu nudges the cloud right by 1 or 2 pixels per call, and
 * WyrysowanieObazu draws the texture at three times its size from its top-left corner.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace Baloon
{
    public class Chmura 
    {
         public Texture2D obraz;
         public Vector2 pozycja;
         Random losowanie;
         int predkosc;

         public Chmura()
         {
             // One generator for the whole game: clouds made in the same tick would share a
             // time-based seed and move as one.
             losowanie = Baloon.Game.KlasaPomocnicza.rn;
         }

        public int LosowaniePredkosc()
         {
             // The upper bound is exclusive, so each step is 1 or 2 pixels.
             return losowanie.Next(1,3);
         }

        public int LosowaniePozycjY(int max)
         {
             return losowanie.Next(1, max);
         }

        public void LosowaniePozycjMenu()
         {
             // Starts to the left of the screen at x = -500, with y from 1 to 499, so the cloud
             // drifts in over later ticks.
             pozycja = new Vector2(-500f,LosowaniePozycjY(500));
         }

        public void LosowaniePozycjMenuStart()
         {
             pozycja = new Vector2(LosowaniePozycjY(500),LosowaniePozycjY(500));
         }

        public void WyrysowanieObazu(SpriteBatch spriteBatch)
         {
            spriteBatch.Draw(obraz, pozycja, null, Color.White, 0.0f, new Vector2(0, 0), 3f, SpriteEffects.None, 1);
         }
        public void RuchChmuryMenu()
         {
             pozycja = new Vector2(pozycja.X + LosowaniePredkosc(), pozycja.Y);
         }

    }
}

/*
 * Represents one cloud sprite: a random index into the three shared textures in img, a position
 * and a horizontal speed. Callers place it with one of the two random placement methods, add the
 * speed to X each frame with RuchChmuryMenu and then draw it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Baloon;

namespace Baloon.Game
{
    public class Chmura
    {
        private int nrChmury;
        /// <summary>
        /// Static and shared by every cloud, so it must hold three loaded textures before any cloud
        /// is drawn; nrChmury indexes it.
        /// </summary>
        public static Texture2D[] img=new Texture2D[3];
        public Vector2 pozycja;
        private int predkosc;
        public Chmura()
        {
            predkosc = KlasaPomocnicza.rn.Next(1, 2);
            nrChmury = KlasaPomocnicza.rn.Next(3);
        }
        public void WyrysowanieObazu(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(img[nrChmury], pozycja, Color.White);
        }
        public void LosowaniePozycjMenu()
        {
            // The negative X puts the new cloud to the left of the visible area, so it drifts in
            // from off-screen.
            pozycja.X = KlasaPomocnicza.rn.Next(-200,-150);
            pozycja.Y = KlasaPomocnicza.rn.Next(0, 750);     
        }
        public void LosowaniePozycjMenuStart()
        {
            pozycja.X = KlasaPomocnicza.rn.Next(-50, 350);
            pozycja.Y = KlasaPomocnicza.rn.Next(0, 750);  
        }
        public void RuchChmuryMenu()
        {
            pozycja.X += predkosc;
        }
    }
}

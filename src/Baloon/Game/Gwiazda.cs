/*
 * Holds one background star: a random screen position within 480 by 800 pixels and an index into
 * three shared star textures.
 */
namespace Baloon.Game
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    public class Gwiazda
    {
        public static Texture2D[] gwiazdy = new Texture2D[3];

        public int nrGw;

        public Vector2 pozycja;

        public Gwiazda()
        {
            this.pozycja.X = KlasaPomocnicza.rn.Next(0, 480);
            this.pozycja.Y = KlasaPomocnicza.rn.Next(0, 800);
            this.nrGw = 1;
        }
    }
}

/*
 * Holds a position and an acceleration, which starts at 0.5.
 */
namespace Baloon.Game
{
    using Microsoft.Xna.Framework;

    public class Wiatrak
    {
        public Vector2 pozycja;
        public float przyspieszenie;
        public Wiatrak()
        {
            this.przyspieszenie = 0.5f;
        }
    }
}

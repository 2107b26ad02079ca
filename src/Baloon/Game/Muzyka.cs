/*
 * Holds a global switch that pages check before playing sounds.
 */
namespace Baloon.Game
{
    public class Muzyka
    {
        public static bool Graj = true;
    }
}

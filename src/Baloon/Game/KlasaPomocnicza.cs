/*
 * Shares one random generator, seeded from the clock's milliseconds.
 */
namespace Baloon.Game
{
    using System;

    public class KlasaPomocnicza
    {
        public static Random rn = new Random(DateTime.Now.Millisecond);
    }
}

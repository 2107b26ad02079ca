/*
 * Converts a cell index to the top-left pixel of a 20-pixel cell in a 24-column, 40-row grid, and
 * keeps the last result in public fields.
 */
namespace Baloon.Game
{
    using Microsoft.Xna.Framework;

    public class UstawieniePozycji
    {
        public int x;
        public int y;
        public Vector2 pozycja;

        public UstawieniePozycji()
        {
            this.pozycja = new Vector2(0.0f, 0.0f);
        }

        public Vector2 Ustawienie(int i)
        {
            if (i >= 0 && i < 960)
            {
                // Index 50 gives column 2, row 2, so (40, 40).
                this.x = (i % 24) * 20;
                this.y = (i / 24) * 20;
            }
            else
            {
                // Indices outside 0 to 959 map to one cell above and to the left of the origin.
                this.x = -20;
                this.y = -20;
            }
            this.pozycja = new Vector2(this.x, this.y);
            return this.pozycja;
        }
    }
}

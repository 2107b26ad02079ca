/*
 * Represents one cell of a level board. The constructor takes a type code from the list below and
 * a cell index, which UstawieniePozycji turns into a screen position. Wyrysowanie draws the
 * texture for that type. RuchBloku moves types 4–7 by one pixel per call and flips their direction
 * every 150 calls.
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
    public class BlokPlanszy
    {
        /*
            0 - pusta komórka (tło)
            1 - ściana
            2 - gwiazdki
            3 - cel do osiągnięcia
            4, 5 - ruchoma platforma lewo - prawo
            6, 7 - ruchoma platforma góra - dół
         */
        public int nrBloku;
        public Vector2 pozycja;
        private int licznik;
        private float ruch;
        /// <summary>
        /// Each block holds its own converter, used once in the constructor to turn the cell index
        /// into a position.
        /// </summary>
        private UstawieniePozycji ustawieniePozycji = new UstawieniePozycji();

        /// <summary>
        /// i is the type code and nr is the cell index passed to Ustawienie.
        /// </summary>
        public BlokPlanszy(int i, int nr)
        {
            ruch = 1;
            licznik = 0;
            nrBloku = i;
            pozycja = ustawieniePozycji.Ustawienie(nr);

        }

        public void Wyrysowanie(SpriteBatch spriteBatch)
        {
            // Code 0, and any code outside 0–7, draws nothing. Types 4 and 5 both draw imgTrawa,
            // and types 6 and 7 share imgRuchomeGoraDol.
            switch (nrBloku)
            {
                case 0:
                    break;
                case 1:
                    spriteBatch.Draw(Obrazy.imgBlokSciany, pozycja, Color.White);
                    break;
                case 2:
                    spriteBatch.Draw(Obrazy.imgGwiazdki, pozycja, Color.White);
                    break;
                case 3:
                    spriteBatch.Draw(Obrazy.imgMiejsceGdzieTrzebaDotrzec, pozycja, Color.White);
                    break;
                case 4:
                    spriteBatch.Draw(Obrazy.imgTrawa, pozycja, Color.White);
                    break;
                case 5:
                    spriteBatch.Draw(Obrazy.imgTrawa, pozycja, Color.White);
                    break;
                case 6:
                    spriteBatch.Draw(Obrazy.imgRuchomeGoraDol, pozycja, Color.White);
                    break;
                case 7:
                    spriteBatch.Draw(Obrazy.imgRuchomeGoraDol, pozycja, Color.White);
                    break;
            }
        }
        public void RuchBloku()
        {
            licznik++;
            // licznik starts at 0, so calls 1–149 move by +1. Call 150 flips ruch to -1 and
            // already moves by it, and calls 150–299 move by -1. Later stretches are 150 calls
            // each, so the first stretch is one step shorter.
            if (licznik == 150)
            {
                licznik = 0;
                // ruch only ever holds 1 or -1, so these branches just toggle its sign.
                if (ruch == 1)
                {
                    ruch *= -1;
                }
                else
                {
                    ruch = 1;
                }
            }
            // Types 4 and 5 mirror each other horizontally, and types 6 and 7 vertically. Type 4
            // starts moving left and type 6 starts moving up, while 5 and 7 go the opposite way.
            // Other types stay still.
            switch (nrBloku)
            {
                case 4:
                    pozycja.X -= ruch;
                    break;
                case 5:
                    pozycja.X += ruch;
                    break;
                case 6:
                    pozycja.Y -= ruch;
                    break;
                case 7:
                    pozycja.Y += ruch;
                    break;
            }
        }
    }
}

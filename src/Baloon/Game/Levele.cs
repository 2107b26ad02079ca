using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;

namespace Baloon.Game
{
    public partial class Levele
    {
        string str;
        /// <summary>
        /// Builds shared level data only when empty, so creating more instances does not add levels
        /// or reset existing scores. Scores are indexed by level, one zero per level.
        /// </summary>
        public Levele()
        {
            if (listaLeveli.Count == 0)
            {
                dodajLevele();
            }
            // Score tables are sized from listaLeveli, so levels must be filled first.
            if (listaPunkowZaLevele.Count == 0)
            { 
                for(int a = 0; a < listaLeveli.Count;a++)
                {
                    listaPunkowZaLevele.Add(0);
                }
            }

            // Trial scores are kept apart from full-version scores.
            if (listaPunkowZaLeveleTrial.Count == 0)
            { 
                for(int a = 0; a < listaLeveli.Count;a++)
                {
                    listaPunkowZaLeveleTrial.Add(0);
                }
            }
        }        
    }
}

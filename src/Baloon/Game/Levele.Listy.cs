/*
 * Holds static lists on the partial Levele class: level strings, and per-level point lists with a
 * separate trial variant. Being static, they are shared program-wide rather than owned by any one
 * Levele instance.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using System.IO.IsolatedStorage;


namespace Baloon.Game
{
    public partial class Levele
    {
        public static List<string> listaLeveli = new List<string>();

        public static List<int> listaPunkowZaLeveleTrial = new List<int>();

        public static List<int> listaPunkowZaLevele = new List<int>();
    }
}

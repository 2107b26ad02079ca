/*
 * Holds static board textures that BlokPlanszy reads when drawing. Each stays null until assigned,
 * and MainPage.OnNavigatedTo loads five of the eight.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace Baloon.Game
{
    public class Obrazy
    {
        public static Texture2D imgBlokSciany, imgMiejsceGdzieTrzebaDotrzec;
        public static Texture2D imgBalon, imgWiatrak, imgGwiazdki, imgTrawa;
        public static Texture2D imgRuchomeLewoPrawo, imgRuchomeGoraDol;
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace baloon.Tests
{
    /// <summary>The rules the dive rests on, on the user map with none saved, where no wind blows.</summary>
    public class 規則 : ダイバー
    {
        /// <summary>A dive placed by 位置決め, with 落下 during the fall; the frame after the landing and
        /// 着地後.</summary>
        private List<string> 着地(Action<ゲーム> 位置決め, string[] 落下 = null, string[] 着地後 = null)
        {
            using (ゲーム g = 起動())
            {
                g.送る(ユーザーマップ);
                g.送る(位置決めへ);
                位置決め(g);
                g.送る(ダイブ);
                g.送る(落下 ?? new string[0]);
                g.送る("wait 3000");
                g.送る(着地後 ?? new string[0]);
                return g.見る();
            }
        }

        /// <summary>Five balloons swelled after the given frames of free fall.</summary>
        private static string[] 風船(int フレーム)
        {
            return new[] { "wait " + フレーム, "tap 1", "tap 1", "tap 1", "tap 1", "tap 1" };
        }

        private static void ジェムへ(ゲーム g)
        {
            double[] ジェム = 中心(g.見る(), "bg_sg.png");
            int 横 = (int)(ジェム[0] - 300) / 2;
            int 縦 = (int)(ジェム[1] - 300) / 2;
            g.送る("hold " + (横 < 0 ? "left " : "right ") + Math.Abs(横), "hold " + (縦 < 0 ? "up " : "down ") + Math.Abs(縦));
        }

        [Fact]
        public void 着地_ジェム湖ピラミッドは速度によらず_砂漠は速度で通常高速超高速_速すぎるとゲームオーバー()
        {
            Assert.Contains(@"image (200, 150) graphic\clearpic2.png", 着地(ジェムへ));
            Assert.Contains(@"image (200, 150) graphic\clearpic3.png", 着地(g => g.送る("hold up+left 106")));
            Assert.Contains(@"image (200, 150) graphic\clearpic4.png", 着地(g => g.送る("hold down+right 106")));
            // Five balloons slow her from the top speed that the free fall has reached: to at most 20
            // after 800 frames, to 20-50 after 865, to 50-100 after 900.
            Assert.Contains(@"image (200, 150) graphic\clearpic1.png", 着地(砂漠へ, 風船(800)));
            Assert.Contains(@"image (200, 150) graphic\clearpic6.png", 着地(砂漠へ, 風船(865)));
            Assert.Contains(@"image (200, 150) graphic\clearpic5.png", 着地(砂漠へ, 風船(900)));
            Assert.Contains("string (215, 260) ＧＡＭＥ　ＯＶＥＲ", 着地(砂漠へ));
        }

        [Fact]
        public void 結果_ランクは時間が短く着地が遅く最高速が速いほど良い()
        {
            string[] ランク = { "(390, 420)", "(390, 450)", "(390, 480)" };
            // Free fall into the lake: about 18 seconds, landing and top speed about 180.
            List<string> 結果 = 着地(g => g.送る("hold up+left 106"), 着地後: イベント送り);
            Assert.Equal(new[] { "rank1", "rank6", "rank1" }, ランク.Select(位置 => 画像(結果, 位置)));
            // Five balloons from the start: the slowest speed, 5, all the way down.
            結果 = 着地(砂漠へ, 風船(0).Concat(new[] { "wait 20000" }).ToArray(), イベント送り);
            Assert.Equal(new[] { "rank6", "rank1", "rank6" }, ランク.Select(位置 => 画像(結果, 位置)));
        }

        private static string 画像(List<string> 画面, string 位置)
        {
            string 行 = 画面.Single(l => l.StartsWith("image " + 位置));
            return 行.Substring(行.LastIndexOf('\\') + 1).Replace(".png", "");
        }
    }
}

using System;
using DxLibDLL;
using System.Windows.Forms;

namespace baloon
{
    class FUNC
    {
        /// <summary>
        /// 矩形当たり判定の状態チェック(物体の接触チェックで使用可能)
        /// </summary>
        /// <param name="dＸ１">矩形１の横位置</param>
        /// <param name="dＹ１">矩形１の縦位置</param>
        /// <param name="iサイズＸ１">矩形１の横サイズ</param>
        /// <param name="iサイズＹ１">矩形１の縦サイズ</param>
        /// <param name="dＸ２">矩形２の横位置</param>
        /// <param name="dＹ２">矩形２の縦位置</param>
        /// <param name="iサイズＸ２">矩形２の横サイズ</param>
        /// <param name="iサイズＹ２">矩形２の縦サイズ</param>
        /// <returns>falseで衝突無し、trueで衝突していると判定</returns>
        public static bool HitCheckRR(double dＸ１, double dＹ１, int iサイズＸ１, int iサイズＹ１, double dＸ２, double dＹ２, int iサイズＸ２, int iサイズＹ２)
        {
            // The sizes are added on each side of the centre, so they act as half-widths. Touching
            // edges count as a hit. Example: X 0 and 10 with sizes 5 and 5 gives 5 <= 5, so true.
            if (dＸ１ - iサイズＸ１ <= dＸ２ + iサイズＸ２ &&
                dＸ１ + iサイズＸ１ >= dＸ２ - iサイズＸ２ &&
                dＹ１ - iサイズＹ１ <= dＹ２ + iサイズＹ２ &&
                dＹ１ + iサイズＹ１ >= dＹ２ - iサイズＹ２)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 円形当たり判定の状態チェック(物体の接触チェックで使用可能)
        /// </summary>
        /// <param name="dＸ１">円形１の横位置</param>
        /// <param name="dＹ１">円形１の縦位置</param>
        /// <param name="i半径１">円形１の半径</param>
        /// <param name="dＸ２">円形２の横位置</param>
        /// <param name="dＹ２">円形２の縦位置</param>
        /// <param name="i半径２">円形２の半径</param>
        /// <returns>falseで衝突無し、trueで衝突していると判定</returns>
        public static bool HitCheckCC(double dＸ１, double dＹ１, int i半径１, double dＸ２, double dＹ２, int i半径２)
        {
            // Squared distance is compared with the squared radius sum, so no square root is
            // taken. Equal values count as touching. Example: centres (0,0) and (3,4), radii 2 and
            // 3 give 25 <= 25, so true.
            if (Math.Pow(dＸ１ - dＸ２, 2) + Math.Pow(dＹ１ - dＹ２, 2) <= Math.Pow(i半径１ + i半径２, 2))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}

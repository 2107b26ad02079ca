/*
 * Models the player's position dＸ, dＹ, height dＺ, fall speed, and GAME.I最大風船数 balloon slots that
 * slow the fall. Init sets dＺ to GAME.I高度 and clears the balloons. MoveXY applies input movement,
 * and MoveWindXY and MoveWindZ read the map chip under the player through GAME.GetChipParam. MoveZ
 * adds a fixed step to the speed, subtracts each balloon's lift, adds vertical wind, clamps to
 * GAME.D最低落下速度 and lowers dＺ, stopping at 0. SwellBaloon and BurstBaloon change the balloon slots,
 * and Draw renders the player, its balloons and a height gauge from this state.
 */
using System;

namespace baloon
{
    class PLAYER
    {

        double dＸ = 0.0;                   //プレイヤーのＸ座標
        double dＹ = 0.0;                   //プレイヤーのＹ座標
        double dＺ = 0.0;                   //プレイヤーのＺ座標

        int i上下フラグ = 0;                //上下移動フラグ：上移動ー１下移動＋１
        int i左右フラグ = 0;                //左右移動フラグ：左移動ー１右移動＋１

        /// <summary>
        /// Amount subtracted from dＺ on each MoveZ call. After MoveZ it is never below
        /// GAME.D最低落下速度.
        /// </summary>
        double d落下速度 = 0;               //落下速度
        /// <summary>
        /// Largest d落下速度 since Init, returned by GetMaxSpeed.
        /// </summary>
        double d最高落下速度 = 0;           //実験用に最高落下速度チェック用に作成

        /// <summary>
        /// Per balloon slot: the in-use flag, a counter that stops at GAME.I最大風船カウンタ, and the lift
        /// that MoveZ subtracts from the fall speed.
        /// </summary>
        bool[] b風船使用フラグ = new bool[GAME.I最大風船数];   //風船使用中かどうか
        int[] i風船カウンタ = new int[GAME.I最大風船数];       //風船制御用カウンタ
        double[] d風船加速度 = new double[GAME.I最大風船数];   //風船の加速度

        //＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿
        //
        //　機  能：プレイヤーＸ座標の呼び出し
        //
        //＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿
        public double GetX()
        {
            return dＸ;
        }

        //＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿
        //
        //　機  能：プレイヤーＹ座標の呼び出し
        //
        //＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿
        public double GetY()
        {
            return dＹ;
        }

        //＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿
        //
        //　機  能：プレイヤーＺ座標の呼び出し
        //
        //＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿
        public double GetZ()
        {
            return dＺ;
        }

        //＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿
        //
        //　機  能：プレイヤーの落下速度を呼び出し
        //
        //＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿
        public double GetSpeed()
        {
            return d落下速度;
        }

        //＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿
        //
        //　機  能：プレイヤーの最高落下速度を呼び出し
        //
        //＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿
        public double GetMaxSpeed()
        {
            return d最高落下速度;
        }

        //＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿
        //
        //　機  能：プレイヤーの初期化
        //
        //＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿
        public void Init(double wdＸ, double wdＹ)
        {
            dＸ = wdＸ;
            dＹ = wdＹ;
            // Start height. Draw's gauge places GAME.I高度 at Y 200 and height 0 at 200 +
            // GAME.I高度計長.
            dＺ = GAME.I高度;
            i左右フラグ = 0;
            d落下速度 = 0.0;
            d最高落下速度 = 0.0;
            for ( int cnt = 0; cnt < GAME.I最大風船数 ; cnt++ ){
                b風船使用フラグ[cnt] = false;
                i風船カウンタ[cnt] = 0;
                d風船加速度[cnt] = 0;
            }
        }

        //＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿
        //
        //　機  能：プレイヤーのＸＹ座標を動かす
        //
        //＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿
        public void MoveXY(int wi上下フラグ, int wi左右フラグ)
        {
            //移動量
            double dＸ移動量 = 0;
            double dＹ移動量 = 0;

            i上下フラグ = wi上下フラグ;
            i左右フラグ = wi左右フラグ;

            // Diagonal input divides each axis by √2, so a diagonal step is as long as a straight
            // one. For example, a speed of 4 gives about 2.83 on each axis.
            if ( i上下フラグ != 0 && i左右フラグ != 0 )
            {
                //縦横どちらも移動するとき
                dＸ移動量 += GAME.DＰ移動速度 * i左右フラグ / Math.Sqrt(2.0);
                dＹ移動量 += GAME.DＰ移動速度 * i上下フラグ / Math.Sqrt(2.0);
            }
            else
            {
                //片方だけ移動するとき
                dＸ移動量 += GAME.DＰ移動速度 * i左右フラグ;
                dＹ移動量 += GAME.DＰ移動速度 * i上下フラグ;
            }

            //移動先が有効化のチェック
            if (dＸ + dＸ移動量 - GAME.IＰＣＨサイズ > 0 && dＸ + dＸ移動量 + GAME.IＰＣＨサイズ < GAME.I画面幅 &&
                dＹ + dＹ移動量 - GAME.IＰＣＨサイズ > 0 && dＹ + dＹ移動量 + GAME.IＰＣＨサイズ < GAME.I画面高 )
            {
                // The move is taken only if the player's box, GAME.IＰＣＨサイズ on each side of the
                // centre, stays strictly inside the screen. Otherwise neither axis moves, so
                // pushing diagonally into an edge does not slide along it.
                dＸ += dＸ移動量;
                dＹ += dＹ移動量;
            }
        }

        //＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿
        //
        //　機  能：プレイヤーのＺ座標を動かす
        //
        //＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿
        public void MoveZ()
        {

            //現在の落下速度取得
            d落下速度 += 0.16333333333333336;

            //風船の動作
            for (int cnt = 0; cnt < GAME.I最大風船数; cnt++)
            {
                // Each in-use slot's lift grows by GAME.D風船増加加速度 on every tenth call until its
                // counter reaches the cap. For example, after 30 calls the lift is 3 × D風船増加加速度,
                // if the cap is at least 30. The lift is subtracted from the accumulated speed on
                // every call, so it keeps slowing the fall rather than acting once.
                if ( b風船使用フラグ[cnt] == true )
                {
                    if (i風船カウンタ[cnt] < GAME.I最大風船カウンタ)
                    {
                        i風船カウンタ[cnt]++;   //風船制御用カウンタを進める
                        if (i風船カウンタ[cnt] % 10 == 0)
                        {
                            d風船加速度[cnt] += GAME.D風船増加加速度;
                        }
                    }

                    //プレイヤー速度に風船の加速度を反映させる
                    d落下速度 -= d風船加速度[cnt];

                }
            }

            //風によるＺ移動分
            d落下速度 += MoveWindZ();

            //プレイヤー速度が５以下なら設定
            if (d落下速度 < GAME.D最低落下速度 )
            {
                // Floor for the speed: lift and an upward chip cannot push the speed below
                // GAME.D最低落下速度.
                d落下速度 = GAME.D最低落下速度;
            }

            if (d落下速度 > d最高落下速度)
            {
                d最高落下速度 = d落下速度;
            }

            dＺ -= d落下速度;

            //着地チェック
            if ( dＺ < 0 ){
                // Height stops at 0, but the speed keeps its value.
                dＺ = 0;
            }

        }

        //＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿
        //
        //　機  能：プレイヤーを風で移動させる
        //
        //＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿
        public void MoveWindXY()
        {
            //プレイヤーの周囲のチップ情報から風力、風向を決定する
            //風力分は速度、風向はそのまま方向になる

            //移動量
            double dＸ移動量 = 0;
            double dＹ移動量 = 0;
            int i移動方向Ｙ = 0;         //1で下移動、-1で上移動
            int i移動方向Ｘ = 0;         //1で右移動、-1で左移動

            // Reads the chip at the player's centre and current height. Any value other than the
            // eight wind directions leaves both directions at 0, so nothing moves.
            switch ( GAME.GetChipParam ( dＸ , dＹ , dＺ ) )
            {
                case GAME.PARAM_WINDUP:
                    i移動方向Ｙ = -1;
                    break;
                case GAME.PARAM_WINDUP_RIGHT:
                    i移動方向Ｙ = -1;
                    i移動方向Ｘ = 1;
                    break;
                case GAME.PARAM_WINDRIGHT:
                    i移動方向Ｘ = 1;
                    break;
                case GAME.PARAM_WINDDOWN_RIGHT:
                    i移動方向Ｙ = 1;
                    i移動方向Ｘ = 1;
                    break;
                case GAME.PARAM_WINDDOWN:
                    i移動方向Ｙ = 1;
                    break;
                case GAME.PARAM_WINDDOWN_LEFT:
                    i移動方向Ｙ = 1;
                    i移動方向Ｘ = -1;
                    break;
                case GAME.PARAM_WINDLEFT:
                    i移動方向Ｘ = -1;
                    break;
                case GAME.PARAM_WINDUP_LEFT:
                    i移動方向Ｙ = -1;
                    i移動方向Ｘ = -1;
                    break;
            }

            // Same √2 rule as MoveXY, scaled by GAME.D風速.
            if (i移動方向Ｙ != 0 && i移動方向Ｘ != 0)
            {
                //縦横どちらも移動するとき
                dＸ移動量 += GAME.D風速 * i移動方向Ｘ / Math.Sqrt(2.0);
                dＹ移動量 += GAME.D風速 * i移動方向Ｙ / Math.Sqrt(2.0);
            }
            else
            {
                //片方だけ移動するとき
                dＸ移動量 += GAME.D風速 * i移動方向Ｘ;
                dＹ移動量 += GAME.D風速 * i移動方向Ｙ;
            }

            //移動先が有効化のチェック
            if (dＸ + dＸ移動量 - GAME.IＰＣＨサイズ > 0 && dＸ + dＸ移動量 + GAME.IＰＣＨサイズ < GAME.I画面幅 &&
                dＹ + dＹ移動量 - GAME.IＰＣＨサイズ > 0 && dＹ + dＹ移動量 + GAME.IＰＣＨサイズ < GAME.I画面高)
            {
                // Same all-or-nothing screen-edge check as MoveXY.
                dＸ += dＸ移動量;
                dＹ += dＹ移動量;
            }
        }

        //＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿
        //
        //　機  能：プレイヤーを風で移動させる
        //　戻り値：プレイヤーのＺ移動量
        //
        //＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿
        public double MoveWindZ()
        {
            // An upward chip returns -0.15 and a downward one +0.15. MoveZ adds this to the
            // accumulated speed on every call, so staying on such a chip changes the speed by 0.15
            // per frame.
            switch ( GAME.GetChipParam ( dＸ , dＹ , dＺ ) )
            {
                case GAME.IＢＬ＿上昇:
                    return -0.15;
                case GAME.IＢＬ＿下降:
                    return 0.15;
            }

            return 0;
        }

        //＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿
        //
        //　機  能：風船を膨らませる
        //
        //＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿
        public void SwellBaloon()
        {
            //風船が5個使われてたら何もしない
            for ( int cnt = 0; cnt < GAME.I最大風船数 ; cnt++ )
            {
                // Takes the first free slot only. If every slot is in use, nothing happens and no
                // sound plays. Only Init clears the in-use flags, so a burst slot is not reused
                // until then.
                if (b風船使用フラグ[cnt] == false)
                {
                    b風船使用フラグ[cnt] = true;    //風船使用中にする
                    i風船カウンタ[cnt] = 0;         //カウンタを初期化
                    d風船加速度[cnt] = 0.0;         //加速度を初期化
                    GAME.seＳＥ.FlagOn(GAME.IＳＥ＿風船膨張);
                    break;
                }
            }
        }

        //＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿
        //
        //　機  能：風船を切り離す
        //
        //＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿
        public void BurstBaloon()
        {
            for ( int cnt = 0; cnt < GAME.I最大風船数 ; cnt++ )
            {
                // Picks the first in-use slot with nonzero lift. A balloon keeps lift 0 until its
                // tenth MoveZ call, so a fresh balloon cannot be burst yet.
                if (b風船使用フラグ[cnt] == true && d風船加速度[cnt] != 0 )
                {
                    // With the counter at the cap, MoveZ never grows this lift again. The slot
                    // stays in use with no lift, and Draw no longer shows it.
                    i風船カウンタ[cnt] = GAME.I最大風船カウンタ;   //風船制御用カウンタを上限にして風船を破裂させる
                    d風船加速度[cnt] = 0;                   //風船加速度をリセット
                    GAME.seＳＥ.FlagOn(GAME.IＳＥ＿風船破裂);
                    break;
                }
            }
        }

        //＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿
        //
        //　機  能：プレイヤーの描画
        //
        //＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿
        public void Draw()
        {
            int iプレイヤー向き = 0;
            int iプレイヤーフレーム = 0;
            int i風船Ｙ座標 = 0;
            int i使ってる風船数 = 0;

            //左右の向きで描画を分ける
            if (i左右フラグ == -1)
            {
                // Sprite row 0 is used with no horizontal input, row 1 for left and row 2 for
                // right, taken from the last MoveXY call.
                iプレイヤー向き = 1;
            }
            else if (i左右フラグ == 1)
            {
                iプレイヤー向き = 2;
            }
            else
            {
                iプレイヤー向き = 0;
            }

            //落下速度によってフレームを変える
            if (d落下速度 < 20)
            {
                // Frames 0 and 1 alternate faster as the fall speeds up: every 20 ticks below
                // speed 20, every 10 below 50, and every 5 otherwise. For example, counter 45
                // gives (45 / 20) % 2 = 0.
                iプレイヤーフレーム = ( GAME.i時間カウンタ / 20 ) % 2;
            }
            else if (d落下速度 < 50)
            {
                iプレイヤーフレーム = ( GAME.i時間カウンタ / 10 ) % 2;
            }
            else
            {
                iプレイヤーフレーム = ( GAME.i時間カウンタ / 5 ) % 2;
            }

            //プレイヤー描画
            DxLibDLL.DX.DrawGraph ( 
                (int)( dＸ - GAME.IＰＣＨサイズ ) , 
                (int)( dＹ - GAME.IＰＣＨサイズ ) , 
                GAME.iプレイヤーＧＨ[ iプレイヤー向き , iプレイヤーフレーム ] , 
                DxLibDLL.DX.TRUE);

            //動いている風船の数を数える
            i使ってる風船数 = 0;
            for (int cnt = 0; cnt < GAME.I最大風船数; cnt++)
            {
                if (b風船使用フラグ[cnt] == true && d風船加速度[cnt] != 0)
                {
                    i使ってる風船数++;
                }
            }

            // Row 3 of the player sheet is used for the gauge marker, with frame 1 when more than
            // one balloon has lift.
            iプレイヤー向き = 3;
            iプレイヤーフレーム = 0;
            if (i使ってる風船数 > 1)
            {
                iプレイヤーフレーム = 1;
            }

            //プレイヤーの高さによりＹ座標を決める
            i風船Ｙ座標 = (int)( 200.0 + GAME.I高度計長 * ( GAME.I高度 - dＺ ) / GAME.I高度 );

            //落下速度表示（風船）
            DxLibDLL.DX.DrawGraph(
                668,
                i風船Ｙ座標,
                GAME.iプレイヤーＧＨ[iプレイヤー向き, iプレイヤーフレーム],
                DxLibDLL.DX.TRUE);

            // The gauge Y is 200 + GAME.I高度計長 × (GAME.I高度 − dＺ) / GAME.I高度, so it is 200 at full
            // height and 200 + I高度計長 at the ground. Only balloons with lift are drawn, both around
            // the player and as small copies by the marker, offset 20 px down for odd slots and 40
            // px up when frame 1 is used.
            for (int cnt = 0; cnt < GAME.I最大風船数; cnt++)
            {
                if (b風船使用フラグ[cnt] == true && d風船加速度[cnt] != 0)
                {
                    DxLibDLL.DX.DrawGraph(
                        (int)(dＸ + GAME.I風船Ｘ[ cnt ] - GAME.I風船Ｈサイズ),
                        (int)(dＹ + GAME.I風船Ｙ[ cnt ] - GAME.I風船Ｈサイズ ),
                        GAME.i風船ＧＨ[ cnt ],
                        DxLibDLL.DX.TRUE);
                    //落下速度表示（風船）
                    DxLibDLL.DX.DrawExtendGraph(
                        668 + cnt * 10 , 
                        i風船Ｙ座標 - iプレイヤーフレーム * 40 + cnt % 2 * 20 ,
                        698 + cnt * 10 , 
                        i風船Ｙ座標 - iプレイヤーフレーム * 40 + cnt % 2 * 20 + 30 ,
                        GAME.i風船ＧＨ[cnt], 
                        DxLibDLL.DX.TRUE);
                }
            }
        }
    }
}

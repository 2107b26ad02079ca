/*
 * Runs the map editor over iマップデータ, a grid of GAME.Iマップ高 rows by GAME.Iマップ幅 columns for each of
 * GAME.Iマップ層 layers, indexed as [row, column, layer] and kept in data\\UserMap.csv. Init loads the
 * file and resets the cursor and state. Main then loops once per frame until the menu returns to
 * the title, Escape is pressed or the message loop ends. Each frame reads pad 1, works out newly
 * pressed buttons, moves the cursor or the menu arrow, places or clears blocks, draws through
 * MapEditDraw and plays queued sound effects. Block and menu buttons come from GAME.kcキーコンフィグ.iキー,
 * so the key configuration must already be loaded.
 */
using System;
using System.Text;

namespace baloon
{
    class MAPEDIT
    {

        //マップデータ
        public int[,,] iマップデータ = new int[GAME.Iマップ高, GAME.Iマップ幅, GAME.Iマップ層];

        /// <summary>
        /// Cursor row and column, kept from 0 to 9 by Main. iカーソルＺ is the layer being edited and
        /// drawn.
        /// </summary>
        int iカーソルＸ = 0;
        int iカーソルＹ = 0;
        int iカーソルＺ = 0;
        /// <summary>
        /// Block id placed by the OK button. The forward and rewind buttons cycle it from 1 to 10,
        /// so they never select 0.
        /// </summary>
        int i選択ブロック = 0;
        /// <summary>
        /// Either GAME.IＭＥ状態＿メイン for editing or GAME.IＭＥ状態＿メニュー for the pause menu. It chooses
        /// which input branch Main runs and whether the menu is drawn.
        /// </summary>
        int i状態 = 0;

        /// <summary>
        /// Frames since the last accepted direction move. All four directions share this counter,
        /// and any move resets it.
        /// </summary>
        int i入力カウンタ = 0;               //スイッチ用カウンタ
        /// <summary>
        /// Counts from 0 to 59 and wraps. The selected-block preview is drawn only while it is
        /// below 30.
        /// </summary>
        int i時間カウンタ = 0;               //描画用時間カウンタ

        int i入力 = 0;               //現在の入力状態
        int iエッジ入力 = 0;         //この入力で切り替わった全入力状態
        /// <summary>
        /// Init sets this to -1, which is every bit, and leaving the menu sets it to the buttons
        /// then held. Main ANDs it with the current input each frame, so a bit clears once its
        /// button is released. Until then that button cannot place or clear a block.
        /// </summary>
        int i無効入力 = 0;           //離されるまで設置・撤去に使わない入力（メニューで押したままのボタン）

        int iカーソル位置 = 0;          //ポーズ画面のカーソル位置
        /// <summary>
        /// Set to 2 on pausing, which gives the three menu rows 0, 1 and 2.
        /// </summary>
        int i最大カーソル位置 = 0;      //ポーズ画面のカーソルの最大位置（下限）

        //
        //フレームレート計測用
        //
        int iＦＰＳ = 0;                //１秒間の計測値
        /// <summary>
        /// Frames counted since iＦＰＳ計測時刻. The count is copied into iＦＰＳ and reset once 1000 ms have
        /// passed.
        /// </summary>
        int iＦＰＳカウンタ = 0;        //１秒間の計測用カウンタ
        int iＦＰＳ計測時刻 = 0;        //計測開始時刻（１秒ごとに更新）

        /// <summary>
        /// GetNowCount time in milliseconds at the start of the last frame. The busy-wait loop
        /// waits until GAME.D１フレーム時間 has passed since this value.
        /// </summary>
        int i現在時刻 = 0;              //現在の時刻

        /*---------------------------------------------------------------------------
　		／＼.／＼.／＼.．／[/]．｜　機  能：初期処理
　		＼ ／＼ ／＼ ／ ［/］．｜　引  数：なし
　		 ＼／＼／＼／  ［/］．｜　戻り値：0
　		  ＼.／＼.／   ［/］．｜
　		   ＼／＼／    ［/］．｜　
　		    ＼.／      乙＿＿＿｜
　		     ＼／
　		--------------------------------------------------------------------------*/
        public int Init()
        {
            //ユーザーマップデータ読み込み失敗なら
            if (ReadData() == GAME.I_ERROR)
            {
                // A load failure returns before the cursor and state are reset.
                return GAME.I_ERROR;
            }

            iカーソルＸ		= 0;
            iカーソルＹ		= 0;
            // Starts on layer 9, the highest layer that page up allows.
            iカーソルＺ		= 9;
            i選択ブロック	= 1;
            i状態           = GAME.IＭＥ状態＿メイン;
            //タイトルで押したままのボタンも離されるまで使わない
            i無効入力       = -1;

            return 0;
        }

        /*---------------------------------------------------------------------------
　		／＼.／＼.／＼.．／[/]．｜　機  能：メイン処理
　		＼ ／＼ ／＼ ／ ［/］．｜　引  数：なし
　		 ＼／＼／＼／  ［/］．｜　戻り値：0
　		  ＼.／＼.／   ［/］．｜
　		   ＼／＼／    ［/］．｜　
　		    ＼.／      乙＿＿＿｜
　		     ＼／
　		--------------------------------------------------------------------------*/
        public int Main()
        {
            //タイトルに戻るフラグ
            bool bタイトルに戻る = false;

            //戻り値
            int i戻り値 = 0;

            // Each is -1, 0 or +1 per frame. Opposite directions pressed together cancel to 0.
            int i上下フラグ = 0;
            int i左右フラグ = 0;

            //最後の処理時間を保存しておく（比較用）
            i現在時刻 = DxLibDLL.DX.GetNowCount();

            //メッセージ待ちながら
            while (DxLibDLL.DX.ProcessMessage() == 0)
            {
                //エスケープキーが押されたらリターン
                if (DxLibDLL.DX.CheckHitKey(DxLibDLL.DX.KEY_INPUT_ESCAPE) != 0)
                {
                    // Escape returns GAME.I_ERROR at once and does not save.
                    return GAME.I_ERROR;
                }


                //１／６０が経過してないときループ
                while (DxLibDLL.DX.GetNowCount() - i現在時刻 < GAME.D１フレーム時間 )
                {
                }

                //現在の時刻を記録しておく
                i現在時刻 = DxLibDLL.DX.GetNowCount();

                //経過時刻が１秒かどうか
                if ((i現在時刻 - iＦＰＳ計測時刻 >= 1000))
                {
                    //１秒間の計測値の設定
                    iＦＰＳ = iＦＰＳカウンタ;
                    iＦＰＳカウンタ = 0;
                    iＦＰＳ計測時刻 = i現在時刻;
                }

                //現在の入力状態をゲット
                int i現在の入力 = DxLibDLL.DX.GetJoypadInputState(DxLibDLL.DX.DX_INPUT_KEY_PAD1);

                //エッジ入力＝現在の入力-前回の入力
                iエッジ入力 = i現在の入力 & (~i入力);

                //入力情報ビットを保存
                i入力 = i現在の入力;

                //離されたボタンは設置・撤去に使えるようにする
                i無効入力 &= i入力;

                //移動方向初期化
                i左右フラグ = 0;
                i上下フラグ = 0;

                //上移動エッジか連打中なら
                if ( ( iエッジ入力 & DxLibDLL.DX.PAD_INPUT_UP   ) != 0  || 
                     ( i入力 & DxLibDLL.DX.PAD_INPUT_UP         ) != 0 && i入力カウンタ > GAME.I入力時間 )
                {
                        // Because && binds tighter than ||, this fires on a new press, or on a
                        // held press whose counter exceeds GAME.I入力時間. The counter is reset here
                        // and incremented at the end of the frame, so a held direction repeats
                        // every I入力時間 + 1 frames.
                        i入力カウンタ = 0;
                        i上下フラグ--;
                }

                //下移動エッジか連打中なら
                if ( ( iエッジ入力 & DxLibDLL.DX.PAD_INPUT_DOWN    ) != 0 ||
                     ( i入力 & DxLibDLL.DX.PAD_INPUT_DOWN          ) != 0 && i入力カウンタ > GAME.I入力時間 )
                {
                        i入力カウンタ = 0;
                        i上下フラグ++;
                }

                //左移動エッジか連打中なら
                if ( ( iエッジ入力 & DxLibDLL.DX.PAD_INPUT_LEFT    ) != 0 ||
                     ( i入力 & DxLibDLL.DX.PAD_INPUT_LEFT          ) != 0 && i入力カウンタ > GAME.I入力時間 )
                {
                        i入力カウンタ = 0;
                        i左右フラグ--;
                }

                //右移動エッジか連打中なら
                if ( ( iエッジ入力 & DxLibDLL.DX.PAD_INPUT_RIGHT    ) != 0 ||
                     ( i入力 & DxLibDLL.DX.PAD_INPUT_RIGHT          ) != 0 && i入力カウンタ > GAME.I入力時間 )
                {
                        i入力カウンタ = 0;
                        i左右フラグ++;
                }


                // All editing checks run in the same frame, so a move, a layer change, a block
                // change and a placement can all happen together.
                if ( i状態 == GAME.IＭＥ状態＿メイン)
                {
                    //カーソルのＹ座標を動かす
                    if (i上下フラグ != 0 && iカーソルＹ + i上下フラグ >= 0 && iカーソルＹ + i上下フラグ <= 9 )
                    {
                        // A move that would leave 0 to 9 is dropped rather than clamped. For
                        // example, Y = 9 with down gives 10, so Y stays at 9.
                        iカーソルＹ += i上下フラグ;
                    }

                    //カーソルのＸ座標を動かす
                    if (i左右フラグ != 0 && iカーソルＸ + i左右フラグ >= 0 && iカーソルＸ + i左右フラグ <= 9 )
                    {
                        iカーソルＸ += i左右フラグ;
                    }

                    // Layer changes use the edge bits, so holding the button steps only one layer
                    // per press, within 0 to 9.
                    if ((iエッジ入力 & GAME.kcキーコンフィグ.iキー[GAME.I_CONFIG_PAGEDOWN]) != 0)
                    {
                        if (iカーソルＺ > 0)
                        {
                            iカーソルＺ-- ;
                        }
                    }

                    if ((iエッジ入力 & GAME.kcキーコンフィグ.iキー[GAME.I_CONFIG_PAGEUP]) != 0)
                    {
                        if (iカーソルＺ < 9)
                        {
                            iカーソルＺ ++;
                        }
                    }

                    //順送りボタンが押されたらブロック選択を前に進める
                    if ((iエッジ入力 & GAME.kcキーコンフィグ.iキー[GAME.I_CONFIG_FORWARD]) != 0)
                    {
                        i選択ブロック++;
                        // Wraps from 10 to 1. Rewind below wraps from 1 to 10.
                        if (i選択ブロック > 10)
                        {
                            i選択ブロック = 1;
                        }
                    }

                    //逆送りボタンが押されたらブロック選択を後に戻す
                    if ((iエッジ入力 & GAME.kcキーコンフィグ.iキー[GAME.I_CONFIG_REWIND]) != 0)
                    {
                        i選択ブロック--;
                        if (i選択ブロック < 1)
                        {
                            i選択ブロック = 10;
                        }
                    }

                    //決定ボタンでブロック設置
                    if ( ( i入力 & ~i無効入力 & GAME.kcキーコンフィグ.iキー[GAME.I_CONFIG_OK] ) != 0 )
                    {
                        // Uses the held bits, not the edges, so holding OK while moving paints
                        // every cell the cursor passes. i無効入力 removes any button still held from
                        // the menu or the title.
                        iマップデータ[iカーソルＹ, iカーソルＸ, iカーソルＺ] = i選択ブロック;
                    }

                    //キャンセルボタンでブロック撤去
                    if ((i入力 & ~i無効入力 & GAME.kcキーコンフィグ.iキー[GAME.I_CONFIG_CANCEL]) != 0)
                    {
                        // If OK and Cancel are both held, this runs after the placement, so the
                        // cell ends up empty.
                        iマップデータ[iカーソルＹ, iカーソルＸ, iカーソルＺ] = GAME.IＢＬ＿空;
                    }

                    //ポーズボタンでポーズ
                    if ((iエッジ入力 & GAME.kcキーコンフィグ.iキー[GAME.I_CONFIG_PAUSE] ) != 0 )
                    {
                        // Opens the menu with the arrow on row 0, and the menu rows run from 0 to
                        // 2.
                        i状態 = GAME.IＭＥ状態＿メニュー;
                        iカーソル位置 = 0;
                        i最大カーソル位置 = 2;
                    }

                }
                else if ( i状態 == GAME.IＭＥ状態＿メニュー )
                {
                    //↓ボタンで下にカーソル移動
                    if ((iエッジ入力 & DxLibDLL.DX.PAD_INPUT_DOWN) != 0)
                    {
                        // Wraps from the last row to row 0. Up wraps the other way.
                        iカーソル位置++;
                        if (iカーソル位置 > i最大カーソル位置)
                        {
                            iカーソル位置 = 0;
                        }
                        //カーソルSE再生
                        GAME.seＳＥ.FlagOn(GAME.IＳＥ＿セレクト);

                    }
                    //↑ボタンで上にカーソル移動
                    if ((iエッジ入力 & DxLibDLL.DX.PAD_INPUT_UP) != 0)
                    {
                        iカーソル位置--;
                        if (iカーソル位置 < 0)
                        {
                            iカーソル位置 = i最大カーソル位置;
                        }
                        //カーソルSE再生
                        GAME.seＳＥ.FlagOn(GAME.IＳＥ＿セレクト);
                    }
                    //キャンセルボタンでゲーム再開
                    if ((iエッジ入力 & GAME.kcキーコンフィグ.iキー[GAME.I_CONFIG_CANCEL]) != 0)
                    {
                        // Storing the held bits in i無効入力 stops the Cancel press that closed the
                        // menu from clearing blocks until it is released.
                        i状態 = GAME.IＭＥ状態＿メイン;
                        i無効入力 = i入力;
                    }
                    //決定ボタン
                    if ((iエッジ入力 & GAME.kcキーコンフィグ.iキー[GAME.I_CONFIG_OK]) != 0)
                    {
                        //ゲーム再開選択中ならゲームモードに戻る
                        if (iカーソル位置 == 0 )
                        {
                            i状態 = GAME.IＭＥ状態＿メイン;
                            // The same masking applies to the OK press that confirmed, so it does
                            // not place a block until it is released.
                            i無効入力 = i入力;
                        }
                        //セーブしてタイトルに戻る
                        else if (iカーソル位置 == 1 )
                        {
                            //セーブ失敗なら-1
                            if ( SaveData() == GAME.I_ERROR )
                            {
                                // A failed save still leaves the editor, but the caller gets
                                // GAME.I_ERROR instead of 0.
                                i戻り値 = GAME.I_ERROR;
                            }
                            //タイトルに戻るフラグをオンにしてループを抜ける
                            bタイトルに戻る = true;
                        }
                        //セーブしないでタイトルに戻る
                        else
                        {
                            //タイトルに戻るフラグをオンにしてループを抜ける
                            bタイトルに戻る = true;
                        }
                        //決定SE再生
                        GAME.seＳＥ.FlagOn(GAME.IＳＥ＿決定);
                    }
                }

                //画面描画
                MapEditDraw();
                //SE再生
                GAME.seＳＥ.Play();

                //スイッチ用カウンタを進める
                i入力カウンタ++ ;

                //描画用時間カウンタを進める
                i時間カウンタ++;
                // Wrapping at 60 gives the 60-frame cycle that the blinking preview in MapEditDraw
                // uses.
                if (i時間カウンタ >= 60)
                {
                    i時間カウンタ = 0;
                }

                //FPSのため測定用カウンタを進める
                iＦＰＳカウンタ++;

                //タイトルに戻るフラグがオンならループを抜ける
                if ( bタイトルに戻る == true)
                {
                    // Returns only after this frame has been drawn, with 0 or the save error.
                    return i戻り値;
                }
            }

            // Reached when ProcessMessage returns nonzero, as happens on an error or when the
            // window closes.
            return GAME.I_ERROR;

        }

        //＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿
        //
        //　機  能：ゲーム画面描画処理
        //
        //＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿
        public void MapEditDraw()
        {
            int cnt = 0;
            int cnt2 = 0;

            // Draws in this order: frame graphic, cells of the current layer, blinking selected
            // block, cursor, layer marker, then the menu. Each draw covers the earlier ones. The
            // marker's Y runs from 200 at layer 9 to 200 + GAME.I高度計長 at layer 0.
            DxLibDLL.DX.ClearDrawScreen();

            //ゲーム画面
            DxLibDLL.DX.DrawGraph(
                GAME.I枠ベースＸ,
                GAME.I枠ベースＹ,
                GAME.i汎用ＧＨ[GAME.IＧＨ汎＿枠],
                DxLibDLL.DX.TRUE);

            //マップ表示
            for (cnt = 0; cnt < GAME.Iマップ高; cnt++)
            {
                for (cnt2 = 0; cnt2 < GAME.Iマップ幅; cnt2++)
                {
                    // Only layer iカーソルＺ is drawn. Cell (row, column) goes to pixel (column ×
                    // Iチップサイズ, row × Iチップサイズ), and empty cells draw nothing.
                    if (iマップデータ[ cnt , cnt2 , iカーソルＺ] != GAME.IＢＬ＿空)
                    {
                        DxLibDLL.DX.DrawGraph ( 
                            cnt2 * GAME.Iチップサイズ , 
                            cnt  * GAME.Iチップサイズ , 
                            GAME.iブロックＧＨ[ iマップデータ[cnt,cnt2,iカーソルＺ] ] , 
                            DxLibDLL.DX.TRUE);
                    }
                }
            }

            //選択ブロック表示
            if (i選択ブロック != GAME.IＢＬ＿空 )
            {
                // The preview shows while the counter is 0 to 29 and hides while it is 30 to 59,
                // so it blinks over the cell beneath it.
                if ( i時間カウンタ < 30 )
                {
                    DxLibDLL.DX.DrawGraph ( 
                        iカーソルＸ * GAME.Iチップサイズ ,
                        iカーソルＹ * GAME.Iチップサイズ , 
                        GAME.iブロックＧＨ[ i選択ブロック ] ,
                        DxLibDLL.DX.TRUE);
                }
            }

            //カーソル表示
            DxLibDLL.DX.DrawGraph (
                iカーソルＸ * GAME.Iチップサイズ , 
                iカーソルＹ * GAME.Iチップサイズ ,
                GAME.i汎用ＧＨ[GAME.IＧＨ汎＿カーソル],
                DxLibDLL.DX.TRUE);

            //現在の高さ表示
            DxLibDLL.DX.DrawGraph(
                    668 ,
                    200 + GAME.I高度計長 * ( 9 - iカーソルＺ ) / 9 ,
                    GAME.iプレイヤーＧＨ[3, 0],
                    DxLibDLL.DX.TRUE);

            if ( i状態 == GAME.IＭＥ状態＿メニュー )
            {
                // Alpha 128 of 255 draws the menu window about half transparent. The blend mode is
                // reset right after, so the text and later frames draw opaque.
                DxLibDLL.DX.SetDrawBlendMode(DxLibDLL.DX.DX_BLENDMODE_ALPHA, 128);

                DxLibDLL.DX.DrawExtendGraph(
                    200,
                    250,
                    500,
                    400,
                    GAME.i汎用ＧＨ[GAME.IＧＨ汎＿汎用窓],
                    DxLibDLL.DX.TRUE);

                //ブレンドモードを元に戻す
                DxLibDLL.DX.SetDrawBlendMode(
                    DxLibDLL.DX.DX_BLENDMODE_NOBLEND,
                    0);

                DxLibDLL.DX.DrawString(
                    250,
                    260,
                    "ＭＥＮＵ" ,  
                    DxLibDLL.DX.GetColor(255,255,0));


                DxLibDLL.DX.DrawString(
                    250,
                    290,
                    "マップエディタに戻る",
                    DxLibDLL.DX.GetColor(255, 255, 255));


                DxLibDLL.DX.DrawString(
                    250,
                    320,
                    "セーブしてタイトルに戻る",
                    DxLibDLL.DX.GetColor(255, 255, 255));

                DxLibDLL.DX.DrawString(
                    250,
                    350,
                    "セーブしないでタイトルに戻る",
                    DxLibDLL.DX.GetColor(255, 255, 255));

                // The arrow's Y is 290 + 30 × iカーソル位置, which matches the rows at 290, 320 and 350.
                // For example, row 2 gives 350.
                DxLibDLL.DX.DrawString(
                    220,
                    290 + 30 * iカーソル位置,
                    "⇒",
                    DxLibDLL.DX.GetColor(255, 255, 255));

            }

            //裏画面を表画面に
            DxLibDLL.DX.ScreenFlip();
        }

        //＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿
        //
        //　機  能：マップエディタのユーザーマップを読み込む
        //
        //＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿
        public int ReadData()
        {
            //FileStreamは自動的に開放されない
            System.IO.FileStream fs = null;
            //FileStreamは自動的に開放したいのでスタックに積む
            System.IO.StreamReader sr = null;

            //読み込んだデータを区切る配列
            string[] sData;

            int i列 = 0;
            int i行 = 0;
            int i面 = 0;

            //マップデータ初期化（０）
            for (i面 = 0; i面 < GAME.Iマップ層; i面++)
            {
                for (i行 = 0; i行 < GAME.Iマップ高; i行++)
                {
                    // Clears only columns 1 to 8 of rows 0 to 8 on each layer. Column 0, column 9
                    // and rows from 9 up keep what the array held before, even when no file
                    // exists.
                    for (i列 = 1; i列 < 9; i列++)
                    {
                        //迂回路だけ初期化しない
                        if (i行 < 9)
                        {
                            iマップデータ[i行, i列, i面] = GAME.IＢＬ＿空;
                        }
                    }
                }
            }

            // These counters are reused as write positions for the data lines, starting at row 0
            // of layer 0.
            i行 = 0;
            i面 = 0;

            try
            {
                // A missing data\\UserMap.csv is not an error: the first catch returns 0 and keeps
                // the partly cleared grid.
                using (fs = new System.IO.FileStream("data\\UserMap.csv", System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    using (sr = new System.IO.StreamReader(fs, System.Text.Encoding.GetEncoding("Shift_JIS")))
                    {
                        while (sr.Peek() != -1)
                        {
                            // Each data line is one map row: field c goes to iマップデータ[row, c,
                            // layer].
                            sData = sr.ReadLine().Split(',');

                            //データが空に成ったらＥＯＬと断定
                            if ( sData[0].Replace("\"",string.Empty) == string.Empty )
                            {
                                break;
                            }
                            //コメントの行は１列目の先頭が＃になっている
                            else if ( sData[ 0 ].Replace("\"", string.Empty).Substring(0, 1) != "#")
                            {

                                //マップデータ格納
                                for (i列 = 0; i列 < GAME.Iマップ幅; i列++)
                                {
                                    // Each data line needs at least GAME.Iマップ幅 numeric fields.
                                    // Fewer fields or a non-numeric field throws into the general
                                    // catch, and rows read before that stay stored.
                                    iマップデータ[i行, i列, i面] = int.Parse(sData[i列]);
                                }

                                //行数格納変数を進める
                                i行++;

                                //次の面へのデータになったら行数格納変数を初期化
                                if (i行 > 9)
                                {
                                    // After row 9 the next data line starts row 0 of the next
                                    // layer, so each layer takes ten data lines, and comment lines
                                    // do not count. Data for more layers than GAME.Iマップ層 throws
                                    // into the general catch.
                                    i行 = 0;
                                    //面数格納変数を進める
                                    i面++;
                                }

                            }
                        }
                    }
                }
            }
            catch (System.IO.FileNotFoundException)
            {
                //パラメータファイルが存在しない時は飛ばす
                return 0;
            }
            catch (Exception e)
            {
                // Shows the exception text and returns GAME.I_ERROR, which makes Init fail.
                System.Windows.Forms.MessageBox.Show("ユーザーマップデータ読み込み失敗\n" + e.ToString(), "エラー");
                return GAME.I_ERROR;
            }

            sr.Close();
            fs.Close();

            return 0;
        }

        //＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿
        //
        //　機  能：マップエディタのユーザーマップを上書き保存する
        //
        //＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿
        public int SaveData()
        {
            //改行データ
            string sLineData = string.Empty;

            //FileStreamは自動的に開放されない
            System.IO.FileStream fs = null;
            //FileStreamは自動的に開放したいのでスタックに積む
            System.IO.StreamWriter sw;

            int i行 = 0;
            int i列 = 0;
            int i面 = 0;

            try
            {
                // FileMode.Create truncates any existing file, and the whole grid is rewritten
                // layer by layer, one line per row, in the order that ReadData expects.
                fs = new System.IO.FileStream("data\\UserMap.csv", System.IO.FileMode.Create, System.IO.FileAccess.Write);

                sw = new System.IO.StreamWriter(fs, System.Text.Encoding.GetEncoding("Shift_JIS"));


                //マップデータ
                for (i面 = 0; i面 < GAME.Iマップ層; i面++)
                {
                    for (i行 = 0; i行 < GAME.Iマップ高; i行++)
                    {
                        sLineData = string.Empty;
                        for (i列 = 0; i列 < GAME.Iマップ幅; i列++)
                        {
                            sLineData += iマップデータ[i行, i列, i面];
                            //行の最後にはカンマを付けない
                            if (i列 != 9)
                            {
                                // No comma follows column index 9. ReadData splits on commas and
                                // reads the first GAME.Iマップ幅 fields of each line.
                                sLineData += "," ;
                            }
                        }
                        sw.WriteLine(sLineData);
                    }
                }
            }
            catch (Exception e)
            {
                // An exception after the file was opened closes it, so it is not left open and locked.
                if (fs != null)
                {
                    fs.Close();
                }
                System.Windows.Forms.MessageBox.Show("ユーザーマップデータ書き込み失敗\n" + e.ToString(), "エラー");
                return GAME.I_ERROR ;
            }

            // Closing the writer flushes the buffered rows into the file before it is closed.
            sw.Close();
            fs.Close();

            return 0;
        }

    }

}

/*
 * Maps each configurable action slot to a single pad input bit and stores the mapping in
 * data\\KeyConfig.csv as Shift_JIS text. init reads the file into iキー, or fills a fixed default
 * table when the file is absent, and then copies iキー into i保存キー. Set overwrites one slot from a
 * live input state, Reset restores the copy, and SaveKeyConfigData writes the file and refreshes
 * the copy. Other code ANDs iキー entries with the pad state, so each entry should be one PAD_INPUT
 * bit or 0. GetButtonNo turns a stored bit back into a button number from 1 to 10.
 */
using System;
using System.Text;

namespace baloon
{
    class KEYCONFIG
    {

        /// <summary>
        /// Size of both key arrays and the number of slots that are loaded, saved, backed up and
        /// reset. Only the first I有効キー数 slots have a name in Sボタン名.
        /// </summary>
        const int Iキー数 = 10;            //キーコンフィグの数
        /// <summary>
        /// Returned by GetValidKeyNum. The slots from this index up to Iキー数 have empty names but
        /// are still saved and loaded.
        /// </summary>
        const int I有効キー数 = 7;         //有効なキーコンフィグの数

        //パッドボタン名称
        string[] Sボタン名 = new string[] { "決定", "キャンセル", "逆送り", "順送り", "ページダウン", "ページアップ", "ポーズ", "", "", "" };

        /// <summary>
        /// Live mapping from a slot index (the GAME.I_CONFIG_* constants) to one PAD_INPUT bit
        /// mask, or 0 when the slot is unset.
        /// </summary>
        public int[] iキー = new int[Iキー数];
        /// <summary>
        /// Copy of iキー taken after the last successful load or save. Reset copies it back to undo
        /// Set calls that were never saved.
        /// </summary>
        public int[] i保存キー = new int[Iキー数];

         /*---------------------------------------------------------------------------
　		／＼.／＼.／＼.．／[/]．｜　機  能：有効なキーコンフィギュレーションの数を返す
　		＼ ／＼ ／＼ ／ ［/］．｜　引  数：なし
　		 ＼／＼／＼／  ［/］．｜　戻り値：有効キー数
　		  ＼.／＼.／   ［/］．｜
　		   ＼／＼／    ［/］．｜　
　		    ＼.／      乙＿＿＿｜
　		     ＼／
　		--------------------------------------------------------------------------*/
        public int GetValidKeyNum()
        {
            //有効キー数を返す
            return I有効キー数;
        }

        /*---------------------------------------------------------------------------
　		／＼.／＼.／＼.．／[/]．｜　機  能：ボタン名称返す
　		＼ ／＼ ／＼ ／ ［/］．｜　引  数：ボタン番号
　		 ＼／＼／＼／  ［/］．｜　戻り値：ボタン名称
　		  ＼.／＼.／   ［/］．｜
　		   ＼／＼／    ［/］．｜　
　		    ＼.／      乙＿＿＿｜
　		     ＼／
　		--------------------------------------------------------------------------*/
        public string GetButtonName(int i番号)
        {
            // No range check is done: i番号 must be from 0 to Iキー数 - 1, or the array access throws.
            return (Sボタン名[i番号]);
        }

        /*---------------------------------------------------------------------------
　		／＼.／＼.／＼.．／[/]．｜　機  能：初期処理
　		＼ ／＼ ／＼ ／ ［/］．｜　引  数：なし
　		 ＼／＼／＼／  ［/］．｜　戻り値：0
　		  ＼.／＼.／   ［/］．｜
　		   ＼／＼／    ［/］．｜　
　		    ＼.／      乙＿＿＿｜
　		     ＼／
　		--------------------------------------------------------------------------*/
        public int init()
        {
            // A read failure returns before Backup, so i保存キー keeps whatever it held before the
            // call.
            if (ReadKeyConfigData() == GAME.I_ERROR)
            {
                return GAME.I_ERROR;
            }

            //バックアップ
            Backup();

            return 0;
        }

        /*---------------------------------------------------------------------------
　		／＼.／＼.／＼.．／[/]．｜　機  能：設定のバックアップ
　		＼ ／＼ ／＼ ／ ［/］．｜　引  数：なし
　		 ＼／＼／＼／  ［/］．｜　戻り値：なし
　		  ＼.／＼.／   ［/］．｜
　		   ＼／＼／    ［/］．｜　
　		    ＼.／      乙＿＿＿｜
　		     ＼／
　		--------------------------------------------------------------------------*/
        private void Backup()
        {
            for ( int cnt = 0; cnt < Iキー数 ; cnt++ )
            {
                i保存キー[cnt] = iキー[cnt];
            }
        }

        /*---------------------------------------------------------------------------
　		／＼.／＼.／＼.．／[/]．｜　機  能：キーコンフィグボタンの設定
　		＼ ／＼ ／＼ ／ ［/］．｜　引  数：種別（下記定数）
　		 ＼／＼／＼／  ［/］．｜　　　　　　I_CONFIG_CANCEL
　		  ＼.／＼.／   ［/］．｜　　　　　　I_CONFIG_REWIND
　		   ＼／＼／    ［/］．｜　　　　　　I_CONFIG_FORWARD
　		    ＼.／      乙＿＿＿｜　　　　　　I_CONFIG_PAGEDOWN
　		     ＼／                  I_CONFIG_PAGEUP
　		--------------------------------------------------------------------------*/
        public int Set( int i番号 , int i入力 )
        {
                 // Tests the bits from PAD_INPUT_1 upward and stores the first one that is set, so
                 // when several buttons are held the lowest-numbered one wins. For example, an
                 // input with bits 3 and 5 set stores PAD_INPUT_3. Bits other than these ten are
                 // ignored. When none of the ten is set, the slot is left unchanged and
                 // GAME.I_ERROR is returned.
                 if ( (i入力 & DxLibDLL.DX.PAD_INPUT_1 ) != 0 ){ iキー[i番号] = DxLibDLL.DX.PAD_INPUT_1; }
            else if ( (i入力 & DxLibDLL.DX.PAD_INPUT_2 ) != 0 ){ iキー[i番号] = DxLibDLL.DX.PAD_INPUT_2; }
            else if ( (i入力 & DxLibDLL.DX.PAD_INPUT_3 ) != 0 ){ iキー[i番号] = DxLibDLL.DX.PAD_INPUT_3; }
            else if ( (i入力 & DxLibDLL.DX.PAD_INPUT_4 ) != 0 ){ iキー[i番号] = DxLibDLL.DX.PAD_INPUT_4; }
            else if ( (i入力 & DxLibDLL.DX.PAD_INPUT_5 ) != 0 ){ iキー[i番号] = DxLibDLL.DX.PAD_INPUT_5; }
            else if ( (i入力 & DxLibDLL.DX.PAD_INPUT_6 ) != 0 ){ iキー[i番号] = DxLibDLL.DX.PAD_INPUT_6; }
            else if ( (i入力 & DxLibDLL.DX.PAD_INPUT_7 ) != 0 ){ iキー[i番号] = DxLibDLL.DX.PAD_INPUT_7; }
            else if ( (i入力 & DxLibDLL.DX.PAD_INPUT_8 ) != 0 ){ iキー[i番号] = DxLibDLL.DX.PAD_INPUT_8; }
            else if ( (i入力 & DxLibDLL.DX.PAD_INPUT_9 ) != 0 ){ iキー[i番号] = DxLibDLL.DX.PAD_INPUT_9; }
            else if ( (i入力 & DxLibDLL.DX.PAD_INPUT_10) != 0 ){ iキー[i番号] = DxLibDLL.DX.PAD_INPUT_10; }
            else{
                //コンフィグ変更失敗（なにも押されてなかった）
                return GAME.I_ERROR;
            }
            //コンフィグ変更成功
            return 0;
        }

        /*---------------------------------------------------------------------------
　		／＼.／＼.／＼.．／[/]．｜　機  能：キーコンフィグボタンリセット
　		＼ ／＼ ／＼ ／ ［/］．｜　引  数：なし
　		 ＼／＼／＼／  ［/］．｜　戻り値：なし
　		  ＼.／＼.／   ［/］．｜
　		   ＼／＼／    ［/］．｜　
　		    ＼.／      乙＿＿＿｜
　		     ＼／
　		--------------------------------------------------------------------------*/
        public void Reset()
        {
            for ( int cnt = 0; cnt < Iキー数 ; cnt++ )
            {
                iキー[cnt] = i保存キー[cnt];
            }
        }

        /*---------------------------------------------------------------------------
　		／＼.／＼.／＼.．／[/]．｜　機  能：キーコンフィグボタンの番号取得
　		＼ ／＼ ／＼ ／ ［/］．｜　引  数：種別（下記定数）
　		 ＼／＼／＼／  ［/］．｜　　　　　　I_CONFIG_CANCEL
　		  ＼.／＼.／   ［/］．｜　　　　　　I_CONFIG_REWIND
　		   ＼／＼／    ［/］．｜　　　　　　I_CONFIG_FORWARD
　		    ＼.／      乙＿＿＿｜　　　　　　I_CONFIG_PAGEDOWN
　		     ＼／                  I_CONFIG_PAGEUP
　		--------------------------------------------------------------------------*/
        public int GetButtonNo( int i番号 )
        {
            // Maps the stored bit back to its ordinal. A slot holding 0, or any mask other than
            // the ten single bits, falls through to -1.
            switch (iキー[i番号])
            {
                case DxLibDLL.DX.PAD_INPUT_1:
                    return 1;
                case DxLibDLL.DX.PAD_INPUT_2:
                    return 2;
                case DxLibDLL.DX.PAD_INPUT_3:
                    return 3;
                case DxLibDLL.DX.PAD_INPUT_4:
                    return 4;
                case DxLibDLL.DX.PAD_INPUT_5:
                    return 5;
                case DxLibDLL.DX.PAD_INPUT_6:
                    return 6;
                case DxLibDLL.DX.PAD_INPUT_7:
                    return 7;
                case DxLibDLL.DX.PAD_INPUT_8:
                    return 8;
                case DxLibDLL.DX.PAD_INPUT_9:
                    return 9;
                case DxLibDLL.DX.PAD_INPUT_10:
                    return 10;
            }
            return -1;
        }

        /*---------------------------------------------------------------------------
　		／＼.／＼.／＼.．／[/]．｜　機  能：キーコンフィグファイルを読み、関連メンバに格納する
　		＼ ／＼ ／＼ ／ ［/］．｜　引  数：なし
　		 ＼／＼／＼／  ［/］．｜　戻り値：0
　		  ＼.／＼.／   ［/］．｜
　		   ＼／＼／    ［/］．｜　
　		    ＼.／      乙＿＿＿｜
　		     ＼／
　		--------------------------------------------------------------------------*/
        private int ReadKeyConfigData()
        {
            //FileStreamは自動的に開放されない
            System.IO.FileStream fs = null;
            //FileStreamは自動的に開放したいのでスタックに積む
            System.IO.StreamReader sr = null;

            //読み込んだデータを区切る配列
            string[] sData;

            // Counts only the data lines, so comment lines do not shift slot numbers. The number
            // in the first column is never parsed: the position of the line decides the slot.
            int i読込番号 = 0;
            
            //キーコンフィグ初期化（０）
            for ( int cnt = 0 ; cnt < Iキー数 ; cnt++ )
            {
                // Clearing first means that slots with no line in the file stay 0 and match no
                // input.
                iキー[cnt] = 0;
            }
            try
            {

                // FileMode.Open throws FileNotFoundException when data\\KeyConfig.csv is absent,
                // and that selects the default table in the first catch.
                using (fs = new System.IO.FileStream("data\\KeyConfig.csv", System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    // Shift_JIS matches the encoding SaveKeyConfigData writes with, which covers
                    // the Japanese button names in column 2.
                    using (sr = new System.IO.StreamReader(fs, System.Text.Encoding.GetEncoding("Shift_JIS")))
                    {
                        // Peek returns -1 at the end of the stream, which ends the loop.
                        while (sr.Peek() != -1)
                        {
                            // Column 1 holds the PAD bit value as a decimal integer, in the layout
                            // that SaveKeyConfigData writes.
                            sData = sr.ReadLine().Split(',');

                            //データが空に成ったらＥＯＬと断定
                            if ( sData[0].Replace("\"", string.Empty) == string.Empty )
                            {
                                // Quotes are stripped before the test, so a first field that is
                                // empty or holds only quotes also ends reading. Any lines after it
                                // are ignored.
                                break;
                            }
                            //コメントの行は１列目の先頭が＃になっている
                            else if ( sData[ 0 ].Replace("\"", string.Empty).Substring(0, 1) != "#")
                            {
                                //キーコンフィグ格納
                                iキー[i読込番号] = int.Parse(sData[1]);

                                //行数格納変数を進める
                                i読込番号++;
                            }
                        }
                    }
                }
            }
            catch (System.IO.FileNotFoundException)
            {
                //キーコンフィグファイルが存在しない時は、キーコンフィグを初期化して飛ばす
                iキー[GAME.I_CONFIG_OK]         = DxLibDLL.DX.PAD_INPUT_1;
                iキー[GAME.I_CONFIG_CANCEL]     = DxLibDLL.DX.PAD_INPUT_2;
                iキー[GAME.I_CONFIG_REWIND]     = DxLibDLL.DX.PAD_INPUT_4;
                iキー[GAME.I_CONFIG_FORWARD]    = DxLibDLL.DX.PAD_INPUT_5;
                iキー[GAME.I_CONFIG_PAGEDOWN]   = DxLibDLL.DX.PAD_INPUT_7;
                iキー[GAME.I_CONFIG_PAGEUP]     = DxLibDLL.DX.PAD_INPUT_3;
                iキー[GAME.I_CONFIG_PAUSE]      = DxLibDLL.DX.PAD_INPUT_6;
                // Slots 7 to 9 have no button name but still get values, and SaveKeyConfigData
                // writes them out.
                iキー[7]                        = DxLibDLL.DX.PAD_INPUT_7;
                iキー[8]                        = DxLibDLL.DX.PAD_INPUT_7;
                iキー[9]                        = DxLibDLL.DX.PAD_INPUT_8;
                // Returning 0 lets init back up these defaults. No file is written until
                // SaveKeyConfigData runs.
                return 0;
            }
            catch (Exception e)
            {
                // Any other failure lands here. Examples are a non-numeric column 1, a line
                // without a second column, or more than Iキー数 data lines. Slots already parsed keep
                // their values, and init skips Backup.
                System.Windows.Forms.MessageBox.Show("キーコンフィグデータ読み込み失敗\n" + e.ToString(), "エラー");
                return GAME.I_ERROR;
            }

            sr.Close();
            fs.Close();

            return 0;
        }

        /*---------------------------------------------------------------------------
　		／＼.／＼.／＼.．／[/]．｜　機  能：キーコンフィグファイルを書き込む
　		＼ ／＼ ／＼ ／ ［/］．｜　引  数：なし
　		 ＼／＼／＼／  ［/］．｜　戻り値：0
　		  ＼.／＼.／   ［/］．｜
　		   ＼／＼／    ［/］．｜　
　		    ＼.／      乙＿＿＿｜
　		     ＼／
　		--------------------------------------------------------------------------*/
        public int SaveKeyConfigData()
        {
            //FileStreamは自動的に開放されない
            System.IO.FileStream fs;
            //FileStreamは自動的に開放したいのでスタックに積む
            System.IO.StreamWriter sw;

            try
            {
                // FileMode.Create replaces any existing file, so every save rewrites the whole
                // table.
                fs = new System.IO.FileStream("data\\KeyConfig.csv", System.IO.FileMode.Create, System.IO.FileAccess.Write);

                sw = new System.IO.StreamWriter(fs, System.Text.Encoding.GetEncoding("Shift_JIS"));

                //ヘッダー
                sw.WriteLine ( "#番号,値,備考" );

                //キーコンフィグ設定
                for (int cnt = 0 ; cnt < Iキー数 ; cnt++ )
                {
                    // Each line is slot number, PAD bit value, button name. The header starts with
                    // # so the reader skips it, and the reader takes only column 1, with the slot
                    // given by line order.
                    sw.WriteLine( cnt + "," + iキー[cnt] + "," + Sボタン名[cnt]);
                }
            }
            catch (Exception e)
            {
                // A failure leaves i保存キー untouched, because Backup runs only after a successful
                // write.
                System.Windows.Forms.MessageBox.Show("キーコンフィグデータ書き込み失敗\n" + e.ToString(), "エラー");
                return  GAME.I_ERROR;
            }

            // Closing the writer flushes the buffered lines to the file before Backup records the
            // saved state.
            sw.Close();
            fs.Close();

            //バックアップ
            Backup();

            return 0;
        }

    }

}

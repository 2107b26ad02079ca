using System;

namespace baloon
{
    /// <summary>
    /// Sound effects: FlagOn marks an effect during the frame, and Play plays each marked one once
    /// and clears the marks, so an effect marked twice in a frame still plays once.
    /// </summary>
    class SE
    {

        int[] iＳＥＳＨ = new int[GAME.IＳＥＳＨ最大数];         //ＳＥサウンドハンドル
        bool[] bＳＥフラグ = new bool[GAME.IＳＥＳＨ最大数];     //このフレームで鳴らすＳＥ


        //＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿
        //
        //　機  能：サウンドハンドルの読み込み
        //
        //＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿
        public void Load()
        {
            iＳＥＳＨ[GAME.IＳＥ＿セレクト] = DxLibDLL.DX.LoadSoundMem(GAME.S音フォルダ + "se_select.wav");
            iＳＥＳＨ[GAME.IＳＥ＿決定] = DxLibDLL.DX.LoadSoundMem(GAME.S音フォルダ + "se_decide.wav");
            iＳＥＳＨ[GAME.IＳＥ＿風船膨張] = DxLibDLL.DX.LoadSoundMem(GAME.S音フォルダ + "se_swell.wav");
            iＳＥＳＨ[GAME.IＳＥ＿風船破裂] = DxLibDLL.DX.LoadSoundMem(GAME.S音フォルダ + "se_burst.wav");
        }

        //＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿
        //
        //　機  能：このフレームで鳴らすＳＥに印を付ける
        //
        //＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿
        public void FlagOn(int iＳＥ番号)
        {
            bＳＥフラグ[iＳＥ番号] = true;
        }

        //＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿
        //
        //　機  能：印の付いたＳＥを一度ずつ再生して印を消す
        //
        //＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿
        public void Play()
        {
            for ( int cnt = 0; cnt < GAME.IＳＥＳＨ最大数 ; cnt++ )
            {
                if (bＳＥフラグ[cnt])
                {
                    DxLibDLL.DX.PlaySoundMem(iＳＥＳＨ[cnt], DxLibDLL.DX.DX_PLAYTYPE_BACK);
                    bＳＥフラグ[cnt] = false;
                }
            }
        }

    }
}

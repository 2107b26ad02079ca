/*
 * Holds the background-music sound handles, indexed by GAME constants and filled by Load from the
 * sound folder. Play first calls Stop on the whole table and then starts the chosen track on loop,
 * so tracks started through Play do not overlap.
 */
namespace baloon
{
    class BGM
    {

        int[] iＢＧＭＳＨ = new int[GAME.IＢＧＭＳＨ最大数];         //ＢＧＭサウンドハンドル


        //＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿
        //
        //　機  能：サウンドハンドルの読み込み
        //
        //＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿
        public void Load()
        {
            iＢＧＭＳＨ[GAME.IＢＧＭ＿ステージ１] = DxLibDLL.DX.LoadSoundMem("sound\\baloon_satge.ogg");
        }

        //＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿
        //
        //　機  能：再生
        //
        //＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿
        public void Play(int iＢＧＭ番号)
        {
            //再生前にすべてのＢＧＭを止める
            Stop();
     
            DxLibDLL.DX.PlaySoundMem(iＢＧＭＳＨ[ iＢＧＭ番号 ] , DxLibDLL.DX.DX_PLAYTYPE_LOOP);
        }

        //＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿
        //
        //　機  能：全て停止
        //
        //＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿
        public void Stop()
        {
            for ( int cnt = 0; cnt < GAME.IＢＧＭＳＨ最大数 ; cnt++ )
            {
                // CheckSoundMem returns 1 only for a handle that is playing, so Stop skips handles
                // that are silent.
                if (DxLibDLL.DX.CheckSoundMem(iＢＧＭＳＨ[cnt]) == 1)
                {
                    DxLibDLL.DX.StopSoundMem(iＢＧＭＳＨ[cnt]);
                }
            }
        }

        //＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿
        //
        //　機  能：指定した音を止める
        //
        //＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿＿
        public void Stop(int iＢＧＭ番号)
        {
            DxLibDLL.DX.StopSoundMem(iＢＧＭＳＨ[iＢＧＭ番号]);
        }

    }
}

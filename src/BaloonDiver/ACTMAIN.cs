/*
 * Runs one round as a frame loop over iゲーム状態. The start event leads to positioning, a start count
 * and play, and play can pause. Touching the ground in play calls Landing, which starts either the
 * clear event, ending in the results, or the game over menu. Each frame waits out the frame time,
 * counts frames per second, reads edge input, runs the current state, draws and plays the sounds
 * marked during the frame. ActMain returns 0 from the results, 1 or 2 from the menus, and -1 when
 * the window closes or Escape is held.
 */
using System;

using DxLibDLL;

namespace baloon
{
	partial class GAME
	{
//----------------------------------------------------------------------------
//	アクション定数設定
//----------------------------------------------------------------------------
//	着地関係：砂漠への着地はこの速度以下で通常、高速、超高速着地、超高速を超えるとゲームオーバー
		private const double D通常着地速度 = 20;
		/// <summary>
		/// A desert landing at 35 passes 20 but not 50 and is a fast one; anything over 100 is game
		/// over.
		/// </summary>
		private const double D高速着地速度 = 50;
		private const double D超高速着地速度 = 100;
//	ランク関係：0が最高、境界を一つ超えるごとに一つ下がり、5が最低
		private const int Iランク数 = 6;
		/// <summary>
		/// GetRank reads these: a time of 50 seconds passes 20, 30 and 45 and gets rank 3.
		/// </summary>
		private static double[] D時間ランク境界 = {20, 30, 45, 60, 90};		//秒、短いほど良い
		private static double[] D最終速ランク境界 = {5, 10, 20, 35, 50};		//着地速度、遅いほど良い
		/// <summary>
		/// A top speed of 120 passes three boundaries, which Landing turns into rank 5 - 3 = 2.
		/// </summary>
		private static double[] D最高速ランク境界 = {40, 70, 100, 130, 160};	//最高速度、速いほど良い（逆順で数える）
//	得点関係：着地の種類（IＣイベント＿...の順）ごとの点と、ランク一つごとの点
		private static int[] I着地スコア = {10000, 50000, 3000, 3000, 1000, 5000};
		private const int Iランクスコア = 1000;
//----------------------------------------------------------------------------
//	アクション処理
//----------------------------------------------------------------------------
		private static int ActMain()
		{
			bool bGameRenzoku = false;
			int iRuteateNo = 0;
			
			i現在時刻 = DX.GetNowCount();
			while(DX.ProcessMessage() == 0 && DX.CheckHitKey(DX.KEY_INPUT_ESCAPE) == 0)
			{
				while(DX.GetNowCount() - i現在時刻 < D１フレーム時間) ;
				i現在時刻 = DX.GetNowCount();
				if(i現在時刻 - iＦＰＳ計測時刻 >= 1000)
				{
					iＦＰＳ = iＦＰＳカウンタ;
					iＦＰＳカウンタ = 0;
					iＦＰＳ計測時刻 = i現在時刻;
				}
				int iInput = DX.GetJoypadInputState(DX.DX_INPUT_KEY_PAD1);
				// Only buttons down now but not in the last frame count, so a held button acts
				// once: 0x10 before and 0x11 now give 0x01.
				iエッジ入力 = iInput & (~i入力);
				i入力 = iInput;
				bool b決定 = (iエッジ入力 & kcキーコンフィグ.iキー[Iキー＿決定]) != 0;
				
				if(iゲーム状態 == I状態＿イベント)
				{
					EventMain(b決定);
					// The start event leads to positioning, the clear event to the results.
					if(bイベント終了フラグ && iイベント番号 == Iイベント＿スタート)
					{
						iゲーム状態 = I状態＿位置決め;
					}
					else if(bイベント終了フラグ)
					{
						iクリアカウンタ = 0;
						iゲーム状態 = I状態＿ゲームクリア;
					}
				}
				else if(iゲーム状態 == I状態＿位置決め)
				{
					P_SetPoint();
					if(b決定)
					{
						seＳＥ.FlagOn(IＳＥ＿決定);
						i開始カウンタ = 0;
						iゲーム状態 = I状態＿開始カウント;
					}
				}
				else if(iゲーム状態 == I状態＿開始カウント)
				{
					// Play starts before the counter reaches 240, which would draw past the four count images.
					i開始カウンタ++;
					if(i開始カウンタ >= I最大開始カウンタ)
					{
						bgmＢＧＭ.Play(IＢＧＭ＿ステージ１);
						iゲーム状態 = I状態＿プレイ;
					}
				}
				else if(iゲーム状態 == I状態＿プレイ)
				{
					if((iエッジ入力 & kcキーコンフィグ.iキー[Iキー＿ポーズ]) != 0)
					{
						seＳＥ.FlagOn(IＳＥ＿決定);
						MenuInit();
						iゲーム状態 = I状態＿ポーズ;
					}
					else
					{
						P_Act();
						// Every I最大時間カウンタ frames of play add one second, and 60 seconds roll over
						// into a minute; frames spent paused add nothing.
						i時間カウンタ++;
						if(i時間カウンタ >= I最大時間カウンタ)
						{
							i時間カウンタ = 0;
							i時間秒++;
							if(i時間秒 >= 60)
							{
								i時間秒 = 0;
								i時間分++;
							}
						}
						if(plプレイヤー.GetZ() <= 0)
							Landing();
					}
				}
				else if(iゲーム状態 == I状態＿ポーズ)
				{
					MenuMove();
					if(b決定)
					{
						seＳＥ.FlagOn(IＳＥ＿決定);
						if(iカーソル位置 == 0)
						{
							iゲーム状態 = I状態＿プレイ;
						}
						else
						{
							bgmＢＧＭ.Stop();
							iRuteateNo = 1;
							bGameRenzoku = true;
						}
					}
				}
				else if(iゲーム状態 == I状態＿ゲームクリア)
				{
					// Confirm is ignored until the counter reaches its maximum.
					if(iクリアカウンタ < I最大クリアカウンタ)
					{
						iクリアカウンタ++;
					}
					else if(b決定)
					{
						seＳＥ.FlagOn(IＳＥ＿決定);
						iRuteateNo = 0;
						bGameRenzoku = true;
					}
				}
				else if(iゲーム状態 == I状態＿ゲームオーバー)
				{
					if(iオーバーカウンタ < I最大オーバーカウンタ)
					{
						iオーバーカウンタ++;
					}
					else
					{
						MenuMove();
						if(b決定)
						{
							// Retry returns 2 for a new round, the title 1.
							seＳＥ.FlagOn(IＳＥ＿決定);
							iRuteateNo = (iカーソル位置 == 0) ? 2 : 1;
							bGameRenzoku = true;
						}
					}
				}
				
				DrawActScreen();
				
				seＳＥ.Play();
				
				iＦＰＳカウンタ ++;
				
				// Returning only after drawing and SE.Play lets the confirm sound marked this
				// frame still play.
				if(bGameRenzoku)
					return iRuteateNo;
			}
			return -1;
		}
//----------------------------------------------------------------------------
//	ポーズ・ゲームオーバーの二択メニュー
//----------------------------------------------------------------------------
		private static void MenuInit()
		{
			iカーソル位置 = 0;
			i最大カーソル位置 = 1;
		}
		
		private static void MenuMove()
		{
			// With two entries the cursor wraps: down from 1 gives 0, and up from 0 gives 1.
			if((iエッジ入力 & DX.PAD_INPUT_DOWN) != 0)
			{
				iカーソル位置++;
				if(iカーソル位置 > i最大カーソル位置)
					iカーソル位置 = 0;
				seＳＥ.FlagOn(IＳＥ＿セレクト);
			}
			if((iエッジ入力 & DX.PAD_INPUT_UP) != 0)
			{
				iカーソル位置--;
				if(iカーソル位置 < 0)
					iカーソル位置 = i最大カーソル位置;
				seＳＥ.FlagOn(IＳＥ＿セレクト);
			}
		}
//----------------------------------------------------------------------------
//	イベント処理
//----------------------------------------------------------------------------
		private static void EventMain(bool b決定)
		{
			// A key wait ends with the confirm button; the script goes on after its "B".
			if(bキーウェイトフラグ)
			{
				if(b決定)
				{
					seＳＥ.FlagOn(IＳＥ＿決定);
					bキーウェイトフラグ = false;
				}
				return;
			}
			// One character appears every I文字表示時間 frames.
			i文字表示カウンタ++;
			if(i文字表示カウンタ < I文字表示時間)
				return;
			i文字表示カウンタ = 0;
			
			// Commands take no time: the script is read on until one character is shown, a key wait
			// starts or the event ends.
			while(i参照行位置 < as文章.Count)
			{
				string s行 = (string)as文章[i参照行位置];
				if(s行.StartsWith("G"))
				{
					iイベントＣタイプ = int.Parse(s行.Substring(1));
					i参照行位置++;
					continue;
				}
				if(i参照文字位置 >= s行.Length)
				{
					i参照行位置++;
					i参照文字位置 = 0;
					Kaigyou();
					continue;
				}
				char c文字 = s行[i参照文字位置];
				i参照文字位置++;
				// The letters '@', 'C', 'B' and 'E' are read as commands, so they never show as
				// text.
				if(c文字 == '@' || c文字 == 'C')
					continue;
				if(c文字 == 'B')
				{
					bキーウェイトフラグ = true;
					return;
				}
				if(c文字 == 'E')
					break;
				// When the text buffer's line is full, the cursor moves to a new line before the
				// character is added.
				if(i描画カーソルＸ >= Iテキストバッファ幅)
					Kaigyou();
				sテキストバッファ[i描画カーソルＹ] += c文字;
				i描画カーソルＸ++;
				return;
			}
			// Reached by an 'E' or by running out of lines.
			bイベント終了フラグ = true;
		}
//----------------------------------------------------------------------------
//	着地判定
//----------------------------------------------------------------------------
		private static void Landing()
		{
			double dＸ = plプレイヤー.GetX();
			double dＹ = plプレイヤー.GetY();
			double d速度 = plプレイヤー.GetSpeed();
			
			bgmＢＧＭ.Stop();
			// The gem, the lake and the pyramid take her whatever her speed; the desert judges it.
			if(FUNC.HitCheckRR(dＸ, dＹ, IＰＣ実ＨサイズＸ, IＰＣ実ＨサイズＹ, iサウンドジェムＸ, iサウンドジェムＹ, IＳＧＨサイズ, IＳＧＨサイズ))
				iクリアイベント番号 = IＣイベント＿ＳＧゲット;
			else if(FUNC.HitCheckRR(dＸ, dＹ, IＰＣ実ＨサイズＸ, IＰＣ実ＨサイズＹ, I湖Ｘ, I湖Ｙ, I湖Ｈサイズ, I湖Ｈサイズ))
				iクリアイベント番号 = IＣイベント＿湖;
			else if(FUNC.HitCheckRR(dＸ, dＹ, IＰＣ実ＨサイズＸ, IＰＣ実ＨサイズＹ, IピラミッドＸ, IピラミッドＹ, IピラミッドＨサイズ, IピラミッドＨサイズ))
				iクリアイベント番号 = IＣイベント＿ピラミッド;
			else if(d速度 <= D通常着地速度)
				iクリアイベント番号 = IＣイベント＿通常着地;
			else if(d速度 <= D高速着地速度)
				iクリアイベント番号 = IＣイベント＿高速着地;
			else if(d速度 <= D超高速着地速度)
				iクリアイベント番号 = IＣイベント＿超高速着地;
			else
			{
				iオーバーカウンタ = 0;
				MenuInit();
				iゲーム状態 = I状態＿ゲームオーバー;
				return;
			}
			
			i時間ランク = GetRank(i時間分 * 60 + i時間秒, D時間ランク境界);
			i最終速ランク = GetRank(d速度, D最終速ランク境界);
			i最高速ランク = Iランク数 - 1 - GetRank(plプレイヤー.GetMaxSpeed(), D最高速ランク境界);
			// Each rank short of the worst adds 1000: ranks 3, 1 and 2 give (15 - 6) * 1000 = 9000
			// on top of the landing's points.
			ScoreAdd(I着地スコア[iクリアイベント番号] + ((Iランク数 - 1) * 3 - i時間ランク - i最終速ランク - i最高速ランク) * Iランクスコア);
			
			bクリアフラグ = true;
			iイベント番号 = Iイベント＿ゲームクリア;
			EventInit();
			// From the next frame ActMain runs EventMain on the clear event.
			iゲーム状態 = I状態＿イベント;
		}
		
		/// <summary>
		/// The number of boundaries the value passes: 0 below the first, 5 past the last.
		/// </summary>
		private static int GetRank(double d値, double[] d境界)
		{
			int iランク = 0;
			// The comparison is strict, so a value on a boundary stays below it: exactly 20
			// seconds is rank 0.
			while(iランク < d境界.Length && d値 > d境界[iランク])
				iランク++;
			return iランク;
		}
	}
}

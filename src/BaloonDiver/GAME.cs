/*
 * Core of the balloon-diving game: it holds the screen, map, physics, resource-index and state
 * constants, the static state that the menus and the action scene share, and the program's entry
 * point. Main starts DX Library, loads every graphic and sound through GAMELoad and KeyConfigInit,
 * and then loops on the title menu, whose return value picks a game, the map editor, key
 * configuration or exit. A game run calls ActInit, which loads a map, places the sound gem and
 * starts the opening event through EventInit, before ActMain runs. Input edges, the shared cursor,
 * the frame timer and the FPS counter are static fields reused by every menu loop. A -1 from any
 * init or main step ends the program through DxLib_End.
 */
using System;

using DxLibDLL;

namespace baloon
{
	partial class GAME
	{
//----------------------------------------------------------------------------
//	定数設定
//----------------------------------------------------------------------------
//	ウインドウ関係
		public const int Iウインドウ幅 = 800;
		public const int Iウインドウ高 = 600;
//	画面関係
		public const int I枠ベースＸ = 600;
		public const int I枠ベースＹ = 0;
		/// <summary>
		/// The play area fills the left 600×600 pixels of the 800×600 window; the frame image at
		/// I枠ベースＸ covers the remaining 200-pixel strip, where DrawActScreen draws time, speed and
		/// altitude.
		/// </summary>
		public const int I画面幅	 = 600;
		public const int I画面高	 = 600;
//	マップ関係
		public const int Iチップサイズ	= 60;
		/// <summary>
		/// Ten chips of 60 pixels span the 600-pixel play area on each axis, so a pixel coordinate
		/// divided by Iチップサイズ gives a column or row from 0 to 9.
		/// </summary>
		public const int Iマップ幅		= 10;
		public const int Iマップ高		= 10;
		public const int Iマップ層		= 10;
		public const int IマップベースＸ	= 0;
		public const int IマップベースＹ	= 0;
//	ウインドウ関係
		public const int I窓ベースＸ	= 25;
		public const int I窓ベースＹ	= 20;
//	ブロック関係
		public const int Iブロック最大数 = 11;
//	得点計算関係
		public const int I高度計長 = 300;
//	プレイヤー関係
		public const int IＰＣサイズ = 64;
		public const int IＰＣＨサイズ = 32;
		public const int IＰＣ実ＨサイズＸ = 16;
		public const int IＰＣ実ＨサイズＹ = 30;
		public const double DＰ移動速度 = 2;
//	高度関係
		public const int I高度 = 99999;
		/// <summary>
		/// Altitude 0..99999 is split into ten layers of (99999 + 1) / 10 = 10000 units each, so an
		/// altitude of 45000 falls in layer 4.
		/// </summary>
		public const int I層長 = (I高度 + 1) / Iマップ層;
//	重力関係
		public const double D重力加速度 = 1.0 / 60.0 * 9.8;
		public const double D最低落下速度 = 5;
		public const double D風速 = 1.5;
//	風船関係
		public const int I風船Ｈサイズ = 16;
		/// <summary>
		/// Per-balloon offsets from the player's centre, one pair per entry of I風船Ｘ and I風船Ｙ; both
		/// arrays have I最大風船数 (5) entries.
		/// </summary>
		public static int[] I風船Ｘ = {0, 19, -19, 11, -11};
		public static int[] I風船Ｙ = {-20, -6, -6, 16, 16};
		public const int I最大風船数 = 5;
		public const int I最大風船カウンタ = 60;
		public const double D風船増加加速度 = 0.018;
//	湖関係
		public const int I湖Ｈサイズ = 50;
		/// <summary>
		/// The lake is centred at (150, 150) with half size 50, covering 100..200 on both axes, the
		/// same square ActInit keeps the sound gem out of.
		/// </summary>
		public const int I湖Ｘ = 150;
		public const int I湖Ｙ = 150;
//	スフィンクスピラミッド関係
		public const int IピラミッドＨサイズ = 50;
		/// <summary>
		/// The pyramid is centred at (450, 450), covering 400..500 on both axes with its half size
		/// of 50, the second square ActInit rejects for the gem.
		/// </summary>
		public const int IピラミッドＸ = I画面幅 - 150;
		public const int IピラミッドＹ = I画面高 - 150;
//	サウンドジェム関係
		public const int IＳＧＨサイズ = 16;
//	対象定数
		private static string[] Sマップモード名 = {"通常", "ユーザー"};
		/// <summary>
		/// Indexed by i難易度; DrawActScreen shows map blocks, speed and altitude at index 0, only
		/// speed at index 1, and neither at index 2.
		/// </summary>
		private static string[] S難易度名 = {"ＥＡＳＹ", "ＮＯＭＡＬ", "ＨＡＲＤ"};
//----------------------------------------------------------------------------
//	静的定数
//----------------------------------------------------------------------------
		private const int Iマップモード数 = 2;
		private const int I難易度数 = 3;

		/// <summary>
		/// Digit widths passed to NumDraw; values with more digits lose their leading digits on
		/// screen.
		/// </summary>
		private const int I速度桁数 = 5;
		private const int I高度桁数 = 5;
		private const int Iスコア桁数 = 8;
		private const int I分桁数 = 2;
		private const int I秒桁数 = 2;
		private const int I秒以下桁数 = 2;
		
		/// <summary>
		/// Four count images of 60 frames each; DrawActScreen picks iカウントＧＨ[i開始カウンタ / 60], so the
		/// counter must stay below 240 to keep the index within 0..3.
		/// </summary>
		public const int I最大開始カウンタ = 240;
		public const int I最大時間カウンタ = 60;
		private const int I最大オーバーカウンタ = 60;
		/// <summary>
		/// 240 frames for the result screen: time appears after 60, final speed after 120, top
		/// speed after 180, and the prompt at 240.
		/// </summary>
		private const int I最大クリアカウンタ = 60 * 4;

		private const int Iテキストバッファ幅 = 25;
		/// <summary>
		/// Five visible text lines; Kaigyou scrolls the buffer up once the cursor passes the last
		/// one.
		/// </summary>
		private const int Iテキストバッファ高 = 5;
		private const int I文字表示時間 = 3;
		private const int I点滅時間 = 10;
		
		private const int Iフォントサイズ = 16;

		/// <summary>
		/// number.png is a strip of ten 10×15 digit images, cut apart in GAMELoad.
		/// </summary>
		private const int I数値画像幅 = 10;
		private const int I数値画像高 = 15;
		
		/// <summary>
		/// Slot indexes passed to the BGM and SE objects and into the graphic handle arrays below.
		/// </summary>
		public const int IＢＧＭＳＨ最大数 = 2;
		public const int IＢＧＭ＿ステージ１ = 0;
		public const int IＳＥＳＨ最大数 = 10;
		public const int IＳＥ＿セレクト = 0;
		public const int IＳＥ＿決定 = 1;
		public const int IＳＥ＿風船膨張 = 2;
		public const int IＳＥ＿風船破裂 = 3;
		public const int IＧＨ汎＿タイトル = 0;
		public const int IＧＨ汎＿汎用窓 = 1;
		public const int IＧＨ汎＿枠 = 2;
		public const int IＧＨ汎＿結果窓 = 3;
		public const int IＧＨ汎＿カーソル = 4;
		public const int IＧＨ背＿砂漠 = 0;
		public const int IＧＨ背＿湖 = 1;
		public const int IＧＨ背＿ピラミッド = 2;
		public const int IＧＨ背＿ＳＧ = 3;
		public const int IＧＨ表情＿笑顔 = 0;
		public const int IＧＨ表情＿得意 = 1;
		public const int IＧＨ表情＿動揺 = 2;
		/// <summary>
		/// Block ids stored in the map: 0 is empty, 1 to 8 are the eight wind directions, 9 and 10
		/// the rise and fall tiles; GAMELoad loads block1.png to block10.png for ids 1 to 10.
		/// </summary>
		public const int IＢＬ＿空 = 0;
		public const int IＢＬ＿上 = 1;
		public const int IＢＬ＿右上 = 2;
		public const int IＢＬ＿右 = 3;
		public const int IＢＬ＿右下 = 4;
		public const int IＢＬ＿下 = 5;
		public const int IＢＬ＿左下 = 6;
		public const int IＢＬ＿左 = 7;
		public const int IＢＬ＿左上 = 8;
		public const int IＢＬ＿上昇 = 9;
		public const int IＢＬ＿下降 = 10;
		// Player.cs names the eight wind tiles as below.
		public const int PARAM_WINDUP = IＢＬ＿上;
		public const int PARAM_WINDUP_RIGHT = IＢＬ＿右上;
		public const int PARAM_WINDRIGHT = IＢＬ＿右;
		public const int PARAM_WINDDOWN_RIGHT = IＢＬ＿右下;
		public const int PARAM_WINDDOWN = IＢＬ＿下;
		public const int PARAM_WINDDOWN_LEFT = IＢＬ＿左下;
		public const int PARAM_WINDLEFT = IＢＬ＿左;
		public const int PARAM_WINDUP_LEFT = IＢＬ＿左上;
		/// <summary>
		/// Clear event numbers also index iクリアＧＨ, which holds six images for ids 0 to 5.
		/// </summary>
		private const int IＣイベント＿通常着地 = 0;
		private const int IＣイベント＿ＳＧゲット = 1;
		private const int IＣイベント＿湖 = 2;
		private const int IＣイベント＿ピラミッド = 3;
		private const int IＣイベント＿超高速着地 = 4;
		private const int IＣイベント＿高速着地 = 5;
		/// <summary>
		/// Event numbers select the script built by EventInit, and the I状態 values are stored in
		/// iゲーム状態; the clear event and clear state share the value 80.
		/// </summary>
		private const int Iイベント＿スタート = 0;
		private const int Iイベント＿ゲームクリア = 80;
		private const int I状態＿イベント = 1;
		private const int I状態＿位置決め = 2;
		private const int I状態＿開始カウント = 3;
		private const int I状態＿プレイ = 4;
		private const int I状態＿ポーズ = 70;
		private const int I状態＿ゲームクリア = 80;
		private const int I状態＿ゲームオーバー = 90;
		
		/// <summary>
		/// Slot indexes into kcキーコンフィグ.iキー, whose entries are pad bit masks tested against iエッジ入力.
		/// </summary>
		public const int Iキー＿決定 = 0; //Ａボタン
		public const int Iキー＿キャンセル = 1; //Ｘボタン
		public const int Iキー＿逆送り = 2; //Ｌボタン
		public const int Iキー＿順送り = 3; //Ｒボタン
		public const int Iキー＿ページダウン = 4;
		public const int Iキー＿ページアップ = 5;
		public const int Iキー＿ポーズ = 6;
		// KEYCONFIG.cs and MAPEDIT.cs name the key slots as below, and the error result as I_ERROR.
		public const int I_CONFIG_OK = Iキー＿決定;
		public const int I_CONFIG_CANCEL = Iキー＿キャンセル;
		public const int I_CONFIG_REWIND = Iキー＿逆送り;
		public const int I_CONFIG_FORWARD = Iキー＿順送り;
		public const int I_CONFIG_PAGEDOWN = Iキー＿ページダウン;
		public const int I_CONFIG_PAGEUP = Iキー＿ページアップ;
		public const int I_CONFIG_PAUSE = Iキー＿ポーズ;
		public const int I_ERROR = -1;
		
		/// <summary>
		/// State values for the map editor's screens.
		/// </summary>
		public const int IＭＥ状態＿メイン = 1;
		public const int IＭＥ状態＿ＢＬ選択 = 2;
		public const int IＭＥ状態＿メニュー = 9;
		
		public const int I入力時間 = 10;
		/// <summary>
		/// Target frame length of about 16.67 ms, used by the busy-wait at the top of each menu
		/// loop.
		/// </summary>
		public const double D１フレーム時間 = 1000.0 / 60.0;
		
		/// <summary>
		/// Relative paths; Main turns on DX Library archive lookup with the dat extension, so these
		/// folders can also be read from archive files.
		/// </summary>
		public const string S画像フォルダ = "graphic\\";
		public const string S音フォルダ = "sound\\";
		public const string Sデータフォルダ = "data\\";
		
		public const bool Bデバッグモード = false;
//----------------------------------------------------------------------------
//	変数設定
//----------------------------------------------------------------------------
//	ゲーム処理用変数
		public static KEYCONFIG kcキーコンフィグ = new KEYCONFIG();
		/// <summary>
		/// Shared helper objects created once when the class is first used and reused for the whole
		/// program run.
		/// </summary>
		public static BGM bgmＢＧＭ = new BGM();
		public static SE seＳＥ = new SE();
		public static MAPEDIT meマップエディタ = new MAPEDIT();
		
//	グラフィックハンドル
		public static int[] i汎用ＧＨ = new int[10];
		/// <summary>
		/// Handle arrays filled by GAMELoad; i汎用ＧＨ and i背景ＧＨ are indexed by the IＧＨ汎 and IＧＨ背
		/// constants and have spare slots.
		/// </summary>
		public static int[] i背景ＧＨ = new int[10];
		public static int[] iブロックＧＨ = new int [Iブロック最大数];
		/// <summary>
		/// Four rows of two images each, loaded from player11.png to player42.png.
		/// </summary>
		public static int[,] iプレイヤーＧＨ = new int[4,2];
		private static int[] iＰ表情ＧＨ = new int[3];
		public static int[] i風船ＧＨ = new int[I最大風船数];
		public static int[] iクリアＧＨ = new int[6];
		public static int[] iランクＧＨ = new int[6];
		public static int[] iカウントＧＨ = new int[4];
		private static int i数字一括ＧＨ = 0;
		private static int[] i数字ＧＨ = new int[10];

//	ステージマップ
		public static int[,,] iマップデータ = new int[Iマップ高, Iマップ幅, Iマップ層];
		/// <summary>
		/// 0 reads data\Map.csv, 1 copies the map editor's data (see ActInit); changed on the title
		/// screen.
		/// </summary>
		private static int iマップモード = 0;
		private static int i難易度 = 0;

//	プレイヤー関係
		public static PLAYER plプレイヤー = new PLAYER();

//	サウンドジェム関係
		private static int iサウンドジェムＸ = 0;
		/// <summary>
		/// Sound gem pixel position, chosen at random in ActInit for each run.
		/// </summary>
		private static int iサウンドジェムＹ = 0;

//	クリアイベント番号
		private static int iクリアイベント番号 = 0;

//	ランク関係
		private static int i最高速ランク = 0;
		private static int i最終速ランク = 0;
		private static int i時間ランク = 0;

//	カウンタ関係
		private static int i開始カウンタ = 0;

//	イベント関係
		private static int iイベント番号 = 0;
		/// <summary>
		/// Event text state: the script lines, the visible buffer, the drawing cursor and the read
		/// position inside the script, all reset by EventInit.
		/// </summary>
		private static bool bイベント終了フラグ = false;
		/// <summary>
		/// EventInit fills this with script lines; lines made of G plus a number carry an index
		/// from the IＧＨ表情 constants.
		/// </summary>
		private static System.Collections.ArrayList as文章 = new System.Collections.ArrayList();
		private static string[] sテキストバッファ = new string[Iテキストバッファ高];
		private static int  iイベントキャラ = 0;
		private static int  iイベントＣタイプ = 0;
		private static bool bキーウェイトフラグ = false;
		private static int i文字表示カウンタ = 0;
		private static int i点滅カウンタ = 0;
		private static bool b点滅スイッチ = false;
		private static int i描画カーソルＸ = 0;
		private static int i描画カーソルＹ = 0;
		private static int i参照行位置 = 0;
		private static int i参照文字位置 = 0;
		
//	スコア関係
		private static int iスコア = 0;
		private static int iハイスコア = 0;
		private static int i時間分 = 0;
		private static int i時間秒 = 0;
		public static int i時間カウンタ = 0;
		public static int i時間スコア = 0;

//	状態関係
		public static int iゲーム状態 = 0;

//	キー関係
		private static int i入力 = 0;
		/// <summary>
		/// i入力 holds the pad state of this frame, iエッジ入力 only the bits that were up last frame and
		/// are down now: previous 0b0101 and current 0b0110 give 0b0010.
		/// </summary>
		private static int iエッジ入力 = 0; 

//	クリア・オーバー関係
		private static int iオーバーカウンタ = 0;
		public static bool bクリアフラグ = false;
		private static int iクリアカウンタ = 0;

//	タイトル関係
		private static int iカーソル位置 = 0;
		/// <summary>
		/// One cursor is shared by the title, key config, pause and game over menus; each menu sets
		/// its own i最大カーソル位置 and resets the cursor on entry.
		/// </summary>
		private static int i最大カーソル位置 = 0;
		
//	ＦＰＳ
		private static int iＦＰＳ = 0;
		/// <summary>
		/// Frames counted since iＦＰＳ計測時刻; once a second the count is copied to iＦＰＳ.
		/// </summary>
		private static int iＦＰＳカウンタ = 0;
		private static int iＦＰＳ計測時刻 = 0;
		
		/// <summary>
		/// Start time of the current frame in milliseconds from DX.GetNowCount.
		/// </summary>
		private static int i現在時刻 = 0;
//----------------------------------------------------------------------------
//	メインプログラム
//----------------------------------------------------------------------------
		static void Main(string[] args)
		{
			// Set when any step returns -1, which ends the outer loop and the program.
			bool bOwari = false;
			int iTitleReturn = 0;
			int iActReturn = 0;
			int iKeyConfigReturn = 0;
			int iMapEditReturn = 0;

			// Window title, windowed mode and the 800×600 16-bit mode are set before DxLib_Init,
			// which then applies them.
			DX.SetMainWindowText("Baloon Diver");
			DX.ChangeWindowMode(1);
			DX.SetGraphMode(Iウインドウ幅, Iウインドウ高, 16);
			if(DX.DxLib_Init() == -1)
				return;
			// Everything is drawn to the back buffer and shown by ScreenFlip at the end of each
			// draw routine.
			DX.SetDrawScreen(DX.DX_SCREEN_BACK);
			// With VSync wait off, frame pacing comes only from the busy-wait loops on D１フレーム時間.
			DX.SetWaitVSyncFlag(0);	
			
			DX.ChangeFont("ＭＳ ゴシック");
			DX.SetFontSize(Iフォントサイズ);
			// Archive lookup makes the graphic, sound and data folders readable from .dat
			// archives.
			DX.SetUseDXArchiveFlag(DX.TRUE);
			DX.SetDXArchiveExtension("dat");
			
			if(GAMELoad() == -1)
			{
				DX.DxLib_End();
				return;
			}
			if(KeyConfigInit() == -1)
			{
  				DX.DxLib_End();
				return;
			}
			
			// Difficulty starts at index 1; the high score lives only in memory and starts at 0 on
			// each launch.
			i難易度 = 1;
			iハイスコア = 0;
			
			// Each pass shows the loading screen for one second, then the title menu.
			while(true)
			{
				NowLoading();
				TitleInit();
				// TitleMain returns the chosen cursor row: 0 game, 2 map editor, 4 key config, 5
				// exit, or -1 on window close or Escape; rows 1 and 3 only change settings, so
				// they are not returned.
				iTitleReturn = TitleMain();
				if(iTitleReturn == 0)
				{
					// Game loop: every pass rebuilds the run through ActInit; ActMain returning 1
					// goes back to the title, -1 quits, and 0, 2 or any other value starts a new
					// run.
					while(true)
					{
						if(ActInit() == -1)
						{
							bOwari = true;
							break;
						}
						iActReturn = ActMain();
						if(iActReturn == -1)
						{
							bOwari = true;
							break;
						}
						if(iActReturn == 0)
							continue;
						if(iActReturn == 1)
							break;
						if(iActReturn == 2)
							continue;
					}
				}
				else if(iTitleReturn == 2)
				{
					// Editor Init and Main run in order; a -1 from either ends the program, any
					// other result returns to the title.
					NowLoading();
					if(meマップエディタ.Init() == -1)
					{
						bOwari = true;
						break;
					}
					iMapEditReturn = meマップエディタ.Main();
					if(iMapEditReturn == -1)
					{
						bOwari = true;
						break;
					}
				}
				else if(iTitleReturn == 4)
				{
					NowLoading();
					// KeyConfigMain returns 0 after a successful save and -1 on save failure,
					// window close or Escape; -1 ends the program.
					iKeyConfigReturn = KeyConfigMain();
					if(iKeyConfigReturn == -1)
					{
						bOwari = true;
						break;
					}
				}
				else
				{
					// Reached for row 5 and for -1, both of which leave the program.
					break;
				}
				if(bOwari)
					break;
			}
			// Only reached after DxLib_Init succeeded, so shutdown is paired with it.
			DX.DxLib_End();
		}
//----------------------------------------------------------------------------
//	リソースロード
//----------------------------------------------------------------------------
		private static int GAMELoad()
		{
			// The loading message appears before the files load.
			NowLoading();
		
			// Sound objects load first; their slot indexes are the IＢＧＭ and IＳＥ constants.
			bgmＢＧＭ.Load();
			seＳＥ.Load();
				
			i汎用ＧＨ[IＧＨ汎＿タイトル] = DX.LoadGraph(S画像フォルダ + "title.png");
			i汎用ＧＨ[IＧＨ汎＿汎用窓] = DX.LoadGraph(S画像フォルダ + "window.png");
			i汎用ＧＨ[IＧＨ汎＿枠] = DX.LoadGraph(S画像フォルダ + "screen_right.png");
			i汎用ＧＨ[IＧＨ汎＿結果窓] = DX.LoadGraph(S画像フォルダ + "result.png");
			i汎用ＧＨ[IＧＨ汎＿カーソル] = DX.LoadGraph(S画像フォルダ + "cursor.png");
			
			i背景ＧＨ[IＧＨ背＿砂漠] = DX.LoadGraph(S画像フォルダ + "bg_desert.png");
			i背景ＧＨ[IＧＨ背＿湖] = DX.LoadGraph(S画像フォルダ + "bg_lake.png");
			i背景ＧＨ[IＧＨ背＿ピラミッド] = DX.LoadGraph(S画像フォルダ + "bg_pyramid.png");
			i背景ＧＨ[IＧＨ背＿ＳＧ] = DX.LoadGraph(S画像フォルダ + "bg_sg.png");
			

			// Id 0 (empty) gets no image; drawing code skips empty cells.
			iブロックＧＨ[IＢＬ＿空] = 0;
			// Ids 1 to 10 load block1.png to block10.png, so file numbers equal block ids.
			for(int i = 1; i < Iブロック最大数; i++)
			{
				iブロックＧＨ[i] = DX.LoadGraph(S画像フォルダ + "block" + i.ToString() + ".png");
			}
			
			iプレイヤーＧＨ[0,0] = DX.LoadGraph(S画像フォルダ + "player11.png");
			iプレイヤーＧＨ[0,1] = DX.LoadGraph(S画像フォルダ + "player12.png");
			iプレイヤーＧＨ[1,0] = DX.LoadGraph(S画像フォルダ + "player21.png");
			iプレイヤーＧＨ[1,1] = DX.LoadGraph(S画像フォルダ + "player22.png");
			iプレイヤーＧＨ[2,0] = DX.LoadGraph(S画像フォルダ + "player31.png");
			iプレイヤーＧＨ[2,1] = DX.LoadGraph(S画像フォルダ + "player32.png");
			iプレイヤーＧＨ[3,0] = DX.LoadGraph(S画像フォルダ + "player41.png");
			iプレイヤーＧＨ[3,1] = DX.LoadGraph(S画像フォルダ + "player42.png");
			
			iＰ表情ＧＨ[IＧＨ表情＿笑顔] = DX.LoadGraph(S画像フォルダ + "pface_nikkori.png");
			iＰ表情ＧＨ[IＧＨ表情＿得意] = DX.LoadGraph(S画像フォルダ + "pface_ehhen.png");
			iＰ表情ＧＨ[IＧＨ表情＿動揺] = DX.LoadGraph(S画像フォルダ + "pface_awaawa.png");
				
			for(int i = 0; i < I最大風船数; i++)
			{
				// Balloon images are numbered from 1 in file names and from 0 in the array.
				i風船ＧＨ[i] = DX.LoadGraph(S画像フォルダ + "baloon" + (i + 1).ToString() + ".png");
			}
			
			for(int i = 0; i < 6; i++)
			{
				// clearpic1 to clearpic6 map to clear events 0 to 5; the rank images follow the
				// same numbering.
				iクリアＧＨ[i] = DX.LoadGraph(S画像フォルダ + "clearpic" + (i + 1).ToString() + ".png");
			}
			
			for(int i = 0; i < 6; i++)
			{
				iランクＧＨ[i] = DX.LoadGraph(S画像フォルダ + "rank" + (i + 1).ToString() + ".png");
			}
			
			iカウントＧＨ[0] = DX.LoadGraph(S画像フォルダ +"count1.png");
			iカウントＧＨ[1] = DX.LoadGraph(S画像フォルダ +"count2.png");
			iカウントＧＨ[2] = DX.LoadGraph(S画像フォルダ +"count3.png");
			iカウントＧＨ[3] = DX.LoadGraph(S画像フォルダ +"count4.png");
			i数字一括ＧＨ = DX.LoadGraph(S画像フォルダ +"number.png");
			for(int i = 0; i < 10; i++)
			{
				// Digit i is cut from x = i × 10 of the strip: digit 7 comes from x 70..79. The
				// cut images refer to i数字一括ＧＨ, which stays loaded.
				i数字ＧＨ[i] = DX.DerivationGraph(i * I数値画像幅,0 , I数値画像幅, I数値画像高, i数字一括ＧＨ);
			}
			
			// Handle values from LoadGraph are not checked here, so this result is 0.
			return 0;
		}
//----------------------------------------------------------------------------
//	ＮＯＷ　ＬＯＡＤＩＮＧ
//----------------------------------------------------------------------------
		private static void NowLoading()
		{
			// Draws the message, flips it to screen and blocks for 1000 ms on every call.
			DX.ClearDrawScreen();
			DX.DrawString(550, 580, "ＮＯＷ　ＬＯＡＤＩＮＧ．．．", DX.GetColor(255, 255, 255));
			DX.ScreenFlip();
			DX.WaitTimer(1000);
		}
//----------------------------------------------------------------------------
//	タイトル時処理
//----------------------------------------------------------------------------
		private static void TitleInit()
		{
		}
		
		private static int TitleMain()
		{
			bool bGameRenzoku = false;
			int iRuteateNo = 0;
			
			// Six rows, 0 to 5, match the six strings drawn by DrawTitleScreen.
			i最大カーソル位置 = 5;
			iカーソル位置 = 0;
			
			i現在時刻 = DX.GetNowCount();
			// Ends on window close or Escape, giving -1. Each pass first spins until about 16.67
			// ms have passed: from 1000 ms it spins through 1016 and continues at 1017.
			while(DX.ProcessMessage() == 0 && DX.CheckHitKey(DX.KEY_INPUT_ESCAPE) == 0)
			{
				while(DX.GetNowCount() - i現在時刻 < D１フレーム時間) ;
				i現在時刻 = DX.GetNowCount();
				// Once a full second has passed, the frames counted so far become the shown FPS
				// value.
				if(i現在時刻 - iＦＰＳ計測時刻 >= 1000)
				{
					iＦＰＳ = iＦＰＳカウンタ;
					iＦＰＳカウンタ = 0;
					iＦＰＳ計測時刻 = i現在時刻;
				}
				int iInput = DX.GetJoypadInputState(DX.DX_INPUT_KEY_PAD1);
				// Edges are used for menu moves, so holding a direction moves the cursor one row
				// only.
				iエッジ入力 = iInput & (~i入力);
				i入力 = iInput;
				
				if((iエッジ入力 & DX.PAD_INPUT_DOWN) != 0)
				{
					// Down wraps past the last row to 0 and up wraps from 0 to the last row.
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
				if((iエッジ入力 & DX.PAD_INPUT_LEFT) != 0)
				{
					// Left and right change a setting only on row 1 (difficulty) or row 3 (map
					// mode), wrapping within the counts.
					if(iカーソル位置 == 1)
					{
						i難易度--;
						if(i難易度 < 0)
							i難易度 = I難易度数 - 1;
							
						seＳＥ.FlagOn(IＳＥ＿セレクト);
					}
					else if(iカーソル位置 == 3)
					{
						iマップモード--;
						if(iマップモード < 0)
							iマップモード = Iマップモード数 - 1;
							
						seＳＥ.FlagOn(IＳＥ＿セレクト);
					}
				}
				if((iエッジ入力 & DX.PAD_INPUT_RIGHT) != 0)
				{
					if(iカーソル位置 == 1)
					{
						i難易度++;
						if(i難易度 > I難易度数 - 1)
							i難易度 = 0;
							
						seＳＥ.FlagOn(IＳＥ＿セレクト);
					}
					else if(iカーソル位置 == 3)
					{
						iマップモード++;
						if(iマップモード > Iマップモード数 - 1)
							iマップモード = 0;
							
						seＳＥ.FlagOn(IＳＥ＿セレクト);
					}
				}
				
				// The decide key is read through the configured bit mask; on rows 1 and 3 it does
				// nothing.
				if((iエッジ入力 & kcキーコンフィグ.iキー[Iキー＿決定]) != 0)
				{
					if(iカーソル位置 != 1 && iカーソル位置 != 3)
					{
						seＳＥ.FlagOn(IＳＥ＿決定);
						iRuteateNo = iカーソル位置;
						bGameRenzoku = true;
					}
				}
					
				DrawTitleScreen();
				
				// Sound requests set by FlagOn during this frame are played after drawing.
				seＳＥ.Play();
				
				iＦＰＳカウンタ ++;
				
				// The return happens after the frame is drawn and its sounds played.
				if(bGameRenzoku)
					return iRuteateNo;
			}
			return -1;
		}
		
		private static void DrawTitleScreen()
		{
			DX.ClearDrawScreen();
			DX.DrawGraph(100, I窓ベースＹ, i汎用ＧＨ[IＧＨ汎＿タイトル], DX.FALSE);
			DX.DrawString(320, 400, "ゲームスタート", DX.GetColor(255, 255, 255));
			DX.DrawString(320, 430, "　難易度：" + S難易度名[i難易度], DX.GetColor(255, 255, 255));
			DX.DrawString(320, 460, "マップエディット", DX.GetColor(255, 255, 255));
			DX.DrawString(320, 490, "　マップ：" + Sマップモード名[iマップモード], DX.GetColor(255, 255, 255));
			DX.DrawString(320, 520, "キーコンフィグ", DX.GetColor(255, 255, 255));
			DX.DrawString(320, 550, "終了", DX.GetColor(255, 255, 255));
			// Rows are 30 pixels apart from y 400, so the arrow sits at 400 + 30 × row; IＰＣ実ＨサイズＹ
			// provides that 30.
			DX.DrawString(290, 400 + IＰＣ実ＨサイズＹ * iカーソル位置, "⇒", DX.GetColor(255, 255, 255));
			
			DX.ScreenFlip();
		}
//----------------------------------------------------------------------------
//	キーコンフィグ初期化
//----------------------------------------------------------------------------
		private static int KeyConfigInit()
		{
			if(kcキーコンフィグ.init() == -1)
				return -1;

			return 0;
		}
//----------------------------------------------------------------------------
//	キーコンフィグ処理
//----------------------------------------------------------------------------
		private static int KeyConfigMain()
		{
			bool bGameRenzoku = false;
			int iRuteateNo = 0;
			
			// With N configurable keys, rows 0 to N-1 are keys, row N restores defaults and row
			// N+1 saves and returns, so the last row is N+1.
			i最大カーソル位置 = kcキーコンフィグ.GetValidKeyNum() + 1;
			iカーソル位置 = 0;
			
			i現在時刻 = DX.GetNowCount();
			while(DX.ProcessMessage() == 0 && DX.CheckHitKey(DX.KEY_INPUT_ESCAPE) == 0)
			{
				while(DX.GetNowCount() - i現在時刻 < D１フレーム時間) ;
				// Same frame pacing and FPS count as TitleMain.
				i現在時刻 = DX.GetNowCount();
				if(i現在時刻 - iＦＰＳ計測時刻 >= 1000)
				{
					iＦＰＳ = iＦＰＳカウンタ;
					iＦＰＳカウンタ = 0;
					iＦＰＳ計測時刻 = i現在時刻;
				}
				int iInput = DX.GetJoypadInputState(DX.DX_INPUT_KEY_PAD1);
				iエッジ入力 = iInput & (~i入力);
				i入力 = iInput;
				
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
				// On a key row, every bit newly pressed this frame is passed to Set with the row
				// index; the decide sound plays only when Set does not return -1.
				if(iカーソル位置 < kcキーコンフィグ.GetValidKeyNum())
				{
					if(iエッジ入力 != 0)
					{
						if(kcキーコンフィグ.Set(iカーソル位置, iエッジ入力) != -1)
						{
							seＳＥ.FlagOn(IＳＥ＿決定);
						}
					}
				}
				else
				{
					if((iエッジ入力 & kcキーコンフィグ.iキー[Iキー＿決定]) != 0)
					{
						seＳＥ.FlagOn(IＳＥ＿決定);
						// Row N restores the default mapping and stays in the menu.
						if(iカーソル位置 == kcキーコンフィグ.GetValidKeyNum())
						{
							kcキーコンフィグ.Reset();
						}
						else if(iカーソル位置 == kcキーコンフィグ.GetValidKeyNum() + 1)
						{
							// Row N+1 saves; a failed save still leaves the menu but returns -1,
							// which Main treats as fatal.
							if(kcキーコンフィグ.SaveKeyConfigData() == -1)
							{
								iRuteateNo = -1;
							}
							bGameRenzoku = true;
						}
						
					}
				}
				DrawKeyConfigScreen();
				
				seＳＥ.Play();
				
				iＦＰＳカウンタ ++;
				
				if(bGameRenzoku)
					return iRuteateNo;
			}
			// Escape or window close also returns -1 and ends the program.
			return -1;
		}
		
		private static void DrawKeyConfigScreen()
		{
			DX.ClearDrawScreen();
			DX.DrawString(330, 100, "キーコンフィグ", DX.GetColor(255, 255, 255));
			// Each key row shows the button name at x 300 and its number at x 500, 30 pixels apart
			// from y 170, matching the arrow at 675.
			for(int i = 0; i < kcキーコンフィグ.GetValidKeyNum(); i++)
			{
				DX.DrawString(300, 170 + IＰＣ実ＨサイズＹ * i, kcキーコンフィグ.GetButtonName(i), DX.GetColor(255, 255, 255));
				DX.DrawString(500, 170 + IＰＣ実ＨサイズＹ * i, kcキーコンフィグ.GetButtonNo(i).ToString(), DX.GetColor(255, 255, 255));
			}
			DX.DrawString(300, 170 + IＰＣ実ＨサイズＹ * kcキーコンフィグ.GetValidKeyNum(), "初期状態に戻す", DX.GetColor(255, 255, 255));
			DX.DrawString(300, 170 + IＰＣ実ＨサイズＹ * (kcキーコンフィグ.GetValidKeyNum() + 1), "戻る", DX.GetColor(255, 255, 255));
			DX.DrawString(270, 170 + IＰＣ実ＨサイズＹ * iカーソル位置, "⇒", DX.GetColor(255, 255, 255));
			
			DX.ScreenFlip();
		}
//----------------------------------------------------------------------------
//	アクション画面の初期化
//----------------------------------------------------------------------------
		private static int ActInit()
		{
			// Mode 0 reads Map.csv straight into iマップデータ; mode 1 has the editor read its data,
			// then copies all 10 × 10 × 10 cells.
			if(iマップモード == 0)
			{
				if(ReadMapData() == -1)
					return -1;
			}
			else
			{
				if(meマップエディタ.ReadData() == -1)
					return -1;
				for(int i = 0; i < Iマップ層; i++)
				{
					for(int i高 = 0; i高 < Iマップ高; i高++)
					{
						for(int i幅 = 0; i幅 < Iマップ幅; i幅++)
						{
							iマップデータ[i高,i幅,i] = meマップエディタ.iマップデータ[i高,i幅,i]; 
						}
					}
				}
			}
			// The gem gets x and y from DX.GetRand(560) plus 20, that is 20..580, and is redrawn
			// until it lies outside both the lake square 100..200 and the pyramid square 400..500.
			while(true)
			{
				iサウンドジェムＸ = DX.GetRand(560) + I窓ベースＹ;
				iサウンドジェムＹ = DX.GetRand(560) + I窓ベースＹ;
				if((iサウンドジェムＸ >= 100 && iサウンドジェムＸ <= 200 && iサウンドジェムＹ >= 100 && iサウンドジェムＹ <= 200) ||
				   (iサウンドジェムＸ >= 400 && iサウンドジェムＸ <= 500 && iサウンドジェムＹ >= 400 && iサウンドジェムＹ <= 500))
					continue;
				break;
			}

			// The player starts at the centre of the 600×600 play area.
			plプレイヤー.Init(300, 300);
			iクリアイベント番号 = 0;
			i最高速ランク = 0;
			i最終速ランク = 0;
			i時間ランク = 0;
			i開始カウンタ = 0;
			i時間分 = 0;
			i時間秒 = 0;
			i時間カウンタ = 0;
			i時間スコア = 0;
			bクリアフラグ = false;
			// Runs begin in the event state with the start script; EventInit reads iイベント番号, so it
			// must be set first.
			iイベント番号 = Iイベント＿スタート;
			EventInit();
			iゲーム状態 = I状態＿イベント;
			iスコア = 0;
			return 0;
		}
//----------------------------------------------------------------------------
//	イベント初期化
//----------------------------------------------------------------------------
		private static void EventInit()
		{
			// Resets the buffer cursors and script read position before a new script is loaded.
			bイベント終了フラグ = false;
			bキーウェイトフラグ = false;
			i描画カーソルＸ = 0;
			i描画カーソルＹ = 0;
			i参照行位置 = 0;
			i参照文字位置 = 0;
			i文字表示カウンタ = 0;
			
			as文章.Clear();
			// The script depends on iイベント番号 and, for the clear event, on iクリアイベント番号, so both must
			// be set before this call.
			if(iイベント番号 == Iイベント＿スタート)
			{
				as文章.Add("G" + IＧＨ表情＿笑顔.ToString());
				as文章.Add("ダイブ位置を決めて、決定ボタンを押して下さいBE");
			}
			else if(iイベント番号 == Iイベント＿ゲームクリア)
			{
				// One clear script per landing outcome; each script's last line ends in BE.
				if(iクリアイベント番号 == IＣイベント＿ＳＧゲット)
				{
					as文章.Add("G" + IＧＨ表情＿得意.ToString());
					as文章.Add("やったぁ、伝説のサウンドジェムを手に入れました！！B");
					as文章.Add("G" + IＧＨ表情＿笑顔.ToString());
					as文章.Add("@うふふ、嬉しいなB");
					as文章.Add("@ありがとうございますBE");
				}
				else if(iクリアイベント番号 == IＣイベント＿湖)
				{
					as文章.Add("G" + IＧＨ表情＿動揺.ToString());
					as文章.Add("うわぁ、溺れちゃいますB");
					as文章.Add("G" + IＧＨ表情＿笑顔.ToString());
					as文章.Add("@でも、冷たくて気持ちいいなあB");
					as文章.Add("G" + IＧＨ表情＿動揺.ToString());
					as文章.Add("Cサウンドジェムを取り損ねちゃいましたねB");
					as文章.Add("G" + IＧＨ表情＿笑顔.ToString());
					as文章.Add("@次こそはゲットしましょう！BE");
				}
				else if(iクリアイベント番号 == IＣイベント＿ピラミッド)
				{
					as文章.Add("G" + IＧＨ表情＿動揺.ToString());
					as文章.Add("スフィンクスになっちゃいましたB");
					as文章.Add("G" + IＧＨ表情＿笑顔.ToString());
					as文章.Add("@でも、ピラミッドにもお宝が眠ってそうですねB");
					as文章.Add("G" + IＧＨ表情＿動揺.ToString());
					as文章.Add("Cサウンドジェムを取り損ねちゃいましたねB");
					as文章.Add("G" + IＧＨ表情＿笑顔.ToString());
					as文章.Add("@次こそはゲットしましょう！BE");
				}
				else if(iクリアイベント番号 == IＣイベント＿超高速着地)
				{
					as文章.Add("G" + IＧＨ表情＿動揺.ToString());
					as文章.Add("げほっげほっ……。埋まっちゃいましたB");
					as文章.Add("@砂漠でよかったぁ……B");
					as文章.Add("@ちょっと、乱暴すぎですよ！B");
					as文章.Add("G" + IＧＨ表情＿動揺.ToString());
					as文章.Add("Cサウンドジェムを取り損ねちゃいましたねB");
					as文章.Add("G" + IＧＨ表情＿笑顔.ToString());
					as文章.Add("@次こそはゲットしましょう！BE");
				}
				else if(iクリアイベント番号 == IＣイベント＿高速着地)
				{
					as文章.Add("G" + IＧＨ表情＿動揺.ToString());
					as文章.Add("いてて、お尻がちょっと痛いですB");
					as文章.Add("G" + IＧＨ表情＿得意.ToString());
					as文章.Add("@もっと優しく着地させて下さいねB");
					as文章.Add("G" + IＧＨ表情＿動揺.ToString());
					as文章.Add("Cサウンドジェムを取り損ねちゃいましたねB");
					as文章.Add("G" + IＧＨ表情＿笑顔.ToString());
					as文章.Add("@次こそはゲットしましょう！BE");
				}
				else if(iクリアイベント番号 == IＣイベント＿通常着地)
				{
					as文章.Add("G" + IＧＨ表情＿得意.ToString());
					as文章.Add("えへへ、１００点満点の着地ですねB");
					as文章.Add("G" + IＧＨ表情＿動揺.ToString());
					as文章.Add("Cでも、サウンドジェムを取り損ねちゃいましたねB");
					as文章.Add("G" + IＧＨ表情＿笑顔.ToString());
					as文章.Add("@次こそはゲットしましょう！BE");
				}
			}
			// All five visible lines are emptied so no text from the previous event remains.
			for(int i = 0; i < Iテキストバッファ高; i++)
			{
				sテキストバッファ[i] = string.Empty; 
			}
			// Face and type start from fixed values; script lines change them as they are read.
			iイベントキャラ = IＧＨ表情＿笑顔;
			iイベントＣタイプ = IＣイベント＿通常着地;
		}
//----------------------------------------------------------------------------
//	プレイヤーメイン
//----------------------------------------------------------------------------
		public static void P_SetPoint()
		{
			// Held input (i入力, not edges) gives -1, 0 or +1 per axis each frame; pressing both
			// keys of a pair cancels to 0.
			int iX = 0;
			int iY = 0;
			
			if((i入力 & DX.PAD_INPUT_UP) != 0)
			{
				iX--;
			}
			if((i入力 & DX.PAD_INPUT_DOWN) != 0)
			{
				iX++;
			}
			if((i入力 & DX.PAD_INPUT_LEFT) != 0)
			{
				iY--;
			}
			if((i入力 & DX.PAD_INPUT_RIGHT) != 0)
			{
				iY++;
			}
			
			plプレイヤー.MoveXY(iX, iY);
		}
		
		public static void P_Act()
		{
			// Per frame: wind drift, steering, vertical movement, then balloon actions on newly
			// pressed decide or cancel, so one press gives one swell or burst.
			plプレイヤー.MoveWindXY();
			P_SetPoint();
			plプレイヤー.MoveZ();
			if((iエッジ入力 & kcキーコンフィグ.iキー[Iキー＿決定]) != 0)
			{
				plプレイヤー.SwellBaloon();
			}
			if((iエッジ入力 & kcキーコンフィグ.iキー[Iキー＿キャンセル]) != 0)
			{
				plプレイヤー.BurstBaloon();
			}
		}
//----------------------------------------------------------------------------
//	マップの属性を取得
//----------------------------------------------------------------------------
		public static int GetChipParam(double wdＸ, double wdＹ, double wdＺ)
		{
			int iＸ = 0;
			int iＹ = 0;
			int iＺ = 0;
			
			// Casting truncates: (125.0, 59.9, 45000) gives column 2, row 0, layer 4, and returns
			// iマップデータ[0, 2, 4]. Positions past the right or bottom edge read as empty.
			iＸ = (int)(wdＸ / Iチップサイズ);
			iＹ = (int)(wdＹ / Iチップサイズ);
			iＺ = (int)(wdＺ / I層長);
			if(iＸ < 0 || iＸ >= Iマップ幅 || iＹ < 0 || iＹ >= Iマップ高)
				return IＢＬ＿空;
			return iマップデータ[iＹ, iＸ, iＺ];
		}
//----------------------------------------------------------------------------
//	得点計算
//----------------------------------------------------------------------------
		public static void ScoreAdd(int i加算スコア)
		{
			// The score is capped at 10^8 - 1 = 99,999,999 to fit the eight digits, and the high
			// score follows whenever it is passed.
			iスコア += i加算スコア;
			if(iスコア >= Math.Pow(10, Iスコア桁数))
			{
				iスコア = (int)(Math.Pow(10, Iスコア桁数) - 1);
			}
			if(iハイスコア < iスコア)
			{
				iハイスコア = iスコア;
			}
		}
//----------------------------------------------------------------------------
//	テキストバッファ改行
//----------------------------------------------------------------------------
		private static void Kaigyou()
		{
			// Moves to the start of the next line; past the last row, lines shift up one, the last
			// line is cleared and the cursor stays on row 4.
			i描画カーソルＹ++;
			i描画カーソルＸ = 0;
			
			if(i描画カーソルＹ >= Iテキストバッファ高)
			{
				for(int i = 1; i < Iテキストバッファ高; i++)
				{
					sテキストバッファ[i - 1] = sテキストバッファ[i];
				}
				sテキストバッファ[Iテキストバッファ高 - 1] = string.Empty;
				i描画カーソルＹ--;
			}
		}
//----------------------------------------------------------------------------
//	描画
//----------------------------------------------------------------------------
		private static void DrawActScreen()
		{
			int iZNo = 0;
			double dbX倍率 = 0;
			int iWidth = 0;
			int iHeight = 0;
			
			DX.ClearDrawScreen();
			
			// Layer shown in EASY mode is the player's altitude / 10000.
			iZNo = (int)(plプレイヤー.GetZ() / I層長);
			// Ground objects scale with depth: (99999 - z) / 99999 is 0 at the top and 1 at ground
			// level; at z = 50000 it is about 0.5, so the lake's half size 50 becomes 25.
			dbX倍率 = (double)(I高度 - plプレイヤー.GetZ()) / I高度;
			// The side frame and desert background come first; lake, pyramid and gem are scaled
			// over the desert.
			DX.DrawGraph(I枠ベースＸ, I枠ベースＹ, i汎用ＧＨ[IＧＨ汎＿枠], DX.TRUE);
			DX.DrawGraph(0, 0, i背景ＧＨ[IＧＨ背＿砂漠], DX.FALSE);
			
			iWidth = (int)(I湖Ｈサイズ * dbX倍率);
			iHeight = (int)(I湖Ｈサイズ * dbX倍率);
			DX.DrawExtendGraph(I湖Ｘ - iWidth, I湖Ｙ - iHeight, I湖Ｘ + iWidth, I湖Ｙ + iHeight, i背景ＧＨ[IＧＨ背＿湖], DX.TRUE);
			
			iWidth = (int)(IピラミッドＨサイズ * dbX倍率);
			iHeight = (int)(IピラミッドＨサイズ * dbX倍率);
			DX.DrawExtendGraph(IピラミッドＸ - iWidth, IピラミッドＹ - iHeight, IピラミッドＸ + iWidth, IピラミッドＹ + iHeight, i背景ＧＨ[IＧＨ背＿ピラミッド], DX.FALSE);
			
			iWidth = (int)(IＳＧＨサイズ * dbX倍率);
			iHeight = (int)(IＳＧＨサイズ * dbX倍率);
			DX.DrawExtendGraph(iサウンドジェムＸ - iWidth, iサウンドジェムＹ - iHeight, iサウンドジェムＸ + iWidth, iサウンドジェムＹ + iHeight, i背景ＧＨ[IＧＨ背＿ＳＧ], DX.TRUE);

			// EASY shows the current layer's blocks at half alpha; blend mode is reset so later
			// drawing is opaque.
			if(i難易度 == 0)
			{
				DX.SetDrawBlendMode(DX.DX_BLENDMODE_ALPHA, 128);
				for(int i = 0; i < Iマップ高; i++)
				{
					for(int j = 0; j < Iマップ幅; j++)
					{
						if(iマップデータ[i, j ,iZNo] != IＢＬ＿空)
						{
							DX.DrawGraph(j * Iチップサイズ, i * Iチップサイズ, iブロックＧＨ[iマップデータ[i, j ,iZNo]], DX.TRUE);
						}
					}
				}
				DX.SetDrawBlendMode(DX.DX_BLENDMODE_NOBLEND, 0);
			}
			
			plプレイヤー.Draw();

			NumDraw(i時間分, 710, 40, I分桁数);
			NumDraw(i時間秒, 740, 40, I秒桁数);

			// Speed is shown for EASY and NOMAL, altitude only for EASY.
			if(i難易度 <= 1)
			{
				NumDraw((int)plプレイヤー.GetSpeed(),710, 100, I速度桁数);
			}
			if(i難易度 == 0)
			{
				NumDraw((int)plプレイヤー.GetZ(),710, 160, I高度桁数);
			}

			if(iゲーム状態 == I状態＿イベント)
			{
				DX.SetDrawBlendMode(DX.DX_BLENDMODE_ALPHA, 128);
				DX.DrawGraph(I窓ベースＸ, I窓ベースＹ, i汎用ＧＨ[IＧＨ汎＿汎用窓], DX.TRUE);
				DX.SetDrawBlendMode(DX.DX_BLENDMODE_NOBLEND, 0);
				if(iイベントキャラ == IＧＨ表情＿笑顔)
				{
					DX.DrawExtendGraph(IＰＣ実ＨサイズＹ, 40, 64 + IＰＣ実ＨサイズＹ, 64 + 40, iＰ表情ＧＨ[iイベントＣタイプ], DX.TRUE);
				}
				// Five buffer lines are drawn 17 pixels apart from y 30.
				for(int i = 0; i < Iテキストバッファ高; i++)
				{
					DX.DrawString(100, IＰＣ実ＨサイズＹ + i * 17, sテキストバッファ[i], DX.GetColor(255, 255, 255));
				}
				// While waiting for a key, ▼ blinks at the text cursor; the switch flips each time
				// the counter passes 10, about every 11 drawn frames.
				if(bキーウェイトフラグ)
				{
					if(i点滅カウンタ > I点滅時間)
					{
						i点滅カウンタ = 0;
						b点滅スイッチ = !b点滅スイッチ;
					}
					i点滅カウンタ++;
					if(b点滅スイッチ)
						DX.DrawString(100 + i描画カーソルＸ * 17, IＰＣ実ＨサイズＹ + i描画カーソルＹ * 17, "▼", DX.GetColor(255, 255, 255));
				}
				if(iイベント番号 == Iイベント＿ゲームクリア)
				{
					DX.DrawGraph(200, 40 + 110, iクリアＧＨ[iクリアイベント番号], DX.FALSE);
				}

			}
			else if(iゲーム状態 == I状態＿開始カウント)
			{
				// Counter 0..59 shows count1, 60..119 count2, up to 180..239 for count4.
				DX.DrawGraph(275, 275, iカウントＧＨ[i開始カウンタ / 60], DX.TRUE);
			}
			else if(iゲーム状態 == I状態＿ポーズ)
			{
				DX.SetDrawBlendMode(DX.DX_BLENDMODE_ALPHA, 128);
				// Half-transparent pause box from x 300 to 500 and y 250 to 350, with two rows 30
				// pixels apart.
				DX.DrawExtendGraph(I高度計長, 250, I高度計長 + 200, 350, i汎用ＧＨ[IＧＨ汎＿汎用窓], DX.TRUE);
				DX.SetDrawBlendMode(DX.DX_BLENDMODE_NOBLEND, 0);
				DX.DrawString(350, 260, "ＰＡＵＳＥ", DX.GetColor(255, 255, 0));
				DX.DrawString(350, 290, "ゲームに戻る", DX.GetColor(255, 255, 255));
				DX.DrawString(350, 320, "タイトルに戻る", DX.GetColor(255, 255, 255));
				DX.DrawString(320, 290 + IＰＣ実ＨサイズＹ * iカーソル位置, "⇒", DX.GetColor(255, 255, 255));
			}
			else if(iゲーム状態 == I状態＿ゲームクリア)
			{
				DX.DrawGraph(200, 40 + 110, iクリアＧＨ[iクリアイベント番号], DX.FALSE);
				DX.SetDrawBlendMode(DX.DX_BLENDMODE_ALPHA, 128);
				DX.DrawExtendGraph(150, 40 + 327, 450, 40 + 517, i汎用ＧＨ[IＧＨ汎＿汎用窓], DX.TRUE);
				DX.SetDrawBlendMode(DX.DX_BLENDMODE_NOBLEND, 0);
				DX.DrawGraph(150, 40 + 327, i汎用ＧＨ[IＧＨ汎＿結果窓], DX.TRUE);
				// Results are revealed in steps as iクリアカウンタ passes 60, 120 and 180 frames.
				if(iクリアカウンタ > 60)
				{
					NumDraw(i時間分, 280, 420, I分桁数);
					NumDraw(i時間秒, 310, 420, I秒桁数);
					// The frame counter (0..59) becomes two fractional digits: 30 frames gives 30
					// × 99 / 60 = 49.
					NumDraw(i時間カウンタ * 99 / 60,340, 420, I秒以下桁数);
					DX.DrawGraph(390, 420, iランクＧＨ[i時間ランク], DX.TRUE);
				}
				if(iクリアカウンタ > 120)
				{
					NumDraw((int)plプレイヤー.GetSpeed(),310, 450, I速度桁数);
					DX.DrawGraph(390, 450, iランクＧＨ[i最終速ランク], DX.TRUE);
				}
				if(iクリアカウンタ > 180)
				{
					NumDraw((int)plプレイヤー.GetMaxSpeed(),310, 480, I速度桁数);
					DX.DrawGraph(390, 480, iランクＧＨ[i最高速ランク], DX.TRUE);
				}
				if(iクリアカウンタ >= I最大クリアカウンタ)
				{
					DX.DrawString(200, 520, "決定キーを押して下さい", DX.GetColor(255, 255, 255));
				}
			}
			else if(iゲーム状態 == I状態＿ゲームオーバー)
			{
				// Options appear only after I最大オーバーカウンタ frames on the game over box.
				DX.DrawBox(190, 250, 410, 350, DX.GetColor(0, 0, 0), DX.TRUE);
				DX.DrawString(215, 260, "ＧＡＭＥ　ＯＶＥＲ", DX.GetColor(255, 255, 0));
				if(iオーバーカウンタ >= I最大オーバーカウンタ)
				{
					DX.DrawString(215, 290, "     リトライ     ", DX.GetColor(255, 255, 255));
					DX.DrawString(215, 320, "     タイトルに戻る", DX.GetColor(255, 255, 255));
					DX.DrawString(225, 290 + IＰＣ実ＨサイズＹ * iカーソル位置, "⇒", DX.GetColor(255, 255, 255));
				}
			}
			
			DX.ScreenFlip();
		}
		
		private static void NumDraw(int i数値, int iＸ, int iＹ, int i最大桁数)
		{
			int i桁数 = 0;
			int i出力 = 0;
			int iPow = 10;
			
			// i桁数 ends as the digit count minus one: for 345, 10 and 100 are ≤ 345, so it becomes
			// 2.
			while(iPow <= i数値)
			{
				i桁数++; 
				iPow *= 10;
			}
			
			for(int i = 0; i < i最大桁数; i++)
			{
				// Digits are drawn from least significant, right to left at x + (i最大桁数 - 1 - i) ×
				// 10; 345 in five digits at x 710 shows 00345. Since the value is divided by 10
				// every step, digits beyond the width are dropped: 123456 shows as 23456.
				if(i > i桁数)
				{
					i出力 = 0;
				}
				else
				{
					i出力 = i数値 % 10;
				}
				DX.DrawGraph(iＸ + ((i最大桁数 - 1) - i) * I数値画像幅, iＹ, i数字ＧＨ[i出力], DX.TRUE);
				i数値 /= 10;
			}
		}
//----------------------------------------------------------------------------
//	マップファイル読み込み
//----------------------------------------------------------------------------
		public static int ReadMapData()
		{
			// Row and layer write positions, advanced as data lines are read.
			int iHeight = 0;
			int iLayer = 0;
			
			//外壁設定
			for(int iL = 0; iL < Iマップ層; iL++)
			{
				for(int iB = 0; iB < Iマップ高; iB++)
				{
					for(int iA = 1; iA < Iマップ幅 - 1; iA++)
					{
						if(iB < Iマップ幅 - 1)
						{
							iマップデータ[iB, iA, iL] = IＢＬ＿空;
						}
					}
				}
			}
			try
			{
				// data\Map.csv is read as Shift_JIS text; both streams are closed by the using
				// blocks, also when an exception is thrown.
				using(System.IO.FileStream fs = new System.IO.FileStream(Sデータフォルダ + "Map.csv", System.IO.FileMode.Open, System.IO.FileAccess.Read))
				using(System.IO.StreamReader sr = new System.IO.StreamReader(fs, System.Text.Encoding.GetEncoding("Shift_JIS")))
				{
			
					//1行ずつ読み込み
					while(sr.Peek() >= 0)
					{
						// Each data line fills one row of ten cells; after ten rows the layer
						// advances, so the 11th data line becomes row 0 of layer 1 and a full map
						// takes 100 data lines.
						string[] sData = sr.ReadLine().Split(',');
						// An empty first field (after quotes are removed) stops reading, and a
						// first field starting with # is skipped as a comment.
						if(sData[0].Replace("\"","") == string.Empty)
							break;
						if(sData[0].Replace("\"","").Substring(0,1) == "#")
							continue;
						for(int i = 0; i < Iマップ幅; i++)
						{
							// Non-numeric fields, lines with fewer than ten fields, or more than
							// 100 data lines throw, and the general catch turns that into a
							// message and -1.
							iマップデータ[iHeight, i, iLayer] = int.Parse(sData[i]);
						}
						iHeight ++;
						if(iHeight > Iマップ高 -1)
						{
							iHeight = 0;
							iLayer++;
						}
					}
				}
			}
            catch (System.IO.FileNotFoundException)
            {
                // A missing file shows a message and returns -1, so ActInit fails and Main ends
                // the program.
                System.Windows.Forms.MessageBox.Show("マップデータ未存在");
                return -1;
            }
	        catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("マップデータ読み込み失敗" + '\n' + e.ToString(), "エラー");
				return -1;
            }
			
			// Rows or layers left unread keep the values already in iマップデータ.
			return 0;
		}
	}
}

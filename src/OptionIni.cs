using System;
using System.IO;

namespace SlideMax {
	
	/// <summary>
	/// INIファイルユーティリティクラス
	/// </summary>
	class OptionIni {
		// オプションの初期情報ファイル名
		private const string INI_FILE_NAME = "./SlideMax.ini";

		/// <summary>
		/// スライドする画像リスト情報を保持するセクション名
		/// </summary>
		public const string SECTION_SLIDE_LIST = "SlidePicureList";

		/// <summary>
		/// スライドする画像ファイル名を収めるキー名
		/// </summary>
		public const string KEY_PIC_PATH = "picpath";

        /// <summary>
        /// 最後に開いた画像ディレクトリを収めるキー名
        /// </summary>
        public const string KEY_APP_DIR = "apppath";

		/// <summary>
		/// アプリケーション起動時のウィンドウサイズを保持するセクション名
		/// </summary>
		public const string SECTION_SIZE = "AppSize";

		/// <summary>
		/// アプリケーションのウィンドウ横幅キー名
		/// </summary>
		public const string KEY_WIDTH = "width";

		/// <summary>
		/// アプリケーションのウィンドウ縦幅キー名
		/// </summary>
		public const string KEY_HEIGHT = "height";

		/// <summary>
		/// スライドの秒数を保持するセクション名
		/// </summary>
		public const string SECTION_SLIDE_TIMER = "SlideTimer";

		/// <summary>
		/// スライドの秒数を収めるキー名
		/// </summary>
		public const string KEY_SEC = "sec";

		/// <summary>
		/// 登録画像をスライドする時の順番(ランダムか昇順か)を
		/// 収めるキー名
		/// </summary>
		public const string KEY_ORDER = "order";

		/// <summary>
		/// 初期値としてのスライドの切り替え秒数
		/// </summary>
		public const int DEFAULT_CHANGE_SEC = 5;

		/// <summary>
		/// 初期値としてのスライド順序の情報を保持する値。
		/// 昇順であることを含意する
		/// </summary>
		public const string ORDER_ASCENDING = "ascending";

		/// <summary>
		/// 初期値としてのスライド順序の情報を保持する値。
		/// ランダムであることを含意する
		/// </summary>
		public const string ORDER_RANDOM = "random";

		/// <summary>
		/// INIファイル操作の実装インスタンス
		/// </summary>
		private IniFile itsOptionIniImpl;

		/// <summary>
		/// OptionIni唯一のインスタンス。クラス変数
		/// </summary>
		private static OptionIni instance = new OptionIni();

		/// <summary>
		/// 唯一のインスタンスを取得する
		/// </summary>
		/// <returns></returns>
		public static OptionIni getInstance() {
			// The single instance is built when the class is first used, and that is when the file
			// gets created and hidden.
			return instance;
		}

		/// <summary>
		/// INIファイル操作の実装インスタンスを取得する
		/// </summary>
		/// <returns></returns>
		private IniFile getImpl() {
			return this.itsOptionIniImpl;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		private OptionIni() {
			// The relative file name resolves against the current working directory, not the
			// executable's folder.
			this.itsOptionIniImpl = new IniFile(INI_FILE_NAME);

			// このインスタンスの生成でINIファイルが存在しなければ、それを作る
			if(File.Exists(OptionIni.INI_FILE_NAME) == false) {
				// An empty file is enough, because every missing key then reads as an empty
				// string.
				using(FileStream inifl = File.Create(OptionIni.INI_FILE_NAME)) {
					if(null != inifl) {
						inifl.Close();
					}
				}
			}

            // INIファイルを隠しファイル属性にする
            DirectoryInfo inifldi = new DirectoryInfo(OptionIni.INI_FILE_NAME);
            // This runs on every construction and adds Hidden to whatever attributes the file
            // already has.
            inifldi.Attributes |= FileAttributes.Hidden;
		}

		/// <summary>
		/// 指定のセクションとキーの値を取得・設定する
		/// </summary>
		/// <param name="section">セクション名</param>
		/// <param name="key">キー名</param>
		/// <returns>指定のセクションとキーの値</returns>
		public string this[string section, string key] {
			get {
				return getImpl()[section, key];
			}

			set {
				getImpl()[section, key] = value;
			}
		}

		/// <summary>
		/// 指定のセクションを削除
		/// </summary>
		/// <param name="section">指定セクション</param>
		public void removeSection(string section) {
			getImpl().removeSection(section);
		}

		/// <summary>
		/// 文字列を数値に変換する。空文字列ならデフォルト値を返す
		/// </summary>
		/// <param name="str">変換する文字列</param>
		/// <param name="defaultValue">デフォルト値</param>
		/// <returns>変換した数値</returns>
		public static int parse(string str, int defaultValue) {
			if((null != str) && (str.Length > 0)) {
				// Only null and empty fall back to the default. Non-numeric text makes Int32.Parse
				// throw a FormatException.
				return Int32.Parse(str);
			}
			return defaultValue;
		}

        /// <summary>
		/// INIファイルからスライドの切り替え秒数を取得または設定する
		/// </summary>
		public Int32 changingSec {

			// スライドの切り替え秒数取得
			get	{
				string secondStr = this[SECTION_SLIDE_TIMER, KEY_SEC];
				// A missing key reads as empty. "0", "-3" or empty give 5, while "10" gives 10.
				// Non-numeric text throws.
				if ((secondStr.Length > 0) && (0 < Int32.Parse(secondStr)))
				{
					return Int32.Parse(secondStr);
				}
				else
				{
					return DEFAULT_CHANGE_SEC;
				}
			}

			// スライド切り替え秒数を設定
			set	{
				this[SECTION_SLIDE_TIMER, KEY_SEC] = value.ToString();				
			}
		}

		/// <summary>
		/// スライドを順番にするかランダム再生にするかの設定を取得または設定する。
		/// 取得：trueならランダムスライド、falseならアイテム追加順にスライド
		/// </summary>
		public Boolean isOrderRandom {

			// 上記取得処理
			get	{
				string order = this[SECTION_SLIDE_TIMER, KEY_ORDER];
				// The comparison is case-sensitive. A missing key or any other text, including
				// "Random", means addition order.
				return (order.Equals(OptionIni.ORDER_RANDOM));
			}

			set	{
				// Only the two known values are ever written back.
				this[SECTION_SLIDE_TIMER, KEY_ORDER]
					= value ? OptionIni.ORDER_RANDOM : OptionIni.ORDER_ASCENDING;
			}
		}
	}
}

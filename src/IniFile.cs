/*
 * Wraps the Win32 private-profile functions so that one INI file, fixed at construction, can be
 * read and written as strings by section and key through an indexer. It also offers a read that
 * takes a caller's default and a call that deletes a whole section.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace SlideMax
{
	/// <summary>
	/// INIファイルの取り扱いを行なうクラス
	/// </summary>
	public class IniFile
	{
		[DllImport("kernel32.dll")]
		private static extern int GetPrivateProfileString(
			string lpApplicationName,
			string lpKeyName,
			string lpDefault,
			StringBuilder lpReturnedstring,
			int nSize,
			string lpFileName);

		[DllImport("kernel32.dll")]
		private static extern int WritePrivateProfileString(
			string lpApplicationName,
			string lpKeyName,
			string lpstring,
			string lpFileName);

		private string filePath;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="filePath">INIファイルのパス</param>
		public IniFile(string filePath)
		{
			this.filePath = filePath;
		}

		/// <summary>
		/// 指定の、セクションとキーの叢群から　半角スペースで区切られた
		/// 文字列を取得・セットするプロパティ
		/// </summary>
		/// <param name="section">INIファイルのセクションの文字列</param>
		/// <param name="key">INIファイルのキーの文字列</param>
		/// <returns>指定のセクションとキーに存在する項目群</returns>
		public string this[string section, string key]
		{
			get
			{
				StringBuilder temp = new StringBuilder(256);
				// A missing key yields the empty-string default, and the 256-character buffer
				// bounds the result, so a longer value comes back cut short.
				GetPrivateProfileString(section, key, string.Empty, temp, temp.Capacity, this.filePath);
				return temp.ToString();
			}

			set
			{
				// The return value is ignored, so a failed write is not reported to the caller.
				WritePrivateProfileString(section, key, value, this.filePath);
			}
		}

        /// <summary>
        /// 指定のセクションを削除
        /// </summary>
        /// <param name="section">指定セクション</param>
        public void removeSection(string section)
        {
            // With a null key, the Win32 call removes the whole section and all its keys.
            WritePrivateProfileString(section, null, null, this.filePath);
        }

        public string GetValue(string section, string key, string defaultvalue)
        {
            StringBuilder s = new StringBuilder(256);

            // Works like the indexer getter, but returns the caller's default when the key is
            // missing.
            GetPrivateProfileString(section, key, defaultvalue, s, s.Capacity, this.filePath);
            return s.ToString();
        }
	}
}

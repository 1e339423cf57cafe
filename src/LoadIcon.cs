/*
 * Gets the running program's icon by asking the shell, through SHGetFileInfo with the icon flag,
 * for the icon of the entry assembly's file. If that call returns zero, the stock application icon
 * from SystemIcons is returned instead. The result is later drawn as a bitmap in the about box.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Drawing;

namespace SlideMax
{
    /// <summary>
    /// アイコン取得
    /// </summary>
    class LoadIcon
    {
        /// <summary>
        /// 大きいアイコンか小さいアイコンのどちらか一つを取得するためのフラグ
        /// </summary>
        private const uint SHGFI_ICON = 0x100 ;
        private const uint SHGFI_LARGEICON = 0x0 ; // 32x32
        private const uint SHGFI_SMALLICON = 0x1 ; // 16x16

        /// <summary>
        /// エクスプローラ（シェル）のビルトイン処理を呼び出し
        /// </summary>
        /// <param name="pszPath">パス</param>
        /// <param name="dwFileAttributes">属性</param>
        /// <param name="psfi">取得した内容を収める構造体</param>
        /// <param name="cbSizeFileInfo">psfi構造体バイトサイズ</param>
        /// <param name="uFlags">フラグ</param>
        /// <returns>処理が成功したかどうか</returns>
        [DllImport("shell32.dll")]
        private static extern IntPtr SHGetFileInfo(string pszPath,
            uint dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);

        /// <summary>
        /// FILEINFO
        /// </summary>
        private struct SHFILEINFO
        {
            /// <summary>
            /// SHGetFileInfo fills this with a handle to the file's icon when the icon flag is
            /// passed.
            /// </summary>
            public IntPtr hIcon;
            public IntPtr iIcon;
            public uint dwAttributes;
            /// <summary>
            /// The fixed-length inline buffers make the marshalled size match the layout the shell
            /// writes; Marshal.SizeOf of this struct is passed as cbSizeFileInfo.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        /// <summary>
        /// 実行中のアプリケーションアイコンを返す
        /// </summary>
        /// <returns>アイコン</returns>
        public static Icon getMyAppIcon()
        {
            // 実行中アプリケーションのアイコン取得
            Assembly asm = Assembly.GetEntryAssembly();
            Icon ret;
            SHFILEINFO shinfo = new SHFILEINFO();
            // Only SHGFI_ICON is passed, and because SHGFI_LARGEICON is zero, this requests the
            // large icon.
            IntPtr hSuccess = SHGetFileInfo(asm.Location, 0, ref shinfo,
                                 (uint)Marshal.SizeOf(shinfo), SHGFI_ICON);
            // アイコンハンドル取得に成功したら
            if (IntPtr.Zero != hSuccess)
            {
                ret = Icon.FromHandle(shinfo.hIcon);
            }
            else
            {
                // もし無理だったら、汎用アプリ用のアイコンを設定
                ret = SystemIcons.Application;
            }
            return ret;
        }
    }
}

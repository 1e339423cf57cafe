/*
 * Keeps a slide order apart from the path list. SlideListProvider holds the paths and an index
 * array built by a SlideListStrategy, and it asks the strategy for a new array on each forward,
 * backward or jump. Callers read slides by position through getImagePath, and the order array maps
 * each display position to a path index.
 */
namespace SlideMax
{
    /// <summary>
    /// スライドの表示順の変更戦略はここで。
    /// </summary>
    class SlideListProvider
    {
        // スライドの並べ方（たとえばランダムな順序）
        private SlideListStrategy itsDriveStrategy;
        // 指定された画像パスのリスト
        private string[] itsImagePathList;
        /// <summary>
        /// Maps a position to a path index: getImagePath(i) returns
        /// itsImagePathList[itsConnectingItems[i]], so with paths {a, b, c} and order {2, 0, 1},
        /// position 0 gives c.
        /// </summary>
        private int[] itsConnectingItems;

        /// <summary>
        /// 画像パスのリストと並べ方の戦略から、スライドの表示順を作る
        /// </summary>
        /// <param name="imagePathList"></param>
        /// <param name="strategy"></param>
        public SlideListProvider(string[] imagePathList, SlideListStrategy strategy)
        {
            itsImagePathList = imagePathList;
            itsDriveStrategy = strategy;
            itsConnectingItems = itsDriveStrategy.initialize(itsImagePathList.Length);
        }

        /// <summary>
        /// Counts the paths, and callers use it as the number of positions they may pass to
        /// getImagePath.
        /// </summary>
        public int Length { get { return itsImagePathList.Length; } }

        /// <summary>
        /// 現在の表示順でindex番目にある画像のパスを返す
        /// </summary>
        public string getImagePath(int index)
        {
            return itsImagePathList[itsConnectingItems[index]];
        }

        public void forwardPattern()
        {
            // The array the strategy returns replaces the current one; backward and jump do the
            // same.
            itsConnectingItems = itsDriveStrategy.forwardPattern(itsConnectingItems);
        }
        public void backwardPattern()
        {
            itsConnectingItems = itsDriveStrategy.backwardPattern(itsConnectingItems);
        }

        public void jumpFarPattern(int jumpParam)
        {
            itsConnectingItems = itsDriveStrategy.jumpFarPattern(itsConnectingItems, jumpParam);
        }
    }

    interface SlideListStrategy
    {
        // 与えられたパターン長の配列を作ってパスの番地で返してくれる。
        int[] initialize(int lengthOfPattern);
        /// <summary>
        /// 順次配置の場合に次のパターンの順番を戻す
        /// </summary>
        /// <param name="connectionArray">与えられたパターンの繋がり方。</param>
        /// <returns>一つ進めて並べかえた並び方を戻す。</returns>
        int[] forwardPattern(int[] connectionArray);

        /// <summary>
        /// 与えられたパターンを一つ戻した場合の並べ方を返す。
        /// </summary>
        /// <param name="connectionArray">与えられたパターンの繋がり方。</param>
        /// <returns>一つ戻して並べかえた並び方（パターンの繋がり方）を戻す。</returns>
        int[] backwardPattern(int[] connectionArray);

        /// <summary>
        /// 与えられたパターンを任意の長さだけ進ませた場合の並べ方を戻す
        /// </summary>
        /// <param name="connectionArray">与えられたパターンの繋がり方（並び順）</param>
        /// <param name="jumpParam">並べ替えるためのパラメータ</param>
        /// <returns>ジャンプして並び返った並べ方（繋がり方）を戻す</returns>
        int[] jumpFarPattern(int[] connectionArray, int jumpParam);
    }

}

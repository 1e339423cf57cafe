/*
 * Builds a shuffled index order once, then moves through it exactly like the ascending strategy,
 * to which forward, backward and jump are all delegated.
 */
using System;

namespace SlideMax
{
    /// <summary>
    /// リストがランダム（外部から指定された数値による滅茶苦茶順状態）戦略を
    /// 表すデザインパターン用クラス
    /// </summary>
    class SlideListStrategyIsRandom : SlideListStrategy
    {
        // ランダム状況であるが、リストの動きは昇順と当然同様の動きをするので
        // 昇順クラスに委譲して実現する
        private SlideListStrategy itsBase;

        public SlideListStrategyIsRandom()
        {
            this.itsBase = new SlideListStrategyIsAscending();
        }

        public int[] initialize(int lengthOfPattern)
        {
            int[] toConnect = new int[lengthOfPattern];
            for (int i = 0 ; i < lengthOfPattern ; i++)
            {
                toConnect[i] = i;
            }

            // ランダムな数を生成
            Random rnd = new Random();

            // 配列をランダムにシャッフルする（配列の長さの半分の回数行う）
            for (int j = 0 ; j < lengthOfPattern / 2 ; j++ )
            {
                // Each of the n/2 passes picks two indices in 0..n-1, and a swap happens only when
                // they differ, so some slides may keep their starting place; with n=1 no pass runs
                // and the result is [0].
                int rnd1 = rnd.Next(lengthOfPattern);
                int rnd2 = rnd.Next(lengthOfPattern);
                if (rnd1 != rnd2)
                {
                    int temp = toConnect[rnd1];
                    toConnect[rnd1] = toConnect[rnd2];
                    toConnect[rnd2] = temp;
                }
            }

            return toConnect;
        }

        public int[] forwardPattern(int[] connectionArray)
        {
            // Delegating keeps navigation identical for both orders; only the starting array
            // differs.
            return this.itsBase.forwardPattern(connectionArray);
        }

        public int[] backwardPattern(int[] connectionArray)
        {
            return this.itsBase.backwardPattern(connectionArray);
        }

        public int[] jumpFarPattern(int[] connectionArray , int jumpParam)
        {
            return this.itsBase.jumpFarPattern(connectionArray, jumpParam);
        }
    }
}

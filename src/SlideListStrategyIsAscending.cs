/*
 * Keeps slides in insertion order. A pattern is an array of slide indices that starts as 0..n-1,
 * and each move returns a new rotated array without changing the input.
 */
namespace SlideMax
{
    /// <summary>
    /// リストが昇順（アイテム追加優先）戦略を表すデザインパターン用クラス
    /// </summary>
    class SlideListStrategyIsAscending : SlideListStrategy
    {
        public int[] initialize(int lengthOfPattern)
        {
            int[] toConnect = new int[lengthOfPattern];
            for (int i = 0; i < lengthOfPattern; i++)
            {
                toConnect[i] = i;
            }
            return toConnect;
        }

        /// <summary>
        /// Rotates left by one so the second entry comes first, e.g. [0,1,2] becomes [1,2,0]; the
        /// array must not be empty.
        /// </summary>
        public int[] forwardPattern(int[] connectionArray)
        {
            int[] temporary = new int[connectionArray.Length];
            for (int i = 1 ; i < connectionArray.Length ; i++ )
            {
                temporary[i - 1] = connectionArray[i];
            }
            temporary[connectionArray.Length - 1] = connectionArray[0];
            return temporary;
        }

        /// <summary>
        /// Rotates right by one, e.g. [0,1,2] becomes [2,0,1].
        /// </summary>
        public int[] backwardPattern(int[] connectionArray)
        {
            int[] temporary = new int[connectionArray.Length];
            for (int i = 0 ; i < connectionArray.Length - 1 ; i++ )
            {
                temporary[i + 1] = connectionArray[i];
            }
            temporary[0] = connectionArray[connectionArray.Length - 1];
            return temporary;
        }

        public int[] jumpFarPattern(int[] connectionArray, int jumpParam)
        {
            // Negative offsets are wrapped by adding the length, and an offset at or past the
            // length has one length subtracted, e.g. with length 4, -1 gives 3 and 5 gives 1.
            while (jumpParam < 0)
            {
                jumpParam += connectionArray.Length;
            }
            if (connectionArray.Length <= jumpParam)
            {
                jumpParam -= connectionArray.Length;
            }

            int[] temporary = new int[connectionArray.Length];
            int count = 0;
            for (int i = jumpParam ; i < connectionArray.Length ; i++ )
            {
                temporary[count] = connectionArray[i];
                count ++;
            }

            // Rotates left by the offset: with [0,1,2,3] and offset 2, the tail gives [2,3] and
            // the head then adds 0 and 1, for [2,3,0,1].
            if (1 == jumpParam)
            {
                temporary[count] = connectionArray[0];
            }
            else
            {
                for (int i = 0; i < jumpParam; i++)
                {
                    temporary[count] = connectionArray[i];
                    count++;
                }
            }
            return temporary;
        }
    }
}

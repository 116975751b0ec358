/*
 * Accepts a reader identifier only when its first 12 characters match a supported model in Readers
 * and its trailing number is at least that model's minimum version.
 */
namespace WelleRex
{
    /// <summary>
    /// 암호화 단말기 리코더 Class.
    /// </summary>
    public static class EncMSRReader
    {
        //지원 단말기 리스트(모델명 12자리 + 최소 버전)
        private static readonly string[] Readers = new[]
        {
"######KSR-011100",
        };

        public static bool CheckReader(string reader)
        {
            // Fewer than 16 characters cannot hold the 12-character model plus a version.
            if (reader == null || reader.Length < 16)
            {
                return false;
            }

            var sReader = reader.Substring(0, 12);
            var iReader = Util.ToInteger(reader.Substring(12));
            // A version that Util.ToInteger turns into 0 is rejected outright.
            if (iReader == 0) return false;

            for (var i = 0; i < Readers.Length; i++)
            {
                if (sReader == Readers[i].Substring(0, 12))
                {//버전이 같거나 이후인 경우 가능
                    // For example, a reader ending in "0120" matches an entry ending in "0100"
                    // because 120 >= 100.
                    if (iReader >= Util.ToInteger(Readers[i].Substring(12)))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}

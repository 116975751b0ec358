/*
 * Maps an integer index to a fixed Korean display label through a switch and always returns some
 * string. Indices 0 to 35 each have a label. The method is static and holds no state, so callers
 * need no setup before using it.
 */
namespace WelleRex
{
    internal class ComboBoxItemsManager
    { 
        public static string GetComboBoxItems(int items)
        {
            // Every branch overwrites this starting value, including the default branch, so the
            // returned string is never empty.
            string item = "";

            switch (items)
            {
                case 0: item = "신용카드"; break;
                case 1: item = "현금영수증"; break;
                case 2: item = "현금IC"; break;
                case 3: item = "DCC"; break;
                case 4: item = "간편결제"; break;
                case 5: item = "제로페이"; break;
                case 6: item = "알리/위챗"; break;
                case 7: item = "바코드통합"; break;
                case 8: item = "기타"; break;
                case 9: item = "일반"; break;
                case 10: item = "은련"; break;
                case 11: item = "SSG"; break;
                case 12: item = "카카오페이"; break;
                case 13: item = "L.PAY"; break;
                case 14: item = "토스페이"; break;
                case 15: item = "페이북/네이버페이"; break;
                case 16: item = "라인페이"; break;
                case 17: item = "알리페이"; break;
                case 18: item = "위챗페이"; break;
                case 19: item = "최종거래조회"; break;
                case 20: item = "단말기번호조회"; break;
                case 21: item = "거래내역 집계"; break;
                case 22: item = "승인"; break;
                case 23: item = "취소"; break;
                case 24: item = "원화승인"; break;
                case 25: item = "자국통화승인"; break;
                case 26: item = "무카드취소"; break;
                case 27: item = "QR생성"; break;
                case 28: item = "재조회"; break;
                case 29: item = "거래취소"; break;
                case 30: item = "오류발급취소"; break;
                // Index 31 gives the same label as index 8, so a label alone cannot tell you which
                // index produced it.
                case 31: item = "기타"; break;
                case 32: item = "출력안함"; break;
                case 33: item = "고객용"; break;
                case 34: item = "가맹점용"; break;
                case 35: item = "고객/가맹점"; break;

                // Any index outside 0 to 35, such as -1 or 36, falls back to the index 0 label
                // instead of failing.
                default: item = "신용카드"; break;
            }

            return item;
        }
    }
}

/*
 * Declares native entry points in ksnetcomm.dll for a signature/PIN pad (serial setup, async open
 * and initialisation, signing, PIN entry, DCC selection, line-touch prompts, closing, sign cancel,
 * and BMP/sign-data conversion), and adds string-taking wrappers that pass each argument through
 * Util.makeIntPtrFormat and forward it to the IntPtr-based declarations. GetDongleDisplayMessage
 * separately builds the four text lines shown on the pad for each service type, reading pinpad
 * rows from AppDefine.CreditVANInfo. PadAsyncSignReqest is the only member that uses the
 * WORKINGKEY constant.
 */
using System;
using System.Windows.Forms;
using System.Management;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;

namespace WelleRex
{
    public static class SignpadCommon
    {
        public const string WORKINGKEYIDX = "83";
        public const string WORKINGKEY = "YOUR_WORKINGKEY";

#region DLL Functions
        /// <summary>
        /// All declarations in this region use default DllImport marshalling, so string parameters
        /// are marshalled as ANSI by the runtime, while IntPtr parameters must already point at
        /// native data, which the wrappers below supply.
        /// </summary>
        [DllImport("ksnetcomm.dll")]
        public static extern int NorveRixBMPDatatoSignData(byte[] pSignBinData, int iSignDataSize, byte[] pReturn);

        [DllImport("ksnetcomm.dll")]
        public static extern int NorveRixSignDataToBMP(string bmp_path, string input_enc_data);

        [DllImport("ksnetcomm.dll")]
        public static extern int NorveRixBMPtoSignData(string bmp_path, byte[] out_enc_data);

        [DllImport("ksnetcomm.dll")]
        public static extern void PadSerialPort(int portNum, int baudrate);

        [DllImport("ksnetcomm.dll")]
        public static extern long PadAsyncOpen(IntPtr hwnd);

        [DllImport("ksnetcomm.dll")]
        public static extern long PadAsyncInitialization();

        [DllImport("ksnetcomm.dll")]
        public static extern long PadAsyncSign(IntPtr hash, IntPtr substitution, IntPtr workinKey, IntPtr msg1, IntPtr msg2, IntPtr msg3, IntPtr msg4);

        [DllImport("ksnetcomm.dll")]
        public static extern long PadAsyncSignData();

        [DllImport("ksnetcomm.dll")]
        public static extern long PadAsyncShareKey(IntPtr encryptedKey, int encryptedKeyLength);

        /// <summary>
        /// Unlike PadAsyncEncryptedPIN2, this variant takes plain strings, including the card
        /// number, and lets the runtime marshal them.
        /// </summary>
        [DllImport("ksnetcomm.dll")]
        public static extern long PadAsyncEncryptedPIN(string cardNumber, string workingkeyIndex, string workingkey, string minLength, string maxLength, string message1, string message2, string message3, string message4, string time);

        [DllImport("ksnetcomm.dll")]
        public static extern long PadAsyncPIN(IntPtr type, IntPtr maxLength, IntPtr message1, IntPtr message2, IntPtr message3, IntPtr message4, IntPtr time);

        [DllImport("ksnetcomm.dll")]
        public static extern long PadAsyncLineTouch(IntPtr type, IntPtr message1, IntPtr message2, IntPtr message3, IntPtr message4, IntPtr message5);

        [DllImport("ksnetcomm.dll")]
        public static extern long PadAsyncSelectDCC(IntPtr timeout, IntPtr localCode, IntPtr localAmount, IntPtr homeCode, IntPtr homeAmount, IntPtr currency, IntPtr markup);

        [DllImport("ksnetcomm.dll")]
        public static extern long PadAsyncEncryptedPIN2(IntPtr encryptedCardNumber, int encryptedLength, IntPtr workingkeyIndex, IntPtr workingkey, IntPtr minLength, IntPtr maxLength, IntPtr message1, IntPtr message2, IntPtr message3, IntPtr message4, IntPtr time);
        
        [DllImport("ksnetcomm.dll")]
        public static extern long PadAsyncClose();

        [DllImport("ksnetcomm.dll")]
        public static extern long PadAsyncSignCancel();
#endregion

        /// <summary>
        /// Named PadAsyncPin to stay distinct from the extern PadAsyncPIN; C# is case-sensitive, so
        /// the two names never collide.
        /// </summary>
        public static long PadAsyncPin(string type, string maxLength, string message1, string message2, string message3, string message4, string time)
        {
            return PadAsyncPIN(Util.makeIntPtrFormat(type), Util.makeIntPtrFormat(maxLength), Util.makeIntPtrFormat(message1), Util.makeIntPtrFormat(message2), Util.makeIntPtrFormat(message3), Util.makeIntPtrFormat(message4), Util.makeIntPtrFormat(time));
        }


        /// <summary>
        /// Shares its name with the extern above; overload resolution picks this one for string
        /// arguments and the extern for IntPtr arguments, so passing IntPtr values skips the
        /// conversion.
        /// </summary>
        public static long PadAsyncLineTouch(string type, string message1, string message2, string message3, string message4, string message5)
        {
            return PadAsyncLineTouch(Util.makeIntPtrFormat(type), Util.makeIntPtrFormat(message1), Util.makeIntPtrFormat(message2), Util.makeIntPtrFormat(message3), Util.makeIntPtrFormat(message4), Util.makeIntPtrFormat(message5));
        }

        public static long PadAsyncSelectDCC(string timeout, string localCode, string localAmount, string homeCode, string homeAmount, string currency, string markup)
        {
            return PadAsyncSelectDCC(Util.makeIntPtrFormat(timeout), Util.makeIntPtrFormat(localCode), Util.makeIntPtrFormat(localAmount), Util.makeIntPtrFormat(homeCode), Util.makeIntPtrFormat(homeAmount), Util.makeIntPtrFormat(currency), Util.makeIntPtrFormat(markup));
        }

        /// <summary>
        /// The card number arrives as a native pointer with an explicit length and is forwarded
        /// unchanged; only the remaining string arguments are converted.
        /// </summary>
        public static long PadAsyncEncryptedUnion(IntPtr cardno, int len, string workingkeyIndex, string workingkey, string minLength, string maxLength, string msg1, string msg2, string msg3, string msg4, string time)
        {
            return PadAsyncEncryptedPIN2(cardno, len, Util.makeIntPtrFormat(workingkeyIndex), Util.makeIntPtrFormat(workingkey), Util.makeIntPtrFormat(minLength), Util.makeIntPtrFormat(maxLength), Util.makeIntPtrFormat(msg1), Util.makeIntPtrFormat(msg2), Util.makeIntPtrFormat(msg3), Util.makeIntPtrFormat(msg4), Util.makeIntPtrFormat(time));
        }

        public static void PadAsyncSignReqest(string msg1, string msg2, string msg3, string msg4)
        {
            // The hash and substitution arguments are fixed to "0" and "B", and the working key
            // always comes from WORKINGKEY, so callers only choose the four message lines; the
            // native return value is not passed back.
            PadAsyncSign(Util.makeIntPtrFormat("0"), Util.makeIntPtrFormat("B"), Util.makeIntPtrFormat(WORKINGKEY), Util.makeIntPtrFormat(msg1), Util.makeIntPtrFormat(msg2), Util.makeIntPtrFormat(msg3), Util.makeIntPtrFormat(msg4));
        }

        public static void PadAsyncCloseReqest()
        {
            PadAsyncClose();
        }

        /// <summary>
        /// 동글 타입과 금액에 따른 Display Array String 반환.
        /// </summary>
        /// <param name="type">서비스 종류.</param>
        /// <param name="str">표시할 금액 또는 카드 정보.</param>
        /// <returns>Display Array String 반환.</returns>
        public static string[] GetDongleDisplayMessage(DongleServiceEnum type, string str)
        {
            string[] retArr;

            // Every branch yields exactly four strings, one per display line.
            switch (type)
            {
                case DongleServiceEnum.Pinpad:
                    // Each configured row has its "{amount}" token replaced with str and is then
                    // passed to Util.LeftH with width 16.
                    retArr = new string[]{
                        Util.LeftH(AppDefine.CreditVANInfo.Pinpad_Row[0].Replace("{amount}", str), 16),
                        Util.LeftH(AppDefine.CreditVANInfo.Pinpad_Row[1].Replace("{amount}", str), 16),
                        Util.LeftH(AppDefine.CreditVANInfo.Pinpad_Row[2].Replace("{amount}", str), 16),
                        Util.LeftH(AppDefine.CreditVANInfo.Pinpad_Row[3].Replace("{amount}", str), 16)
                    };
                    break;
                case DongleServiceEnum.Unionpay:
                    // Only the fourth line depends on input: Util.Piece splits str on '=' and
                    // takes piece index 0.
                    retArr = new string[] {
                        "Please input",
                        "UnionPay PIN.",
                        "Thanks!",
                        Util.Piece(str,'=',0)
                    };
                    break;
                case DongleServiceEnum.Password:
                    retArr = new string[] {
                        "비밀번호를",
                        "입력하세요.",
                        "감사합니다!",
                        ""
                    };
                    break;
                case DongleServiceEnum.NoCVM:
                    // With "#,###", an amount of 50000 becomes "50,000원"; an amount of 0 prints no
                    // digits and yields just "원".
                    retArr = new string[] {
                        Util.LeftH(string.Format("{0:#,###}원", Util.ToDouble(str)), 16),
                        Util.LeftH("미만은", 16),
                        Util.LeftH("무서명거래", 16),
                        Util.LeftH("입니다.", 16)
                    };
                    break;
                case DongleServiceEnum.Signpad:
                // Signpad and any unlisted service type share the same fixed lines "1" to "4".
                default:
                    retArr = new string[] {
                        "1",
                        "2",
                        "3",
                        "4"
                    };
                    break;
            }

            return retArr;
        }
    }
}

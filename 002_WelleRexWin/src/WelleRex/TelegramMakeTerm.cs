/*
 * Builds one request frame for the terminal from the POS values passed to the constructor.
 * GetTelegram lays these values into fixed-width fields and appends ETX and NULL. It then prefixes
 * a four-digit length and STX, and SetLRC replaces the final byte with an XOR check value. Field
 * widths and padding depend on the transaction type and on SelmelorConfig.Instance.CatVersion; F0
 * has its own short body.
 */
using System;
using System.Text;

namespace WelleRex
{
    /// <summary>
    /// <para>단말기에 보낼 전문을 생성한다.</para>
    /// </summary>
    class TelegramMakeTerm
    {
        // [s] class constructor -------------------------------
        /// <summary>
        /// 전문을 조합할 인스턴스를 생성한다
        /// </summary>
        /// <param name="trnsType">거래구분코드</param>
        /// <param name="intallment">할부개월</param>
        /// <param name="cashConsumer">현금영수증 발행용도</param>
        /// <param name="cashCancelType">현금영수증 취소구분</param>
        /// <param name="totAmount">총금액(금액+세금)</param>
        /// <param name="tax">부가세액</param>
        /// <param name="free">면세액</param>
        /// <param name="tip">봉사료</param>
        /// <param name="orgDate">원거래일자(YYMMdd)</param>
        /// <param name="orgNum">원거래번호</param>
        /// <param name="telegramNo">송신전문번호(타임스템프)</param>
        /// <param name="cashUserInfo">현금영수증 조회정보</param>
        /// <param name="filler">예비필드</param>
        public TelegramMakeTerm(string trnsType, string intallment, string cashConsumer, string cashCancelType,
            string totAmount, string tax, string free, string tip, string orgDate, string orgNum,
            string telegramNo, string cashUserInfo, string filler)
        {
            this._transType = trnsType;
            this._installment = intallment;
            this._cashConsumer = cashConsumer;
            this._cashCancelType = cashCancelType;
            this._totalAmount = totAmount;
            this._tax = tax;
            this._free = free;
            this._tips = tip;
            this._orgApprDate = orgDate;
            this._orgApprNo = orgNum;
            this._telegramNo = telegramNo;
            this._cashUserInfo = cashUserInfo;
            this._filler = filler;
        }


        // [e] class constructor -------------------------------

        #region instance variables


        private string _transType;
        private string _orgApprNo;
        private string _orgApprDate;
        private string _cashConsumer;
        private string _cashCancelType;
        private string _installment;
        private string _telegramNo;
        private string _totalAmount;
        private string _tips;
        private string _tax;
        private string _free;
        private string _cashUserInfo;
        private string _filler;


        /// <summary>
        /// Offsets in the finished frame: STX at 0, the four length digits at 1 to 4, and the
        /// transaction type from 5 onward.
        /// </summary>
        private const int IDX_STX = 0;
        private const int IDX_LENGTH = 1;
        private const int IDX_COMMAND = 5;

        #endregion instance variables



        #region public methods

        /// <summary>
        /// POS에서 온 자료를 단말기에 보낼 전문으로 조합한다.
        /// </summary>
        /// <returns>단말기에 보낼 전문 문자열</returns>
        /// <seealso cref="Telegram"/>
        public string GetTelegram()
        {
            // 메모리에 할당 크기는 아주 크게~
            byte[] lbData = new byte[4096];
            String str = String.Empty;
            String tmp = string.Empty;

            Encoding targetEncode = System.Text.Encoding.GetEncoding("ks_c_5601-1987");
            System.Text.Encoding targetEncoding2 = new System.Text.ASCIIEncoding();

            // 데이타부(전문번호부터 종료문자까지) 생성 //

            // etx부터 전송부 마지막까지 채우기..
            
            string tempTelgram = "";
            // Padding widens short values but never cuts long ones, so an oversized value
            // lengthens the frame and shifts every later field.
            if (this._transType != "F0")
            {
                tempTelgram += this._transType;  //구분

                // Z1 and Z2 pad the installment and the amounts with spaces; every other type pads
                // them with zeros. For example, an amount of 1000 becomes 000001000.
                if (this._transType == "Z1" || this._transType == "Z2")
                {
                    tempTelgram += this._installment.PadLeft(2, ' ');
                }
                else
                {
                    tempTelgram += this._installment.PadLeft(2, '0');
                }

                tempTelgram += this._cashConsumer;
                tempTelgram += this._cashCancelType;

                if (this._transType == "Z1" || this._transType == "Z2")
                {
                    tempTelgram += this._totalAmount.PadLeft(9, ' ');
                    tempTelgram += this._tax.PadLeft(9, ' ');
                    tempTelgram += this._free.PadLeft(9, ' ');
                    tempTelgram += this._tips.PadLeft(9, ' ');
                }
                else
                {
                    tempTelgram += this._totalAmount.PadLeft(9, '0');
                    tempTelgram += this._tax.PadLeft(9, '0');
                    tempTelgram += this._free.PadLeft(9, '0');
                    tempTelgram += this._tips.PadLeft(9, '0');
                }

                tempTelgram += this._orgApprDate.PadLeft(6, ' ');
                // V4 gives the original approval number 12 columns; other versions give it 9.
                tempTelgram += SelmelorConfig.Instance.CatVersion == "V4" ? this._orgApprNo.PadRight(12, ' ') : this._orgApprNo.PadRight(9, ' ');

                // Only Z1 pads the telegram number with spaces. Every other type pads it on the
                // right with '1', so 12 becomes 1211.
                if (this._transType == "Z1")
                {
                    tempTelgram += this._telegramNo.PadRight(4, ' ');
                }
                else
                {
                    tempTelgram += this._telegramNo.PadRight(4, '1');
                }

                if(SelmelorConfig.Instance.CatVersion == "V4")
                {
                    // The 11-column cash user info is omitted for A1, B1, a1 and b1.
                    if (this._transType != "A1" && this._transType != "B1" && this._transType != "a1" && this._transType != "b1")
                    {
                        tempTelgram += this._cashUserInfo.PadRight(11, ' ');
                    }

                    // A non-empty filler is rewritten as a length character, its first two
                    // characters, a second length character and the rest. Each length becomes the
                    // character with that code point; for example, ABxyz gives U+0006, AB, U+0003,
                    // xyz. A one-character filler makes Substring throw. The result is stored back
                    // into _filler, so a second GetTelegram call would encode it again.
                    if (this._filler != "")
                    {
                        string nameCode = this._filler.Substring(0, 2);
                        string mainsString = this._filler.Substring(2);

                        Int32 nameLen = (Int32)(this._filler.Length + 1);
                        Int32 mainLen = (Int32)(mainsString.Length);

                        string strNameLen = Char.ConvertFromUtf32(nameLen);
                        string strMainLen = Char.ConvertFromUtf32(mainLen);

                        this._filler = strNameLen + nameCode + strMainLen + mainsString;
                    }

                    // Padded to 100 columns but not cut, so a longer filler lengthens the frame.
                    tempTelgram += this._filler.PadRight(100, ' ');
                }
                
                
            }
            else if (this._transType == "F0")
            {
                tempTelgram += this._transType;  //구분
                // F0 carries only today's local date, formatted as yyMMdd.
                string formatDate = System.DateTime.Now.ToString("yyMMdd");
                tempTelgram += formatDate;
            }

            tempTelgram += Telegram.ETX;
            tempTelgram += Telegram.NULL;

            // The length counts the UTF-8 bytes from the transaction type through ETX, leaving out
            // the final byte that SetLRC overwrites. STX is added after counting, so it is not
            // included either. If ETX and NULL are one byte each, the 8-character F0 body counts
            // 10 bytes and the prefix is 0009.
            tempTelgram = string.Format("{0:0000}", (System.Text.Encoding.UTF8.GetByteCount(tempTelgram) - 1)) + tempTelgram;
            tempTelgram = Telegram.STX + tempTelgram;
            byte[] sendData = System.Text.Encoding.UTF8.GetBytes(tempTelgram);


            // Writes the check value into sendData in place, replacing its last byte.
            SetLRC(sendData);
            return System.Text.Encoding.UTF8.GetString(sendData);
        }

        /// <summary>
        /// 주어진 전문 byte 배열의 LRC 검사 값을 구해서 bData의 맨 끝에 세팅한다
        /// </summary>
        /// <param name="data">LRC 검사값을 생성할 전문</param>
        private void SetLRC(byte[] data)
        {
            // Seeds the check with the first length digit, then XORs every byte from index 2 up to
            // the one before the last. STX is never included, and neither is the byte being
            // written.
            data[data.Length - 1] = data[TelegramMakeTerm.IDX_LENGTH];
            for (int i = 2; i < data.Length - 1; i++)
            {
                data[data.Length - 1] ^= data[i];
            }
        }

        /// <summary>
        /// Computes the same XOR over the same bytes as SetLRC, but returns it instead of writing
        /// it into data.
        /// </summary>
        private byte GetLRC(byte[] data)
        {
            byte b = data[TelegramMakeTerm.IDX_LENGTH];
            for (int i = TelegramMakeTerm.IDX_LENGTH + 1; i < data.Length - 1; i++)
            {
                b ^= data[i];
            }

            return b;
        }
        #endregion public methods
    }
}

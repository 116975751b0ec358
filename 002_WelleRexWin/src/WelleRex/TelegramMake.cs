namespace WelleRex
{
    /// <summary>
    /// 전문 : 취소
    /// <br> 2016-04-08 </br>
    /// </summary>
    class TelegramMake
    {
        private string tgType;			    // 전문구분코드
        private string payType;			    // 결제수단
        private string dptid;				// 데스크탑 ID(CATID)
        private string installment;		    // 할부개월수
        private string totAmount;			// 거래 총액
        private string trackII;			    // Track-II
        private string apprDate;			// 승인일자
        private string apprNum;			    // 승인번호
        private string reserved;			// 예비필드

        /// <summary>
        /// 생성자 
        /// </summary>
        /// <param name="tgType">전문구분코드</param>
        /// <param name="payType">결제수단</param>
        /// <param name="dptid">데스크탑 ID(CATID)</param>
        /// <param name="installment">할부개월수</param>
        /// <param name="totAmount">거래 총액</param>
        /// <param name="trackII">Track-II</param>
        /// <param name="apprDate">승인일자</param>
        /// <param name="apprNum">승인번호</param>
        public TelegramMake(string tgType, string payType, string dptid, string installment,
            string totAmount, string trackII, string apprDate, string apprNum, string reserved)
        {
            //전문 변수 초기화
            this.tgType = tgType;
            this.payType = payType;
            this.dptid = dptid;
            this.installment = installment;
            this.totAmount = totAmount;
            this.trackII = trackII;
            this.apprDate = apprDate;
            this.apprNum = apprNum;
            this.reserved = reserved;
        }

        /// <summary>
        /// [전문정보:BatchTransaction 결제요청] 구성
        /// </summary>
        /// <returns>전문 데이터</returns>
        public string GetTelegram()
        {
            // Builds the request as fixed-width fields between STX and ETX/CR, then adds a length
            // prefix. PadLeft and PadRight never truncate, so an argument longer than its width
            // shifts every later field.
            string tgData = string.Empty;

            string clearString = string.Empty;

            // 전문부
            tgData = "";
            tgData += Telegram.STX;		// STX
            // payType, tgType and dptid are appended unpadded, so their lengths must already match
            // the layout. A null one adds nothing.
            tgData += payType;				// 결제수단
            tgData += "01";				// 코드버전:01
            tgData += tgType;				// 전문 구분 코드
            tgData += 'N';					// 지불수단은 항상 'N'
            tgData += dptid;				// 데스크탑(CAT)id
            tgData += "    ";				// Filler
            tgData += "000000000000";		// C/D NO(기업상품권 번호 등)

            // Writes a blank when trackII is empty and "K" otherwise. trackII, installment,
            // totAmount, apprDate, apprNum and reserved must not be null, because padding is
            // called on each of them.
            tgData += trackII == "" ? " " : "K";		// 보안키 체크 유무

            tgData += "                    ";			// 카드번호
            tgData += "                    ";			// 유효기간
            tgData += " ";					// 계약종류
            tgData += "################";	// 가맹점 번호
            tgData += "################";	// 계약번호
            tgData += "                                        ";// 고객번호

            tgData += trackII.PadRight(37, ' ');	// TrackII 데이터(응답시 IC관련 필드로 사용) FS 전까지만 사용


            tgData += Telegram.FS;		// FS
            tgData += installment.PadLeft(2, '0');		// 할부개월수

            // The amount is zero-padded to 12 digits, e.g. "15000" becomes "000000015000". The
            // same value is repeated as the total, with VAT and service charge fixed at zero.
            tgData += totAmount.PadLeft(12, '0');		// 거래금액
            tgData += "000000000000";		// 부가가치세
            tgData += "000000000000";		// 봉사료
            tgData += totAmount.PadLeft(12, '0');		// 총금액

            tgData += "000000000000";		// 포인트 결제 금액

            tgData += "  ";				// 통신판매업자번호
            tgData += "                ";	// 의류지원코드

            tgData += apprDate.PadLeft(12, ' ');	// Aprq_Date
            tgData += apprNum.PadLeft(6, ' ');	// APP ID
            // clearString is empty, so this pad and the later 114-wide one produce runs of spaces
            // only.
            tgData += clearString.PadLeft(45, ' ');	// 면세구분코드 ( FS )

            tgData += reserved.PadLeft(4, ' ');	// Reserved

            //2018-10-22 응답 전문 길이 확장으로 인한 전문변경 예비필드 추가 
            tgData += clearString.PadLeft(114, ' ');	//기존 기밀전문영역 확장 전문이 기밀전문이 제거되어 해당 영역을 Reserved 영역으로 확장 한다.

            tgData += "X";		// 세금계산서 발행 여부
            tgData += Telegram.ETX;		// ETX
            tgData += Telegram.CR;		// CR

            // The prefix is the length of everything after it, written as zero-padded digits, e.g.
            // 320 characters gives "0320". It counts characters, not encoded bytes, and a length
            // above 9999 widens it to five digits.
            tgData = string.Format("{0:0000}", tgData.Length) + tgData;

            return tgData;
        }
    }
}

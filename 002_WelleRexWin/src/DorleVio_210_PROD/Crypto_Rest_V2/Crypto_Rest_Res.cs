/*
 * Turns the JSON body of a crypto REST payment-approval reply into a Telegram object that declares
 * no fixed-layout fields. SetTelegramField_Json builds a new instance from a string. SetDataNew
 * decodes UTF-8 bytes, runs that parser and copies every parsed value onto the current object.
 * Result code "O" means success and "X" means failure. Empty input and parse errors produce an "X"
 * result with a message instead of an exception, so callers check IsSuccess rather than catching.
 */
using System;
using System.Text;
using System.Text.Json;

namespace WelleRex
{
    /// <summary>
    /// Crypto REST 결제 승인 응답 telegram (JSON 기반)
    /// </summary>
    public class Crypto_Rest_Res : Telegram
    {
        #region Members
        /// <summary>
        /// Holds "O" or "X" after parsing; it is null on a fresh instance, and any other value
        /// (null, "o", "00") makes both IsSuccess and IsFailure false.
        /// </summary>
        private string _resultCode;
        private string _resultMsg;
        /// <summary>
        /// Supplied by the caller and never read from the JSON body.
        /// </summary>
        private int _httpStatusCode;

        /// <summary>
        /// Each data field stays null when result_datas or its key is missing, and becomes "" when
        /// the key is present with a JSON null value.
        /// </summary>
        private string _qrCode;
        private string _paymentUrl;
        private string _apprNumb;
        private string _goveCode;
        private string _currencyCode;
        private string _payAmt;
        private string _cancDate;
        private string _cancAmt;
        #endregion

        #region Propertys
        public string ResultCode { get { return _resultCode; } set { _resultCode = value; } }
        public string ResultMsg { get { return _resultMsg; } set { _resultMsg = value; } }
        public int HttpStatusCode { get { return _httpStatusCode; } set { _httpStatusCode = value; } }
        /// <summary>
        /// Exact, case-sensitive match, so only the literal "O" counts as success.
        /// </summary>
        public bool IsSuccess { get { return _resultCode == "O"; } }
        public bool IsFailure { get { return _resultCode == "X"; } }

        public string QrCode { get { return _qrCode; } set { _qrCode = value; } }
        public string PaymentUrl { get { return _paymentUrl; } set { _paymentUrl = value; } }
        public string ApprNumb { get { return _apprNumb; } set { _apprNumb = value; } }
        public string GoveCode { get { return _goveCode; } set { _goveCode = value; } }
        public string CurrencyCode { get { return _currencyCode; } set { _currencyCode = value; } }
        public string PayAmt { get { return _payAmt; } set { _payAmt = value; } }
        public string CancDate { get { return _cancDate; } set { _cancDate = value; } }
        public string CancAmt { get { return _cancAmt; } set { _cancAmt = value; } }
        #endregion

        #region Telegram 구현
        protected override TelegramType DefineType()
        {
            return TelegramType.Response;
        }

        protected override TelegramSort DefineFormat()
        {
            return TelegramSort.CRYPTO_REST_Res;
        }

        /// <summary>
        /// The list is empty because values are filled by the JSON methods below rather than by
        /// field offsets.
        /// </summary>
        protected override System.Collections.Generic.List<TelegramField> DefineFields()
        {
            // JSON 기반이므로 고정 필드 정의 불필요
            return new System.Collections.Generic.List<TelegramField>();
        }
        #endregion

        #region JSON 파싱
        /// <summary>
        /// JSON 문자열에서 응답 데이터 파싱
        /// 응답 형식:
        /// {
        ///   "result_code": "O" 또는 "X",
        ///   "result_msg": "메시지",
        ///   "result_datas": {
        ///      "qr_code": "QR코드 URL",
        ///      "payment_url": "결제 URL",
        ///      "appr_numb": "승인번호",
        ///      "gove_code": "거버넌스 코드",
        ///      "currency_code": "통화 코드",
        ///      "pay_amt": "결제 금액",
        ///      "canc_date": "취소 날짜",
        ///      "canc_amt": "취소 금액"
        ///   }
        /// }
        /// </summary>
        public static Crypto_Rest_Res SetTelegramField_Json(string jsonString, int httpStatusCode = 200)
        {
            // Created before the try block, so the caller gets an object carrying the status code
            // even when parsing throws.
            Crypto_Rest_Res res = new Crypto_Rest_Res();
            res.HttpStatusCode = httpStatusCode;

            try
            {
                // Null and "" are rejected without parsing; whitespace-only text reaches
                // JsonDocument.Parse, throws, and ends in the catch with code "X".
                if (string.IsNullOrEmpty(jsonString))
                {
                    res.ResultCode = "X";
                    res.ResultMsg = "Empty response";
                    return res;
                }

                using (JsonDocument doc = JsonDocument.Parse(jsonString))
                {
                    JsonElement root = doc.RootElement;

                    // result_code
                    if (root.TryGetProperty("result_code", out JsonElement resultCodeEl))
                    {
                        // GetString returns null for a JSON null, which becomes "X". For a
                        // non-string value such as "result_code": 1 it throws, and the catch turns
                        // the whole reply into a failure.
                        res.ResultCode = resultCodeEl.GetString() ?? "X";
                    }
                    else
                    {
                        // A reply without result_code is treated as a failure even if result_datas
                        // is present.
                        res.ResultCode = "X";
                    }

                    // result_msg
                    if (root.TryGetProperty("result_msg", out JsonElement resultMsgEl))
                    {
                        // If result_msg is absent, ResultMsg stays null rather than "".
                        res.ResultMsg = resultMsgEl.GetString() ?? "";
                    }

                    // result_datas
                    if (root.TryGetProperty("result_datas", out JsonElement dataEl) && dataEl.ValueKind == JsonValueKind.Object)
                    {
                        // Reached only when result_datas is a JSON object; if it is absent, null,
                        // an array or a string, every data field stays null.
                        JsonElement dataObj = dataEl;

                        // Every key is optional and is read independently of the others, so a
                        // partial object fills only the keys it contains.
                        if (dataObj.TryGetProperty("qr_code", out JsonElement qrEl))
                        {
                            res.QrCode = qrEl.GetString() ?? "";
                        }

                        if (dataObj.TryGetProperty("payment_url", out JsonElement urlEl))
                        {
                            res.PaymentUrl = urlEl.GetString() ?? "";
                        }

                        if (dataObj.TryGetProperty("appr_numb", out JsonElement apprEl))
                        {
                            res.ApprNumb = apprEl.GetString() ?? "";
                        }

                        if (dataObj.TryGetProperty("gove_code", out JsonElement goveEl))
                        {
                            res.GoveCode = goveEl.GetString() ?? "";
                        }

                        if (dataObj.TryGetProperty("currency_code", out JsonElement currEl))
                        {
                            res.CurrencyCode = currEl.GetString() ?? "";
                        }

                        // Amounts must be JSON strings. With
                        // {"result_code":"O","result_datas":{"pay_amt":1000}}, GetString throws
                        // and the catch rewrites ResultCode to "X", while QrCode and other fields
                        // read before it keep their values.
                        if (dataObj.TryGetProperty("pay_amt", out JsonElement amtEl))
                        {
                            res.PayAmt = amtEl.GetString() ?? "";
                        }

                        if (dataObj.TryGetProperty("canc_date", out JsonElement cancDateEl))
                        {
                            res.CancDate = cancDateEl.GetString() ?? "";
                        }

                        if (dataObj.TryGetProperty("canc_amt", out JsonElement cancAmtEl))
                        {
                            res.CancAmt = cancAmtEl.GetString() ?? "";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Overwrites any result code already read, so a success code followed by a
                // malformed data value still ends as a failure.
                res.ResultCode = "X";
                res.ResultMsg = $"JSON 파싱 오류: {ex.Message}";
                UtilApp.selmelorLog(LogTag.ERROR1, $"Crypto_Rest_Res.SetTelegramField_Json 오류: {ex.Message}");
            }

            // The return value is never null.
            return res;
        }

        /// <summary>
        /// 문자열 데이터에서 응답 필드 설정 (Crypto_Rest_Res 전용)
        /// </summary>
        public bool SetDataNew(byte[] data)
        {
            // Returns false without changing any field.
            if (data == null || data.Length == 0)
                return false;

            try
            {
                string jsonString = Encoding.UTF8.GetString(data);
                // Passes the object's own HttpStatusCode through, so a status code set before this
                // call is kept.
                Crypto_Rest_Res parsed = Crypto_Rest_Res.SetTelegramField_Json(jsonString, this.HttpStatusCode);

                // The copy runs even when the parse produced "X", so true only means the bytes
                // were processed; IsSuccess gives the actual outcome.
                this.ResultCode = parsed.ResultCode;
                this.ResultMsg = parsed.ResultMsg;
                this.HttpStatusCode = parsed.HttpStatusCode;
                this.QrCode = parsed.QrCode;
                this.PaymentUrl = parsed.PaymentUrl;
                this.ApprNumb = parsed.ApprNumb;
                this.GoveCode = parsed.GoveCode;
                this.CurrencyCode = parsed.CurrencyCode;
                this.PayAmt = parsed.PayAmt;
                this.CancDate = parsed.CancDate;
                this.CancAmt = parsed.CancAmt;

                return true;
            }
            catch (Exception ex)
            {
                UtilApp.selmelorLog(LogTag.ERROR1, $"Crypto_Rest_Res.SetDataNew 오류: {ex.Message}");
                return false;
            }
        }
        #endregion
    }
}

using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using WelleRex.Model.Com.ApprovalHelper;

namespace WelleRex
{
    /// <summary>
    /// 크립토(QR) 결제 REST API 전송 (qr / query / refund / close)
    /// JSON 본문을 POST 하고 Authorization 헤더는 AdmissionCommon 규칙으로 만든다.
    /// </summary>
    public class CryptoApprovalBase
    {
        private static readonly HttpClient _httpClient = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        /// <summary>
        /// API 호출
        /// </summary>
        /// <param name="url">BaseURL + API 경로</param>
        /// <param name="jsonBody">요청 JSON</param>
        /// <returns>응답 (HTTP 오류이면 ResultCode "X", HttpStatusCode 에 상태 코드)</returns>
        public async Task<Crypto_Rest_Res> ApprovalHTTP(string url, string jsonBody)
        {
            string requestTime = AdmissionCommon.GetCurrentRequestTime();
            string authorization = AdmissionCommon.GenerateAuthorizationHeader(
                AdmissionCommon.CRY_VAN_API, AdmissionCommon.CRY_BUSINESS_NUMBER, AdmissionCommon.CRY_MSALT, requestTime);

            using (var request = new HttpRequestMessage(HttpMethod.Post, url))
            {
                // "KsvanApi P;;MA01;..." 형식은 표준 스킴 검사를 통과하지 않으므로 검사 없이 넣는다
                request.Headers.TryAddWithoutValidation("Authorization", authorization);
                request.Content = new StringContent(jsonBody ?? "", Encoding.UTF8, AdmissionCommon.CRY_CONTENT_TYPE);

                UtilApp.selmelorLog(LogTag.APPROVAL_SEND, "Crypto REST 요청 : " + url);

                using (HttpResponseMessage response = await _httpClient.SendAsync(request).ConfigureAwait(false))
                {
                    byte[] raw = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    string body = Encoding.UTF8.GetString(raw);
                    int status = (int)response.StatusCode;

                    UtilApp.selmelorLog(LogTag.APPROVAL_RECEIVE, "Crypto REST 응답 (" + status + ") : " + body);

                    Crypto_Rest_Res res = Crypto_Rest_Res.SetTelegramField_Json(body, status);
                    if (!response.IsSuccessStatusCode)
                    {
                        // HTTP 오류는 본문과 관계없이 실패
                        res.ResultCode = "X";
                        if (string.IsNullOrEmpty(res.ResultMsg) || res.ResultMsg == "Empty response" || res.ResultMsg.StartsWith("JSON"))
                        {
                            res.ResultMsg = "HTTP " + status + " " + response.ReasonPhrase;
                        }
                    }
                    return res;
                }
            }
        }
    }
}

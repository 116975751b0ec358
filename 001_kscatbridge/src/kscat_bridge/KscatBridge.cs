/*
 * Runs a loopback HTTP listener that turns GET requests carrying a REQ telegram into calls to the
 * native KSCATApproval function, and answers each request as a JSONP script. Main accepts
 * connections in an endless loop and hands each context to Handle on the thread pool. Requests
 * therefore run concurrently and share only the constants and the static code-page-949 encoding.
 * Handle answers preflight, empty and ping requests itself. Otherwise it calls the DLL, decodes
 * the buffer and passes the text to BuildJson, whose values are escaped by Esc and sent by
 * WriteJsonp.
 */
using System;
using System.Net;
using System.Text;
using System.Runtime.InteropServices;
using System.Threading;

/// <summary>
/// Local bridge for card approvals.
/// Listens http://127.0.0.1:27099/?callback=cb&amp;REQ=AP...
///   -> P/Invoke KSCATApproval in ksnetcomm.dll -> returns the result as JSONP.
/// </summary>
class KscatBridge
{
    const int LISTEN_PORT = 27099;
    const string KS_IP = "127.0.0.1";
    const int KS_PORT = 27015;

    [DllImport("ksnetcomm.dll", CallingConvention = CallingConvention.StdCall,
               CharSet = CharSet.Ansi, EntryPoint = "KSCATApproval")]
    static extern int KSCATApproval(byte[] resp, string ip, int port, string req, int reqLen, int option);

    // The response comes in EUC-KR; decode explicitly as code page 949.
    static Encoding Enc949 = Encoding.GetEncoding(949);

    static void Main()
    {
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + LISTEN_PORT + "/");
        listener.Start();
        Console.WriteLine("[KscatBridge] listening http://127.0.0.1:" + LISTEN_PORT + "/  -> DLL KSCATApproval -> " + KS_IP + ":" + KS_PORT);
        while (true)
        {
            HttpListenerContext ctx;
            // A failed GetContext is skipped so one bad accept does not end the loop, which has no
            // exit path.
            try { ctx = listener.GetContext(); } catch { continue; }
            // ctx is declared inside the loop body, so each queued delegate captures its own
            // context rather than a later one.
            ThreadPool.QueueUserWorkItem(delegate { Handle(ctx); });
        }
    }

    static void Handle(HttpListenerContext ctx)
    {
        try
        {
            HttpListenerRequest req = ctx.Request;
            HttpListenerResponse res = ctx.Response;
            // These headers are added before any branch, so preflight, 400, error and JSONP
            // replies all carry them.
            res.AddHeader("Access-Control-Allow-Origin", "*");
            res.AddHeader("Access-Control-Allow-Private-Network", "true");
            res.AddHeader("Access-Control-Allow-Methods", "GET, OPTIONS");
            if (req.HttpMethod == "OPTIONS") { res.StatusCode = 200; res.Close(); return; }

            string cb = req.QueryString["callback"];
            string rawReq = req.QueryString["REQ"];
            // A missing callback falls back to the name callback; for example, ?REQ=PING yields
            // callback({...});.
            if (string.IsNullOrEmpty(cb)) cb = "callback";
            // the callback may only name a function: script text must not come back as the JSONP reply
            if (!System.Text.RegularExpressions.Regex.IsMatch(cb, @"^[A-Za-z_$][\w$.]*$")) { res.StatusCode = 400; res.Close(); return; }

            if (string.IsNullOrEmpty(rawReq))
            {
                WriteJsonp(res, cb, "{\"RES\":\"\",\"STATUS\":\"X\",\"MSG\":\"no REQ\"}");
                return;
            }
            // health probe: ping must return quickly without a store transaction
            if (rawReq.StartsWith("APPING") || rawReq == "PING")
            {
                WriteJsonp(res, cb, "{\"RES\":\"0000\",\"STATUS\":\"O\",\"MSG\":\"bridge alive\",\"BRIDGE\":\"1\"}");
                return;
            }

            // the page supplies the 'AP'-prefixed telegram; strip it for KSCATApproval
            string telegram = rawReq.StartsWith("AP") ? rawReq.Substring(2) : rawReq;
            byte[] buf = new byte[8192];
            int rc = KSCATApproval(buf, KS_IP, KS_PORT, telegram, telegram.Length, 0);
            // The whole 8192-byte buffer is decoded, so unused trailing zero bytes become NUL
            // characters that TrimEnd removes. NULs inside the text stay and are later turned into
            // spaces by Esc.
            string raw = Enc949.GetString(buf);
            raw = raw.TrimEnd('\0');
            string json = BuildJson(rc, raw);
            WriteJsonp(res, cb, json);
        }
        catch (Exception ex)
        {
            // Any exception becomes a JSONP error reply carrying the exception message; the inner
            // catch swallows a second failure, such as writing to a response that is already
            // closed.
            try { string ecb = ctx.Request.QueryString["callback"]; if (string.IsNullOrEmpty(ecb)) ecb = "callback"; WriteJsonp(ctx.Response, ecb, "{\"RES\":\"\",\"STATUS\":\"X\",\"MSG\":\"" + Esc(ex.Message) + "\"}"); } catch { }
        }
    }

    /// <summary>
    /// Extracts the structured fields from the raw response and builds the JSON result.
    /// </summary>
    static string BuildJson(int rc, string raw)
    {
        // OK only when the DLL rc > 0 and STATUS is 'O'.
        string status = "X";
        string tradeTime = "";
        string approvalNo = "";
        string cardTail = "";
        string txFlag = "";
        string msg = "";
        string resCode = "9999";
        try
        {
            // The first "0210" anchors fixed offsets, and "0200" is tried only when "0210" is
            // absent. Without either anchor, status stays X and the result cannot be OK.
            int i0210 = raw.IndexOf("0210");
            if (i0210 < 0) i0210 = raw.IndexOf("0200");
            if (i0210 >= 0)
            {
                txFlag = (i0210 + 4 <= raw.Length) ? raw.Substring(i0210, 4) : "";
                // Status sits 31 characters after the anchor. For an anchor at index 5, status is
                // raw[36] and the 12-character time starts 9 later, at 45, ending at 56.
                int iStatus = i0210 + 4 + 1 + 10 + 4 + 12;
                // Text that is too short keeps the default X instead of throwing.
                if (iStatus < raw.Length) status = raw.Substring(iStatus, 1);
                int iTime = iStatus + 1 + 8;
                if (iTime + 12 <= raw.Length) tradeTime = raw.Substring(iTime, 12);
            }
            // masked card number: digits, then asterisks
            System.Text.RegularExpressions.Match mCard =
                System.Text.RegularExpressions.Regex.Match(raw, @"(\d{6,}\*{4,}\d*)");
            // This takes the first match anywhere in raw, for example 123456****1234.
            if (mCard.Success) cardTail = mCard.Groups[1].Value;
            // approval number: a 6-12 digit run after "OK"
            System.Text.RegularExpressions.Match mOk =
                System.Text.RegularExpressions.Regex.Match(raw, @"OK\s*[:：]?\s*([0-9]{6,12})");
            // For example, "OK: 12345678" gives 12345678; the full-width colon is also accepted.
            if (mOk.Success) approvalNo = mOk.Groups[1].Value;
        }
        catch { }
        // Both conditions are required: rc 0 with status O still gives RES 9999.
        bool okStatus = (rc > 0) && status == "O";
        resCode = okStatus ? "0000" : "9999";
        // reason: only when not OK, taken from the error text embedded in raw.
        if (!okStatus && string.IsNullOrEmpty(msg))
        {
            // This fixed text is set when either two-letter marker appears, but a match of the
            // word pattern below replaces it.
            if (raw.Contains("KC") || raw.Contains("NE")) msg = "거절";
            System.Text.RegularExpressions.Match mErr =
                System.Text.RegularExpressions.Regex.Match(raw, @"(실패|거절|오류|초기화|에러)[^\x00]{0,12}");
            // The match is one listed word plus up to 12 following non-NUL characters, trimmed.
            if (mErr.Success) msg = mErr.Value.Trim();
        }

        StringBuilder sb = new StringBuilder();
        sb.Append("{");
        sb.Append("\"RES\":\"").Append(resCode).Append("\",");
        sb.Append("\"STATUS\":\"").Append(Esc(status)).Append("\",");
        sb.Append("\"TELEGRAMFLAG\":\"").Append(Esc(txFlag)).Append("\",");
        sb.Append("\"APPROVALNO\":\"").Append(Esc(approvalNo)).Append("\",");
        sb.Append("\"TRADETIME\":\"").Append(Esc(tradeTime)).Append("\",");
        sb.Append("\"CARDNO\":\"").Append(Esc(cardTail)).Append("\",");
        sb.Append("\"MSG\":\"").Append(Esc(msg)).Append("\",");
        sb.Append("\"DLLRC\":\"").Append(rc).Append("\",");
        sb.Append("\"RAW\":\"").Append(Esc(raw.Trim())).Append("\"");
        sb.Append("}");
        return sb.ToString();
    }

    static void WriteJsonp(HttpListenerResponse res, string cb, string json)
    {
        // The page's script tag then invokes the named function with the JSON object as its
        // argument.
        string body = cb + "(" + json + ");";
        byte[] bytes = Encoding.UTF8.GetBytes(body);
        res.ContentType = "application/javascript; charset=utf-8";
        // The length is the UTF-8 byte count rather than the character count, so Korean text in
        // MSG or RAW is sized correctly.
        res.ContentLength64 = bytes.Length;
        res.OutputStream.Write(bytes, 0, bytes.Length);
        res.OutputStream.Close();
    }

    static string Esc(string s)
    {
        // Null becomes empty, so unset fields can be passed directly.
        if (s == null) return "";
        StringBuilder sb = new StringBuilder();
        foreach (char c in s)
        {
            if (c == '"') sb.Append("\\\"");
            else if (c == '\\') sb.Append("\\\\");
            else if (c < 0x20) sb.Append(' ');
            else sb.Append(c);
        }
        return sb.ToString();
    }
}

/*
 * ksnetcomm.c - 스탠드인(stand-in): VAN사 네이티브 라이브러리 ksnetcomm.dll
 *
 * ksnetcomm.dll (VAN사 제공, 여기서는 구할 수 없음) 대신 Mono가 읽는 libksnetcomm.so.
 * scripts/setup.sh 가 gcc 로 build/native/libksnetcomm.so 를 만든다.
 * 코드가 부르는 함수만 내보낸다 (../shared/HOSTS.md 1.1 - 1.3).
 *
 *  - Request       : VAN 서버(루프백 전용)로 전문 1건 송신, 응답 1건 수신 (NorveRixApprovalBase, EncCatManager)
 *  - KSCATApproval : WelleRex 소켓 서버(127.0.0.1:DaemonPort)의 POS 클라이언트 (KscatBridge)
 *  - PadSerialPort / PadAsync* / NorveRix*Sign* : 서명패드 (src/Common/SignPadCommon.cs).
 *    패드는 장치이므로 설정(환경변수)에서 답하는 단순한 대역이다.
 *
 * 서명패드 결과 전달 (SignpadDlg 와의 약속, 원래 DLL 은 PadAsyncOpen(hwnd) 의 창으로 비동기 메시지를 보낸다):
 *   패드는 요청을 받는 즉시 답한다. 결과는 반환값으로 돌려준다. 음수 = 오류/취소 (-1 미오픈/미요청, -2 인자 오류).
 *     PadAsyncOpen/Initialization/ShareKey/Close/SignCancel : 0 = 정상
 *     PadAsyncPIN            : 비밀번호 숫자 (KSPAD_PIN, 기본 "1234", maxLength 자리까지)  -> bPin = "04" + D4
 *     PadAsyncLineTouch      : 선택 번호 (KSPAD_TOUCH, 기본 1)                              -> padTouch
 *     PadAsyncSelectDCC      : 선택 번호 (KSPAD_DCC, 기본 2 = 원화, 1/5 = DCC)              -> padTouch
 *     PadAsyncSign           : 0 = 요청 접수. 서명 이미지를 128x64 1bpp BMP 로 sign.bmp 에 쓴다
 *                              (이 .so 가 있는 폴더 = WelleRex 출력 폴더 = AppDefine.PathSignBmp, 또는 KSPAD_SIGN_OUT)
 *     PadAsyncSignData       : 0 = 서명 대기, 양수 = 서명 완료 (서명 데이터 길이), -1 = 서명 요청 없음
 *     PadAsyncEncryptedPIN/2 : 0 = 입력 완료. 16바이트 PIN 블록은 반환값에 담을 수 없으므로 추가 함수
 *       [DllImport("ksnetcomm.dll")] static extern long PadAsyncResult(byte[] buf, int size);
 *     로 가져간다 (>0 길이, 0 없음, -1 취소). 패킷 'E' + WK인덱스(2) + 자릿수 + PIN블록 HEX 16자 => bEncPin[4..19].
 *     PadAsyncResult 는 다른 요청의 결과 바이트도 돌려준다 (PIN: 'P' 자릿수 PIN, 선택: 문자 1개, 서명: 서명 데이터).
 *   설정: KSPAD_PIN, KSPAD_TOUCH, KSPAD_DCC, KSPAD_SIGN_BMP (서명으로 쓸 BMP; 없으면 기본 서명 획), KSPAD_SIGN_OUT.
 *
 * 서명 데이터 형식: BMP 를 128x64 흑백(1bpp, 잉크=1, 행 우선, MSB 먼저) 으로 줄인 1024 바이트의 Base64 (1368자 <= 1600).
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>
#include <errno.h>
#include <unistd.h>
#include <fcntl.h>
#include <poll.h>
#include <iconv.h>
#include <arpa/inet.h>
#include <netinet/in.h>
#include <netinet/tcp.h>
#include <sys/socket.h>
#include <sys/time.h>
#include <libgen.h>
#include <limits.h>

#define EXPORT __attribute__((visibility("default")))

#define STX 0x02
#define ETX 0x03

/* Request 오류 코드 (NorveRixApproval.GetNorverixCodeFromDll 과 같은 뜻) */
#define RC_PARAM   (-1)
#define RC_CONNECT (-3)
#define RC_SEND    (-4)
#define RC_RECV    (-5)

#define REQUEST_RESP_MAX 2048   /* NorveRixApprovalBase.MaxBufferSize (EncCatManager 는 8192) */
#define KSCAT_RESP_MAX   8191   /* KscatBridge 의 new byte[8192] */
#define CONNECT_TIMEOUT_MS 5000
#define KSCAT_READ_TIMEOUT_MS 180000

/* ------------------------------------------------------------------ 공통 소켓 */

static void put_msg(unsigned char *resp, int cap, const char *msg)
{
    if (resp == NULL || cap <= 0) return;
    int n = (int)strlen(msg);
    if (n >= cap) n = cap - 1;
    memcpy(resp, msg, n);
    resp[n] = 0;
}

/* IP 문자열: 숫자와 '.' 까지만 (C# 이 NUL 없이 넘김). 루프백(127.0.0.0/8)만 허용. */
static int parse_loopback(const char *ip, struct in_addr *out)
{
    char buf[16];
    int n = 0;
    if (ip == NULL) return 0;
    while (n < 15 && ((ip[n] >= '0' && ip[n] <= '9') || ip[n] == '.')) { buf[n] = ip[n]; n++; }
    buf[n] = 0;
    if (n == 0 || inet_pton(AF_INET, buf, out) != 1) return 0;
    return (ntohl(out->s_addr) >> 24) == 127;
}

static int connect_to(struct in_addr addr, int port, int timeout_ms)
{
    int fd = socket(AF_INET, SOCK_STREAM, 0);
    if (fd < 0) return -1;
    struct sockaddr_in sa;
    memset(&sa, 0, sizeof(sa));
    sa.sin_family = AF_INET;
    sa.sin_port = htons((uint16_t)port);
    sa.sin_addr = addr;
    int fl = fcntl(fd, F_GETFL, 0);
    fcntl(fd, F_SETFL, fl | O_NONBLOCK);
    int rc = connect(fd, (struct sockaddr *)&sa, sizeof(sa));
    if (rc < 0 && errno != EINPROGRESS) { close(fd); return -1; }
    if (rc < 0) {
        struct pollfd p = { fd, POLLOUT, 0 };
        if (poll(&p, 1, timeout_ms) <= 0) { close(fd); return -1; }
        int err = 0; socklen_t el = sizeof(err);
        getsockopt(fd, SOL_SOCKET, SO_ERROR, &err, &el);
        if (err != 0) { close(fd); return -1; }
    }
    fcntl(fd, F_SETFL, fl);
    return fd;
}

static int send_all(int fd, const unsigned char *p, int len)
{
    while (len > 0) {
        ssize_t n = send(fd, p, len, MSG_NOSIGNAL);
        if (n <= 0) { if (n < 0 && errno == EINTR) continue; return -1; }
        p += n; len -= (int)n;
    }
    return 0;
}

/* 정확히 len 바이트 수신. 0 성공, -1 끊김/오류, -2 시간초과 */
static int recv_exact(int fd, unsigned char *p, int len, int timeout_ms)
{
    while (len > 0) {
        struct pollfd pf = { fd, POLLIN, 0 };
        int r = poll(&pf, 1, timeout_ms);
        if (r == 0) return -2;
        if (r < 0) { if (errno == EINTR) continue; return -1; }
        ssize_t n = recv(fd, p, len, 0);
        if (n <= 0) { if (n < 0 && errno == EINTR) continue; return -1; }
        p += n; len -= (int)n;
    }
    return 0;
}

static int digits4(const unsigned char *p)
{
    int v = 0;
    for (int i = 0; i < 4; i++) {
        if (p[i] < '0' || p[i] > '9') return -1;
        v = v * 10 + (p[i] - '0');
    }
    return v;
}

/*
 * 응답 1건 수신. 첫 바이트로 틀을 고른다.
 *   STX : STX "LLLL" (LLLL 바이트: LLLL 다음부터 ETX 까지) CRC2       (키 전문, ADSL)
 *   숫자: "LLLL" + LLLL 바이트                                          (NI/CI/AP/CP/OW ...)
 *   그 밖 (Sub 응답 등): 상대가 잠시 멈출 때까지 받은 만큼
 * 반환: 길이(>0) 또는 RC_RECV
 */
static int recv_telegram(int fd, unsigned char *buf, int cap, int timeout_ms)
{
    int r = recv_exact(fd, buf, 1, timeout_ms);
    if (r != 0) return RC_RECV;
    if (buf[0] == STX) {
        if (cap < 5 || recv_exact(fd, buf + 1, 4, timeout_ms) != 0) return RC_RECV;
        int l = digits4(buf + 1);
        if (l < 1 || 5 + l + 2 > cap) return RC_RECV;
        if (recv_exact(fd, buf + 5, l + 2, timeout_ms) != 0) return RC_RECV;
        return 5 + l + 2;
    }
    if (buf[0] >= '0' && buf[0] <= '9') {
        if (cap < 4 || recv_exact(fd, buf + 1, 3, timeout_ms) != 0) return RC_RECV;
        int l = digits4(buf);
        if (l < 1 || 4 + l > cap) return RC_RECV;
        if (recv_exact(fd, buf + 4, l, timeout_ms) != 0) return RC_RECV;
        return 4 + l;
    }
    int got = 1;
    while (got < cap) {
        struct pollfd pf = { fd, POLLIN, 0 };
        if (poll(&pf, 1, 300) <= 0) break;
        ssize_t n = recv(fd, buf + got, cap - got, 0);
        if (n <= 0) break;
        got += (int)n;
    }
    return got;
}

/* ------------------------------------------------------------------ Request */

EXPORT int Request(unsigned char *resp, const unsigned char *ip, int port, int telegramType,
                   const unsigned char *req, int reqLen, int rTimeout, int cOption)
{
    (void)telegramType; (void)cOption;
    struct in_addr addr;
    if (resp == NULL || req == NULL || reqLen <= 0 || port <= 0 || port > 65535) {
        put_msg(resp, REQUEST_RESP_MAX, "parameter error");
        return RC_PARAM;
    }
    if (!parse_loopback((const char *)ip, &addr)) {
        /* 루프백이 아닌 주소(비상 서버 포함)에는 연결하지 않는다 */
        put_msg(resp, REQUEST_RESP_MAX, "connect refused: stand-in connects to loopback only");
        return RC_CONNECT;
    }
    if (rTimeout <= 0) rTimeout = 15000;
    int fd = connect_to(addr, port, CONNECT_TIMEOUT_MS);
    if (fd < 0) { put_msg(resp, REQUEST_RESP_MAX, "connect failed"); return RC_CONNECT; }
    if (send_all(fd, req, reqLen) != 0) { close(fd); put_msg(resp, REQUEST_RESP_MAX, "send failed"); return RC_SEND; }
    unsigned char *tmp = malloc(REQUEST_RESP_MAX);
    int n = recv_telegram(fd, tmp, REQUEST_RESP_MAX, rTimeout);
    close(fd);
    if (n <= 0) { free(tmp); put_msg(resp, REQUEST_RESP_MAX, "receive failed"); return RC_RECV; }
    memcpy(resp, tmp, n);
    free(tmp);
    return n;
}

/* ------------------------------------------------------------------ KSCATApproval */

/* Mono 는 CharSet.Ansi 문자열을 UTF-8 로 넘긴다. WelleRex 는 CP949 로 읽으므로 변환한다. */
static int utf8_to_cp949(const char *in, unsigned char **out)
{
    size_t inl = strlen(in);
    size_t cap = inl * 2 + 16, outl = cap;
    unsigned char *buf = malloc(cap);
    char *ip = (char *)in, *op = (char *)buf;
    iconv_t cd = iconv_open("CP949", "UTF-8");
    if (cd == (iconv_t)-1) { memcpy(buf, in, inl); *out = buf; return (int)inl; }
    size_t r = iconv(cd, &ip, &inl, &op, &outl);
    iconv_close(cd);
    if (r == (size_t)-1) { free(buf); return -1; }
    *out = buf;
    return (int)(cap - outl);
}

EXPORT int KSCATApproval(unsigned char *resp, const char *ip, int port, const char *req, int reqLen, int option)
{
    (void)reqLen; (void)option;   /* reqLen 은 UTF-16 문자 수라 쓰지 않는다: strlen 사용 */
    struct in_addr addr;
    if (resp == NULL || req == NULL || port <= 0 || port > 65535 || req[0] == 0) return RC_PARAM;
    if (!parse_loopback(ip, &addr)) return RC_CONNECT;
    unsigned char *wire = NULL;
    int wl = utf8_to_cp949(req, &wire);
    if (wl <= 0) { free(wire); return RC_PARAM; }
    int fd = connect_to(addr, port, CONNECT_TIMEOUT_MS);
    if (fd < 0) { free(wire); return RC_CONNECT; }
    int s = send_all(fd, wire, wl);
    free(wire);
    if (s != 0) { close(fd); return RC_SEND; }
    int n = recv_telegram(fd, resp, KSCAT_RESP_MAX, KSCAT_READ_TIMEOUT_MS);
    close(fd);
    if (n <= 0) return RC_RECV;
    resp[n] = 0;
    return n;
}

/* ------------------------------------------------------------------ 서명 데이터 (BMP <-> ASCII) */

#define SIGN_W 128
#define SIGN_H 64
#define SIGN_BYTES (SIGN_W * SIGN_H / 8)

static const char B64[] = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";

static int b64_encode(const unsigned char *in, int n, char *out)
{
    int o = 0;
    for (int i = 0; i < n; i += 3) {
        unsigned v = in[i] << 16 | (i + 1 < n ? in[i + 1] << 8 : 0) | (i + 2 < n ? in[i + 2] : 0);
        out[o++] = B64[(v >> 18) & 63];
        out[o++] = B64[(v >> 12) & 63];
        out[o++] = i + 1 < n ? B64[(v >> 6) & 63] : '=';
        out[o++] = i + 2 < n ? B64[v & 63] : '=';
    }
    out[o] = 0;
    return o;
}

static int b64_decode(const char *in, unsigned char *out, int cap)
{
    int o = 0, bits = 0; unsigned v = 0;
    for (; *in; in++) {
        const char *p = strchr(B64, *in);
        if (*in == '=' ) break;
        if (p == NULL) continue;
        v = v << 6 | (unsigned)(p - B64); bits += 6;
        if (bits >= 8) { bits -= 8; if (o < cap) out[o++] = (unsigned char)(v >> bits); }
    }
    return o;
}

static uint32_t rd32(const unsigned char *p) { return p[0] | p[1] << 8 | p[2] << 16 | (uint32_t)p[3] << 24; }
static uint16_t rd16(const unsigned char *p) { return (uint16_t)(p[0] | p[1] << 8); }

/* 무압축 BMP(1/4/8/24/32bpp) 를 128x64 흑백으로 줄인다: 칸마다 평균 밝기 < 128 이면 잉크. 0 성공 */
static int bmp_to_mono(const unsigned char *bmp, int size, unsigned char mono[SIGN_BYTES])
{
    if (size < 54 || bmp[0] != 'B' || bmp[1] != 'M') return -1;
    uint32_t off = rd32(bmp + 10), hs = rd32(bmp + 14);
    int w = (int)rd32(bmp + 18), h = (int)rd32(bmp + 22);
    int bpp = rd16(bmp + 28), comp = (int)rd32(bmp + 30);
    int topdown = h < 0; if (h < 0) h = -h;
    if (w <= 0 || h <= 0 || (comp != 0 && comp != 3) || (bpp != 1 && bpp != 4 && bpp != 8 && bpp != 24 && bpp != 32)) return -1;
    int stride = ((w * bpp + 31) / 32) * 4;
    if ((long)off + (long)stride * h > size) return -1;
    const unsigned char *pal = bmp + 14 + hs;
    memset(mono, 0, SIGN_BYTES);
    for (int cy = 0; cy < SIGN_H; cy++) {
        int y0 = cy * h / SIGN_H, y1 = (cy + 1) * h / SIGN_H; if (y1 <= y0) y1 = y0 + 1;
        for (int cx = 0; cx < SIGN_W; cx++) {
            int x0 = cx * w / SIGN_W, x1 = (cx + 1) * w / SIGN_W; if (x1 <= x0) x1 = x0 + 1;
            long sum = 0, cnt = 0;
            for (int y = y0; y < y1 && y < h; y++) {
                const unsigned char *row = bmp + off + (long)stride * (topdown ? y : h - 1 - y);
                for (int x = x0; x < x1 && x < w; x++) {
                    int r, g, b;
                    if (bpp >= 24) { const unsigned char *px = row + x * (bpp / 8); b = px[0]; g = px[1]; r = px[2]; }
                    else {
                        int idx;
                        if (bpp == 8) idx = row[x];
                        else if (bpp == 4) idx = (row[x / 2] >> ((x & 1) ? 0 : 4)) & 15;
                        else idx = (row[x / 8] >> (7 - (x & 7))) & 1;
                        const unsigned char *q = pal + idx * 4;
                        if (q + 3 > bmp + size) return -1;
                        b = q[0]; g = q[1]; r = q[2];
                    }
                    sum += (r * 30 + g * 59 + b * 11) / 100; cnt++;
                }
            }
            if (cnt && sum / cnt < 128) mono[cy * (SIGN_W / 8) + cx / 8] |= (unsigned char)(0x80 >> (cx & 7));
        }
    }
    return 0;
}

static unsigned char *read_file(const char *path, int *size)
{
    FILE *f = fopen(path, "rb");
    if (!f) return NULL;
    fseek(f, 0, SEEK_END); long n = ftell(f); fseek(f, 0, SEEK_SET);
    if (n <= 0 || n > 64 * 1024 * 1024) { fclose(f); return NULL; }
    unsigned char *b = malloc(n);
    if (fread(b, 1, n, f) != (size_t)n) { fclose(f); free(b); return NULL; }
    fclose(f);
    *size = (int)n;
    return b;
}

/* 서명 BMP 데이터 -> ASCII 서명 데이터. 반환: 길이 또는 음수 */
EXPORT int NorveRixBMPDatatoSignData(const unsigned char *pSignBinData, int iSignDataSize, unsigned char *pReturn)
{
    unsigned char mono[SIGN_BYTES];
    if (pSignBinData == NULL || pReturn == NULL) return -1;
    if (bmp_to_mono(pSignBinData, iSignDataSize, mono) != 0) return -2;
    return b64_encode(mono, SIGN_BYTES, (char *)pReturn);
}

EXPORT int NorveRixBMPtoSignData(const char *bmp_path, unsigned char *out_enc_data)
{
    int size = 0;
    if (bmp_path == NULL || out_enc_data == NULL) return -1;
    unsigned char *b = read_file(bmp_path, &size);
    if (b == NULL) return -3;
    int r = NorveRixBMPDatatoSignData(b, size, out_enc_data);
    free(b);
    return r;
}

/* ASCII 서명 데이터 -> 128x64 1bpp BMP 파일. 반환: 파일 크기 또는 음수 */
EXPORT int NorveRixSignDataToBMP(const char *bmp_path, const char *input_enc_data)
{
    unsigned char mono[SIGN_BYTES];
    if (bmp_path == NULL || input_enc_data == NULL) return -1;
    if (b64_decode(input_enc_data, mono, SIGN_BYTES) != SIGN_BYTES) return -2;
    const int stride = SIGN_W / 8, off = 14 + 40 + 8, total = off + stride * SIGN_H;
    unsigned char hdr[62];
    memset(hdr, 0, sizeof(hdr));
    hdr[0] = 'B'; hdr[1] = 'M';
    hdr[2] = total & 255; hdr[3] = total >> 8; hdr[10] = off;
    hdr[14] = 40; hdr[18] = SIGN_W; hdr[22] = SIGN_H; hdr[26] = 1; hdr[28] = 1;
    hdr[34] = (stride * SIGN_H) & 255; hdr[35] = (stride * SIGN_H) >> 8;
    hdr[46] = 2; hdr[50] = 2;
    /* 팔레트: 0 = 흰색, 1 = 검정(잉크) */
    hdr[54] = hdr[55] = hdr[56] = 255;
    FILE *f = fopen(bmp_path, "wb");
    if (!f) return -3;
    fwrite(hdr, 1, sizeof(hdr), f);
    for (int y = SIGN_H - 1; y >= 0; y--) fwrite(mono + y * stride, 1, stride, f);
    fclose(f);
    return total;
}

/* ------------------------------------------------------------------ 서명패드 */

static int g_padPort = 0, g_padBaud = 0, g_padOpen = 0;
static unsigned char g_result[2048];
static int g_resultLen = 0;      /* >0 결과 있음, 0 없음, -1 취소 */
static int g_signLen = 0;        /* 마지막 서명 데이터 길이 (>0 완료, 0 요청 없음) */

static const char *setting(const char *name, const char *def)
{
    const char *v = getenv(name);
    return (v && *v) ? v : def;
}

static void set_result(const unsigned char *p, int n)
{
    if (n > (int)sizeof(g_result)) n = sizeof(g_result);
    memcpy(g_result, p, n);
    g_resultLen = n;
}

EXPORT void PadSerialPort(int portNum, int baudrate)
{
    g_padPort = portNum;
    g_padBaud = baudrate;
}

EXPORT int64_t PadAsyncOpen(void *hwnd)
{
    (void)hwnd;
    if (g_padPort <= 0 || g_padBaud <= 0) return -1;
    g_padOpen = 1;
    g_resultLen = 0;
    return 0;
}

EXPORT int64_t PadAsyncInitialization(void)
{
    if (!g_padOpen) return -1;
    g_resultLen = 0;
    g_signLen = 0;
    return 0;
}

EXPORT int64_t PadAsyncClose(void)
{
    g_padOpen = 0;
    return 0;
}

EXPORT int64_t PadAsyncSignCancel(void)
{
    if (!g_padOpen) return -1;
    g_resultLen = -1;
    g_signLen = 0;
    return 0;
}

EXPORT int64_t PadAsyncResult(unsigned char *buf, int size)
{
    int n = g_resultLen;
    if (n <= 0) return n;
    if (buf == NULL || size < n) return -2;
    memcpy(buf, g_result, n);
    g_resultLen = 0;
    return n;
}

static const char *pad_pin(void)
{
    const char *pin = setting("KSPAD_PIN", "1234");
    size_t l = strlen(pin);
    if (l < 4 || l > 12 || strspn(pin, "0123456789") != l) pin = "1234";
    return pin;
}

EXPORT int64_t PadAsyncPIN(const char *type, const char *maxLength, const char *m1, const char *m2,
                           const char *m3, const char *m4, const char *time)
{
    (void)type; (void)m1; (void)m2; (void)m3; (void)m4; (void)time;
    if (!g_padOpen) return -1;
    const char *pin = pad_pin();
    int max = maxLength ? atoi(maxLength) : 0;
    int l = (int)strlen(pin);
    if (max > 0 && l > max) l = max;
    unsigned char pk[16];
    pk[0] = 'P'; pk[1] = (unsigned char)('0' + (l % 10));
    memcpy(pk + 2, pin, l);
    set_result(pk, 2 + l);
    int64_t v = 0;
    for (int i = 0; i < l; i++) v = v * 10 + (pin[i] - '0');
    return v;
}

/* ISO 9564 형식 0 PIN 블록 (PIN 필드 XOR PAN 필드) 을 HEX 16자로 */
static void pin_block_hex(const char *pin, const char *pan, char out[17])
{
    unsigned char pf[8], af[8];
    int l = (int)strlen(pin);
    char d[16];
    d[0] = '0'; d[1] = (char)('0' + l);
    for (int i = 2; i < 16; i++) d[i] = (i - 2 < l) ? pin[i - 2] : 'F';
    for (int i = 0; i < 8; i++) {
        int hi = d[2 * i] == 'F' ? 15 : d[2 * i] - '0', lo = d[2 * i + 1] == 'F' ? 15 : d[2 * i + 1] - '0';
        pf[i] = (unsigned char)(hi << 4 | lo);
    }
    char digits[32]; int nd = 0;
    for (const char *p = pan ? pan : ""; *p && nd < 31; p++) if (*p >= '0' && *p <= '9') digits[nd++] = *p;
    char a[16]; memset(a, '0', 16);
    /* 검증 숫자를 뺀 오른쪽 12자리 */
    int end = nd - 1, start = end - 12; if (start < 0) start = 0;
    for (int i = start, j = 16 - (end - start); i < end; i++, j++) a[j] = digits[i];
    for (int i = 0; i < 8; i++) af[i] = (unsigned char)((a[2 * i] - '0') << 4 | (a[2 * i + 1] - '0'));
    for (int i = 0; i < 8; i++) sprintf(out + 2 * i, "%02X", pf[i] ^ af[i]);
    out[16] = 0;
}

static int64_t enc_pin_result(const char *card, const char *wkIdx, const char *minLength, const char *maxLength)
{
    if (!g_padOpen) return -1;
    const char *pin = pad_pin();
    int l = (int)strlen(pin);
    int mn = minLength ? atoi(minLength) : 0, mx = maxLength ? atoi(maxLength) : 0;
    if ((mn > 0 && l < mn) || (mx > 0 && l > mx)) { g_resultLen = -1; return 0; }
    unsigned char pk[20];
    char blk[17];
    pin_block_hex(pin, card, blk);
    pk[0] = 'E';
    pk[1] = (unsigned char)(wkIdx && wkIdx[0] ? wkIdx[0] : '0');
    pk[2] = (unsigned char)(wkIdx && wkIdx[0] && wkIdx[1] ? wkIdx[1] : '0');
    pk[3] = (unsigned char)('0' + (l % 10));
    memcpy(pk + 4, blk, 16);
    set_result(pk, 20);
    return 0;
}

EXPORT int64_t PadAsyncEncryptedPIN(const char *cardNumber, const char *workingkeyIndex, const char *workingkey,
                                    const char *minLength, const char *maxLength, const char *m1, const char *m2,
                                    const char *m3, const char *m4, const char *time)
{
    (void)workingkey; (void)m1; (void)m2; (void)m3; (void)m4; (void)time;
    if (cardNumber == NULL) return -2;
    return enc_pin_result(cardNumber, workingkeyIndex, minLength, maxLength);
}

EXPORT int64_t PadAsyncEncryptedPIN2(const unsigned char *encCard, int encLen, const char *workingkeyIndex,
                                     const char *workingkey, const char *minLength, const char *maxLength,
                                     const char *m1, const char *m2, const char *m3, const char *m4, const char *time)
{
    (void)workingkey; (void)m1; (void)m2; (void)m3; (void)m4; (void)time;
    if (encCard == NULL || encLen <= 0) return -2;
    /* 암호화된 카드번호는 풀 수 없으므로 PAN 필드는 0 으로 둔다 */
    return enc_pin_result("", workingkeyIndex, minLength, maxLength);
}

EXPORT int64_t PadAsyncLineTouch(const char *type, const char *m1, const char *m2, const char *m3,
                                 const char *m4, const char *m5)
{
    (void)type; (void)m1; (void)m2; (void)m3; (void)m4; (void)m5;
    if (!g_padOpen) return -1;
    unsigned char c = (unsigned char)setting("KSPAD_TOUCH", "1")[0];
    set_result(&c, 1);
    return (c >= '0' && c <= '9') ? c - '0' : c;
}

EXPORT int64_t PadAsyncSelectDCC(const char *timeout, const char *localCode, const char *localAmount,
                                 const char *homeCode, const char *homeAmount, const char *currency, const char *markup)
{
    (void)timeout; (void)localCode; (void)localAmount; (void)homeCode; (void)currency; (void)markup;
    if (!g_padOpen) return -1;
    if (homeAmount == NULL || homeAmount[0] == 0) return -2;
    unsigned char c = (unsigned char)setting("KSPAD_DCC", "2")[0];
    set_result(&c, 1);
    return (c >= '0' && c <= '9') ? c - '0' : c;
}

/* 기본 서명 획: KSPAD_SIGN_BMP 가 없을 때 쓰는 128x64 흑백 그림 (사인 곡선 두 줄) */
static void default_sign(unsigned char mono[SIGN_BYTES])
{
    static const signed char wave[16] = { 0, 5, 9, 12, 13, 12, 9, 5, 0, -5, -9, -12, -13, -12, -9, -5 };
    memset(mono, 0, SIGN_BYTES);
    for (int x = 8; x < SIGN_W - 8; x++) {
        int ys[2] = { 26 + wave[(x / 3) & 15], 40 - wave[(x / 5) & 15] / 2 };
        for (int k = 0; k < 2; k++)
            for (int t = 0; t < 2; t++) {
                int y = ys[k] + t;
                mono[y * (SIGN_W / 8) + x / 8] |= (unsigned char)(0x80 >> (x & 7));
            }
    }
}

/* 서명 이미지 파일: KSPAD_SIGN_OUT, 없으면 이 .so 가 있는 폴더의 sign.bmp */
static void sign_out_path(char *path, size_t cap)
{
    const char *o = getenv("KSPAD_SIGN_OUT");
    if (o && *o) { snprintf(path, cap, "%s", o); return; }
    /* 이 .so 가 올라간 절대 경로: /proc/self/maps 에서 이 함수 주소를 담은 줄 */
    char dir[PATH_MAX] = ".", line[PATH_MAX + 128];
    uintptr_t me = (uintptr_t)&sign_out_path;
    FILE *f = fopen("/proc/self/maps", "r");
    while (f && fgets(line, sizeof(line), f)) {
        unsigned long lo, hi;
        char *slash = strchr(line, '/');
        if (sscanf(line, "%lx-%lx", &lo, &hi) == 2 && me >= lo && me < hi && slash) {
            slash[strcspn(slash, "\n")] = 0;
            snprintf(dir, sizeof(dir), "%s", dirname(slash));
            break;
        }
    }
    if (f) fclose(f);
    snprintf(path, cap, "%s/sign.bmp", dir);
}

EXPORT int64_t PadAsyncSign(const char *hash, const char *substitution, const char *workinKey,
                            const char *m1, const char *m2, const char *m3, const char *m4)
{
    (void)hash; (void)substitution; (void)workinKey; (void)m1; (void)m2; (void)m3; (void)m4;
    if (!g_padOpen) return -1;
    char out[SIGN_BYTES * 2];
    char path[PATH_MAX + 16];
    const char *bmp = getenv("KSPAD_SIGN_BMP");
    int n = -1;
    if (bmp && *bmp) n = NorveRixBMPtoSignData(bmp, (unsigned char *)out);
    if (n <= 0) {
        unsigned char mono[SIGN_BYTES];
        default_sign(mono);
        n = b64_encode(mono, SIGN_BYTES, out);
    }
    /* 패드가 받은 서명을 1bpp BMP 로 남긴다 (SignpadDlg/PrintHelper 가 sign.bmp 를 읽는다) */
    sign_out_path(path, sizeof(path));
    if (NorveRixSignDataToBMP(path, out) <= 0) { g_signLen = 0; return -3; }
    set_result((unsigned char *)out, n);
    g_signLen = n;
    return 0;
}

/* 서명 완료 확인: 양수 = 완료 (서명 데이터 길이), 0 = 대기, -1 = 서명 요청 없음/취소 */
EXPORT int64_t PadAsyncSignData(void)
{
    if (!g_padOpen) return -1;
    return g_signLen > 0 ? g_signLen : -1;
}

/* 리더기 D7 응답 ([0] = L, 전체 L+1 바이트) 을 패드에 넘긴다 */
EXPORT int64_t PadAsyncShareKey(const unsigned char *encryptedKey, int encryptedKeyLength)
{
    if (!g_padOpen) return -1;
    if (encryptedKey == NULL || encryptedKeyLength <= 1) return -2;
    int ok = encryptedKey[0] + 1 == encryptedKeyLength;
    set_result((const unsigned char *)(ok ? "K00" : "K99"), 3);
    return ok ? 0 : -2;
}

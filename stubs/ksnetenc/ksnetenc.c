/*
 * ksnetenc.c - 스탠드인(stand-in): VAN사 리더기 키주입 암호 라이브러리 libksnetenc.dll
 *
 * libksnetenc.dll (VAN사 제공, 여기서는 구할 수 없음) 대신 Mono 가 읽는 libksnetenc.so.
 * scripts/setup.sh 가 gcc 로 build/native/libksnetenc.so 를 만든다 (libcrypto 사용).
 * KeyInjectForkHandler (src/CTA_Ver1/KeyInjectForkHandler.cs) 가 부르는 다섯 함수만 내보낸다 (HOSTS.md 1.4).
 *
 *  - HIGHT_encrypt        : HIGHT (KISA/TTAS.KO-12.0040, 64비트 블록, 128비트 키) CBC, IV = 0,
 *                           PKCS#7 패딩을 늘 붙인다 -> 16 -> 24, 421 -> 424 바이트. 반환 = 암호문 길이.
 *                           리더기 스탠드인 (stubs/devices/hight.py) 이 같은 방식으로 푼다.
 *  - Process_KEY_CERT     : 키서버 (stubs/van/key_server.py) 의 MSAU 응답 검증.
 *                           Hash32 = SHA-256(Random32), Sign256 = 키서버 RSA-2048 서명 (PKCS#1 v1.5, SHA-256) 를
 *                           아래 내장 공개키로 확인하고 pk 파일 ("KSPK" + Random32 + 공개키 SHA-256) 을 쓴다.
 *  - Make_IPEK_Request    : rno16 (난수) 을 만들고 Enc256 = RSA-2048 공개키 암호 (PKCS#1 v1.5 type 2) 의
 *                           "KSIK" + serial10 + rno16 + Random32 (pk 파일의 세션 난수). 키서버가 개인키로 푼다.
 *  - Process_IPEK_Response: EncIPEK72 검증/복호 (HOSTS.md 1.4: rno16 으로 3DES-CMAC 파생 -> AES-128-CBC, MAC 8,
 *                           SHA-256, LEN 00 10) 후 fk 파일 = "KSFK" + HIGHT(fkMkey, 응답일시14 + KSN10 + IPEK16).
 *  - ProcessLoadFutureKey : fkMkey 를 기억하고 fk 파일을 읽는다. fkYear = 응답일시 앞 4자리, pkStatus = pk 파일 유효 1/0.
 *                           반환 0 = fk 읽음, 1 = fk 없음, 음수 = fk 손상.
 * 반환값: 0 = 정상 (SecureSuccess), 음수 = 오류.
 *
 * 내장 공개키는 스탠드인 한 쌍의 시험용 키다 (개인키는 stubs/van/key_server.py). 실제 VAN 키가 아니다.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>
#include <openssl/bn.h>
#include <openssl/evp.h>
#include <openssl/rand.h>

#define EXPORT __attribute__((visibility("default")))

/* ------------------------------------------------------------------ HIGHT (TTAS.KO-12.0040) */

static uint8_t hight_delta[128];

static void hight_init_delta(void)
{
    /* LFSR x^7 + x^3 + 1, δ0 = 1011010b */
    uint8_t s = 0x5A;
    hight_delta[0] = s;
    for (int i = 1; i < 128; i++) {
        uint8_t bit = ((s >> 3) ^ s) & 1;
        s = (uint8_t)((s >> 1) | (bit << 6));
        hight_delta[i] = s;
    }
}

/* 라운드 키: WK[0..7], SK[0..127]. mk[i] = MK_i */
static void hight_key_schedule(const uint8_t mk[16], uint8_t wk[8], uint8_t sk[128])
{
    if (hight_delta[0] == 0) hight_init_delta();
    for (int i = 0; i < 4; i++) {
        wk[i] = mk[i + 12];
        wk[i + 4] = mk[i];
    }
    for (int i = 0; i < 8; i++) {
        for (int j = 0; j < 8; j++)
            sk[16 * i + j] = (uint8_t)(mk[(j - i) & 7] + hight_delta[16 * i + j]);
        for (int j = 0; j < 8; j++)
            sk[16 * i + j + 8] = (uint8_t)(mk[((j - i) & 7) + 8] + hight_delta[16 * i + j + 8]);
    }
}

static inline uint8_t rol8(uint8_t x, int n) { return (uint8_t)((x << n) | (x >> (8 - n))); }
static inline uint8_t hf0(uint8_t x) { return rol8(x, 1) ^ rol8(x, 2) ^ rol8(x, 7); }
static inline uint8_t hf1(uint8_t x) { return rol8(x, 3) ^ rol8(x, 4) ^ rol8(x, 6); }

/* 한 블록 암호화. p[i] = P_i, c[i] = C_i */
static void hight_encrypt_block(const uint8_t wk[8], const uint8_t sk[128], const uint8_t p[8], uint8_t c[8])
{
    uint8_t x[8], t[8];
    x[0] = (uint8_t)(p[0] + wk[0]); x[1] = p[1];
    x[2] = p[2] ^ wk[1];            x[3] = p[3];
    x[4] = (uint8_t)(p[4] + wk[2]); x[5] = p[5];
    x[6] = p[6] ^ wk[3];            x[7] = p[7];
    for (int i = 0; i < 32; i++) {
        const uint8_t *k = sk + 4 * i;
        t[1] = x[0]; t[3] = x[2]; t[5] = x[4]; t[7] = x[6];
        t[0] = x[7] ^ (uint8_t)(hf0(x[6]) + k[3]);
        t[2] = (uint8_t)(x[1] + (hf1(x[0]) ^ k[0]));
        t[4] = x[3] ^ (uint8_t)(hf0(x[2]) + k[1]);
        t[6] = (uint8_t)(x[5] + (hf1(x[4]) ^ k[2]));
        if (i == 31) {   /* 마지막 라운드는 자리를 돌리지 않는다 */
            x[1] = t[2]; x[3] = t[4]; x[5] = t[6]; x[7] = t[0];
        } else {
            memcpy(x, t, 8);
        }
    }
    c[0] = (uint8_t)(x[0] + wk[4]); c[1] = x[1];
    c[2] = x[2] ^ wk[5];            c[3] = x[3];
    c[4] = (uint8_t)(x[4] + wk[6]); c[5] = x[5];
    c[6] = x[6] ^ wk[7];            c[7] = x[7];
}

static void hight_decrypt_block(const uint8_t wk[8], const uint8_t sk[128], const uint8_t c[8], uint8_t p[8])
{
    uint8_t x[8], t[8];
    x[0] = (uint8_t)(c[0] - wk[4]); x[1] = c[1];
    x[2] = c[2] ^ wk[5];            x[3] = c[3];
    x[4] = (uint8_t)(c[4] - wk[6]); x[5] = c[5];
    x[6] = c[6] ^ wk[7];            x[7] = c[7];
    for (int i = 31; i >= 0; i--) {
        const uint8_t *k = sk + 4 * i;
        if (i == 31) {   /* 마지막 라운드: 돌리지 않은 상태 */
            t[0] = x[0]; t[2] = x[2]; t[4] = x[4]; t[6] = x[6];
            t[1] = (uint8_t)(x[1] - (hf1(x[0]) ^ k[0]));
            t[3] = x[3] ^ (uint8_t)(hf0(x[2]) + k[1]);
            t[5] = (uint8_t)(x[5] - (hf1(x[4]) ^ k[2]));
            t[7] = x[7] ^ (uint8_t)(hf0(x[6]) + k[3]);
        } else {
            t[0] = x[1]; t[2] = x[3]; t[4] = x[5]; t[6] = x[7];
            t[7] = x[0] ^ (uint8_t)(hf0(t[6]) + k[3]);
            t[1] = (uint8_t)(x[2] - (hf1(t[0]) ^ k[0]));
            t[3] = x[4] ^ (uint8_t)(hf0(t[2]) + k[1]);
            t[5] = (uint8_t)(x[6] - (hf1(t[4]) ^ k[2]));
        }
        memcpy(x, t, 8);
    }
    p[0] = (uint8_t)(x[0] - wk[0]); p[1] = x[1];
    p[2] = x[2] ^ wk[1];            p[3] = x[3];
    p[4] = (uint8_t)(x[4] - wk[2]); p[5] = x[5];
    p[6] = x[6] ^ wk[3];            p[7] = x[7];
}

/* CBC (IV 0) + PKCS#7. dest 는 (slen/8+1)*8 바이트. 반환 = 길이 */
static int hight_cbc_encrypt(uint8_t *dest, const uint8_t *src, int slen, const uint8_t key[16])
{
    uint8_t wk[8], sk[128], iv[8] = { 0 }, blk[8];
    int total = (slen / 8 + 1) * 8, pad = total - slen;
    hight_key_schedule(key, wk, sk);
    for (int off = 0; off < total; off += 8) {
        for (int j = 0; j < 8; j++) {
            int k = off + j;
            blk[j] = (uint8_t)((k < slen ? src[k] : pad) ^ iv[j]);
        }
        hight_encrypt_block(wk, sk, blk, dest + off);
        memcpy(iv, dest + off, 8);
    }
    return total;
}

/* 반환 = 평문 길이, 음수 = 패딩 오류 */
static int hight_cbc_decrypt(uint8_t *dest, const uint8_t *src, int slen, const uint8_t key[16])
{
    uint8_t wk[8], sk[128], iv[8] = { 0 };
    if (slen <= 0 || slen % 8) return -1;
    hight_key_schedule(key, wk, sk);
    for (int off = 0; off < slen; off += 8) {
        hight_decrypt_block(wk, sk, src + off, dest + off);
        for (int j = 0; j < 8; j++) dest[off + j] ^= iv[j];
        memcpy(iv, src + off, 8);
    }
    int pad = dest[slen - 1];
    if (pad < 1 || pad > 8) return -1;
    for (int j = 0; j < pad; j++) if (dest[slen - 1 - j] != pad) return -1;
    return slen - pad;
}

/* HIGHT 한 블록 (시험 벡터 확인용, 내보내지 않는다).
 * 바이트 배열의 i 번째 = 규격의 MK_i / P_i / C_i. 규격의 시험 벡터는 MK15..MK0, P7..P0 순으로 적혀 있어
 * 배열로는 뒤집어 넣는다: 키 00 11 .. ff, 평문 00..00 -> 암호문 00 f4 18 ae d9 4f 03 f2 (stubs/devices/hight.py 참고) */
void hight_ecb_block(uint8_t out[8], const uint8_t in[8], const uint8_t key[16], int decrypt)
{
    uint8_t wk[8], sk[128];
    hight_key_schedule(key, wk, sk);
    if (decrypt) hight_decrypt_block(wk, sk, in, out); else hight_encrypt_block(wk, sk, in, out);
}

EXPORT int HIGHT_encrypt(unsigned char *dest, const unsigned char *src, int slen, const unsigned char *key16)
{
    if (dest == NULL || src == NULL || key16 == NULL || slen < 0) return -1;
    return hight_cbc_encrypt(dest, src, slen, key16);
}

/* ------------------------------------------------------------------ 공통 암호 (libcrypto) */

/* 키서버 시험용 RSA-2048 공개키 (e = 65537) */
static const char KEYSERVER_N_HEX[] =
    "C380D3CE3D7C5D09ED8A5C58DD0315B89A28823EC9BF00F70D4C5608FB89CEFB9855228D36515C936320A514BD1C6DCC"
    "782DE7A7FDB0527B4D5416251E11FD49D636D7CB889B5ACF1629040FDC4F70ACF064FAAA52AB2FCA5EB4986947D1F6AD"
    "CCACCADF342332738AA71A0D003FDFDB2739F9813812BB514840433EB3A70482B78853BA28032F6F5A6C93992D174F30"
    "DDA7E62E83013A893E7A7A5868EBF1E069C2863E93E8209DBC9E245C8D0E18F1190A31AD4E0A88E2DAFCA2B229954FF3"
    "DE12789BCDAE31EAE97A733F8DFC0B87FC8BDBD2ED6048A77F96E4B1DB34B8DC0E138D3ABBA5435008360F5C437B010B"
    "24BF11F950B08FDA03700CB25D0B4971";

#define RSA_LEN 256

static int sha256(const uint8_t *d, size_t n, uint8_t out[32])
{
    unsigned int l = 0;
    return EVP_Digest(d, n, out, &l, EVP_sha256(), NULL) == 1 && l == 32 ? 0 : -1;
}

/* out = in^65537 mod N (공개키 연산, 256 바이트 big-endian) */
static int rsa_public(const uint8_t in[RSA_LEN], uint8_t out[RSA_LEN])
{
    int rc = -1;
    BN_CTX *ctx = BN_CTX_new();
    BIGNUM *n = NULL, *e = BN_new(), *m = BN_bin2bn(in, RSA_LEN, NULL), *r = BN_new();
    if (ctx && e && m && r && BN_hex2bn(&n, KEYSERVER_N_HEX) && BN_set_word(e, 65537)
        && BN_cmp(m, n) < 0 && BN_mod_exp(r, m, e, n, ctx) && BN_bn2binpad(r, out, RSA_LEN) == RSA_LEN)
        rc = 0;
    BN_free(n); BN_free(e); BN_free(m); BN_free(r); BN_CTX_free(ctx);
    return rc;
}

static int key_id(uint8_t out[32])
{
    uint8_t nb[RSA_LEN];
    BIGNUM *n = NULL;
    int ok = BN_hex2bn(&n, KEYSERVER_N_HEX) && BN_bn2binpad(n, nb, RSA_LEN) == RSA_LEN;
    BN_free(n);
    return ok ? sha256(nb, RSA_LEN, out) : -1;
}

static int cipher_once(const EVP_CIPHER *c, int enc, const uint8_t *key, const uint8_t *iv,
                       const uint8_t *in, int n, uint8_t *out)
{
    int l1 = 0, l2 = 0, ok;
    EVP_CIPHER_CTX *ctx = EVP_CIPHER_CTX_new();
    if (!ctx) return -1;
    ok = EVP_CipherInit_ex(ctx, c, NULL, key, iv, enc) && EVP_CIPHER_CTX_set_padding(ctx, 0)
         && EVP_CipherUpdate(ctx, out, &l1, in, n) && EVP_CipherFinal_ex(ctx, out + l1, &l2);
    EVP_CIPHER_CTX_free(ctx);
    return ok && l1 + l2 == n ? 0 : -1;
}

/* 2키 3DES 한 블록 CMAC (K1 서브키, Rb 0x1B) */
static int cmac3des_one_block(const uint8_t key[16], const uint8_t msg[8], uint8_t mac[8])
{
    uint8_t zero[8] = { 0 }, L[8], k1[8], b[8];
    if (cipher_once(EVP_des_ede_ecb(), 1, key, NULL, zero, 8, L)) return -1;
    for (int i = 0; i < 8; i++) k1[i] = (uint8_t)((L[i] << 1) | (i < 7 ? L[i + 1] >> 7 : 0));
    if (L[0] & 0x80) k1[7] ^= 0x1B;
    for (int i = 0; i < 8; i++) b[i] = msg[i] ^ k1[i];
    return cipher_once(EVP_des_ede_ecb(), 1, key, NULL, b, 8, mac);
}

static int write_file(const char *path, const uint8_t *d, size_t n)
{
    FILE *f = fopen(path, "wb");
    if (!f) return -1;
    size_t w = fwrite(d, 1, n, f);
    return (fclose(f) == 0 && w == n) ? 0 : -1;
}

static int read_file(const char *path, uint8_t *d, size_t cap)
{
    FILE *f = fopen(path, "rb");
    if (!f) return -1;
    size_t r = fread(d, 1, cap, f);
    fclose(f);
    return (int)r;
}

/* ------------------------------------------------------------------ 상태 */

static uint8_t g_fk_mkey[16];          /* ProcessLoadFutureKey 의 fkMkey */
static char g_pk_path[4096];           /* Process_KEY_CERT 가 쓴 pk 파일 */

#define PK_LEN (4 + 32 + 32)           /* "KSPK" + Random32 + 공개키 SHA-256 */
#define FK_PLAIN (14 + 10 + 16)        /* 응답일시14 + KSN10 + IPEK16 */
#define FK_LEN (4 + (FK_PLAIN / 8 + 1) * 8)

/* pk 파일을 읽어 세션 난수를 돌려준다. 0 = 유효 */
static int load_pk(const char *path, uint8_t rand32[32])
{
    uint8_t b[PK_LEN + 1], id[32];
    if (path == NULL || read_file(path, b, sizeof b) != PK_LEN || memcmp(b, "KSPK", 4) || key_id(id)
        || memcmp(b + 36, id, 32))
        return -1;
    memcpy(rand32, b + 4, 32);
    return 0;
}

/* ------------------------------------------------------------------ 내보내는 함수 */

EXPORT int ProcessLoadFutureKey(const char *fkPath, const unsigned char *fkMkey, const char *pkPath,
                                char *fkYear, unsigned char *pkStatus)
{
    uint8_t b[FK_LEN + 1], plain[FK_LEN], r32[32];
    if (fkMkey) memcpy(g_fk_mkey, fkMkey, 16);
    if (pkStatus) pkStatus[0] = load_pk(pkPath, r32) == 0 ? 1 : 0;
    if (fkYear) fkYear[0] = 0;
    if (fkPath == NULL) return -1;
    int n = read_file(fkPath, b, sizeof b);
    if (n < 0) return 1;                                   /* fk 없음 */
    if (n != FK_LEN || memcmp(b, "KSFK", 4)) return -2;
    if (hight_cbc_decrypt(plain, b + 4, FK_LEN - 4, g_fk_mkey) != FK_PLAIN) return -3;
    if (fkYear) { memcpy(fkYear, plain, 4); fkYear[4] = 0; }
    return 0;
}

EXPORT int Process_KEY_CERT(const unsigned char *rand, int len, const unsigned char *hash,
                            const unsigned char *sign, const char *pkPath)
{
    static const uint8_t SHA256_DI[19] = { 0x30, 0x31, 0x30, 0x0d, 0x06, 0x09, 0x60, 0x86, 0x48, 0x01,
                                           0x65, 0x03, 0x04, 0x02, 0x01, 0x05, 0x00, 0x04, 0x20 };
    uint8_t h[32], em[RSA_LEN], want[RSA_LEN], pk[PK_LEN];
    if (rand == NULL || hash == NULL || sign == NULL || pkPath == NULL || len != 32) return -1;
    if (sha256(rand, 32, h) || memcmp(h, hash, 32)) return -2;          /* Hash32 != SHA-256(Random32) */
    /* EM = 00 01 FF.. 00 DigestInfo(SHA-256) H */
    memset(want, 0xFF, RSA_LEN);
    want[0] = 0x00; want[1] = 0x01;
    want[RSA_LEN - 32 - 19 - 1] = 0x00;
    memcpy(want + RSA_LEN - 32 - 19, SHA256_DI, 19);
    memcpy(want + RSA_LEN - 32, h, 32);
    if (rsa_public(sign, em) || memcmp(em, want, RSA_LEN)) return -3;   /* 서명 불일치 */
    memcpy(pk, "KSPK", 4);
    memcpy(pk + 4, rand, 32);
    if (key_id(pk + 36) || write_file(pkPath, pk, PK_LEN)) return -4;
    snprintf(g_pk_path, sizeof g_pk_path, "%s", pkPath);
    return 0;
}

EXPORT int Make_IPEK_Request(const unsigned char *serialNo, unsigned char *oldKsn10, unsigned char *ksn10,
                             unsigned char *enc256, unsigned char *rno16)
{
    uint8_t r32[32], em[RSA_LEN];
    (void)oldKsn10; (void)ksn10;                            /* 호출자는 쓰지 않는다 */
    if (serialNo == NULL || enc256 == NULL || rno16 == NULL) return -1;
    if (g_pk_path[0] == 0 || load_pk(g_pk_path, r32)) return -2;       /* Process_KEY_CERT 먼저 */
    if (RAND_bytes(rno16, 16) != 1) return -3;
    /* M = "KSIK" serial10 rno16 Random32 (62 B); EM = 00 02 PS(0 아닌 난수) 00 M */
    const int mlen = 4 + 10 + 16 + 32, pslen = RSA_LEN - 3 - mlen;
    em[0] = 0x00; em[1] = 0x02;
    if (RAND_bytes(em + 2, pslen) != 1) return -3;
    for (int i = 0; i < pslen; i++) while (em[2 + i] == 0) if (RAND_bytes(em + 2 + i, 1) != 1) return -3;
    em[2 + pslen] = 0x00;
    uint8_t *m = em + 3 + pslen;
    memcpy(m, "KSIK", 4);
    memcpy(m + 4, serialNo, 10);
    memcpy(m + 14, rno16, 16);
    memcpy(m + 30, r32, 32);
    return rsa_public(em, enc256) ? -4 : 0;
}

EXPORT int Process_IPEK_Response(const unsigned char *oldKsn10, const unsigned char *ksn10, const unsigned char *rno16,
                                 const unsigned char *year, const unsigned char *eIpek, const char *fkPath)
{
    static const uint8_t inputs[4][8] = {
        { 0x01, 0, 0, 0, 0, 0, 0, 0x80 }, { 0x02, 0, 0, 0, 0, 0, 0, 0x80 },
        { 0x01, 0, 0x01, 0, 0, 0, 0, 0x80 }, { 0x02, 0, 0x01, 0, 0, 0, 0, 0x80 } };
    uint8_t keys[32], iv[16] = { 0 }, plain[64], macblk[64], h[32], fkp[FK_PLAIN], fk[FK_LEN];
    (void)oldKsn10;
    if (ksn10 == NULL || rno16 == NULL || year == NULL || eIpek == NULL || fkPath == NULL) return -1;
    for (int i = 0; i < 4; i++)
        if (cmac3des_one_block(rno16, inputs[i], keys + 8 * i)) return -2;
    if (cipher_once(EVP_aes_128_cbc(), 0, keys, iv, eIpek, 64, plain)) return -3;
    if (cipher_once(EVP_aes_128_cbc(), 1, keys + 16, iv, eIpek, 64, macblk)) return -3;
    if (memcmp(macblk, eIpek + 64, 8)) return -4;                         /* MAC 불일치 */
    if (sha256(plain + 32, 28, h) || memcmp(h, plain, 32)) return -5;     /* HASH 불일치 */
    if (plain[42] != 0x00 || plain[43] != 0x10) return -6;                /* LEN 불일치 */
    if (memcmp(plain + 32, ksn10, 10)) return -7;                         /* 다른 KSN 의 키 */
    memcpy(fkp, year, 14);
    memcpy(fkp + 14, ksn10, 10);
    memcpy(fkp + 24, plain + 44, 16);
    memcpy(fk, "KSFK", 4);
    hight_cbc_encrypt(fk + 4, fkp, FK_PLAIN, g_fk_mkey);
    memset(plain, 0, sizeof plain);
    memset(fkp, 0, sizeof fkp);
    return write_file(fkPath, fk, FK_LEN) ? -8 : 0;
}

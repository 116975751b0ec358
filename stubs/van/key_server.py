#!/usr/bin/env python3
# -*- coding: utf-8 -*-
"""
key_server.py - 스탠드인(stand-in): VAN사 리더기 키 다운로드 서버 (HOSTS.md 2.6, 1.4)

van_server.py 가 STX_HANDLERS 에 넣어 같은 포트 (AppDefine.TerminalPort = INI VanPort) 에서 답한다.
WelleRex 의 KeyInjectForkHandler 가 libksnetenc 스탠드인 (stubs/ksnetenc/ksnetenc.c) 과 함께 보내는 두 전문:

  MSAU (KeyDown) : STX "0018" "N" "MSAU" serial10 "K2" ETX CRC2
     -> STX LLLL "N" "MSAU" 결과2 "K2" 응답일시14 Random32 Hash32 Sign256 Reserved10 ETX CRC2  (361 B)
        Random32 = 세션 난수, Hash32 = SHA-256(Random32), Sign256 = 아래 RSA-2048 개인키 서명 (PKCS#1 v1.5, SHA-256).
  MSIK (IPEK)    : STX "0284" "N" "MSIK" "K2" KSN10 Enc256 Reserved10 ETX CRC2
     Enc256 = RSA 공개키 암호 (PKCS#1 v1.5 type 2) 의 "KSIK" serial10 rno16 Random32 (MSAU 에서 준 세션 난수)
     -> STX LLLL "N" "MSIK" 결과2 "K2" 응답일시14 EncIPEK72 Reserved10 ETX CRC2  (113 B)
        EncIPEK72 는 rno16 에서 KeyInjectCryptoUtil.TryDecryptIpekFromEncIpek 가 푸는 그대로 만든다 (HOSTS.md 1.4).
  CRC = CRC-16/XMODEM (STX 다음 ~ ETX, big-endian), Util.ComputeCRC16_2 와 같다. 요청 CRC 가 틀리면 결과 "90".
  결과코드: "00" 정상, "90" CRC 오류, "91" 서명/형식 오류 (Enc256 를 풀 수 없음), "92" 세션 없음 (MSAU 먼저).

발급한 IPEK 는 기억해 두고, 승인 (NI) 의 EncryptInfo (리더기 스탠드인이 KSN10 + HMAC-SHA256(IPEK, KSN10)[:16] 로 만든다)
가 출고 키나 발급한 키로 풀리는지 card_key_ok() 가 본다 (NI 의 EncryptInfo 는 Byte64: 전문에는 원본 바이트). 풀리지 않으면 van_server 가 "카드 복호화오류" 로 거절한다.

RSA 키는 스탠드인 한 쌍의 시험용 키다 (공개키는 ksnetenc.c 에 내장). 실제 VAN 키가 아니다.
"""
import datetime
import hashlib
import hmac
import os
import threading
import time

from cryptography.hazmat.primitives.ciphers import Cipher, algorithms, modes
try:
    from cryptography.hazmat.decrepit.ciphers.algorithms import TripleDES
except ImportError:            # cryptography < 43
    TripleDES = algorithms.TripleDES

STX, ETX = b'\x02', b'\x03'

N = int('C380D3CE3D7C5D09ED8A5C58DD0315B89A28823EC9BF00F70D4C5608FB89CEFB9855228D36515C936320A514BD1C6DCC'
        '782DE7A7FDB0527B4D5416251E11FD49D636D7CB889B5ACF1629040FDC4F70ACF064FAAA52AB2FCA5EB4986947D1F6AD'
        'CCACCADF342332738AA71A0D003FDFDB2739F9813812BB514840433EB3A70482B78853BA28032F6F5A6C93992D174F30'
        'DDA7E62E83013A893E7A7A5868EBF1E069C2863E93E8209DBC9E245C8D0E18F1190A31AD4E0A88E2DAFCA2B229954FF3'
        'DE12789BCDAE31EAE97A733F8DFC0B87FC8BDBD2ED6048A77F96E4B1DB34B8DC0E138D3ABBA5435008360F5C437B010B'
        '24BF11F950B08FDA03700CB25D0B4971', 16)
D = int('63B9955140BFED5DA113D0E36B69A56CD30612DA20631404F17D9CED5C1201C908FD74707FE2A4CC71E6370F0B203349'
        'F78BC2FD4844E6EE0A95F7EDDB16E61301F85BBF70E17E42E054EFC37F67EE5BE90C3969245E3A348A76A8C01B6898E2'
        '32E37960BDE1AE5C8DBF8B64525A42C031943B179518C9003F50B87C857B8EAA9111441A26D070D31CB91EECBF48F951'
        '599D042A25F12548A12B23FC34E657AC0576740A3910564B20D57A1290203365EF2761694FE8AF55ACDDDE40327A75D6'
        '3E1F8D0C24E7ECDBFC37A4586117BAF840F6DBD83B0CA93791D2DA0C53D14C831D58655E5D430D675115122403F7E3FB'
        '636C9B26E17068A51F070E735807419', 16)
SHA256_DIGEST_INFO = bytes.fromhex('3031300d060960864801650304020105000420')

# 리더기 출고 키 (ANSI X9.24 시험 BDK 에서 나온 IPEK): KSN 이 FFFF9876543210E0 으로 시작하면 이 키
FACTORY_KSN8 = bytes.fromhex('FFFF9876543210E0')
FACTORY_IPEK = bytes.fromhex('6AC292FAA1315B4D858AB3A3D7D5933A')

SESSION_TTL = 600

_lock = threading.Lock()
_sessions = {}      # Random32 -> 발급 시각
_issued = []        # (KSN10, IPEK16)


def crc16(data):
    """CRC-16/XMODEM (Util.ComputeCRC16)."""
    crc = 0
    for b in data:
        crc ^= b << 8
        for _ in range(8):
            crc = ((crc << 1) ^ 0x1021) if crc & 0x8000 else crc << 1
            crc &= 0xFFFF
    return crc.to_bytes(2, 'big')


def frame(body):
    """body = STX LLLL 다음부터 ETX 앞까지 -> STX LLLL body ETX CRC2."""
    core = ('%04d' % (len(body) + 1)).encode() + body + ETX
    return STX + core + crc16(core)


def crc_ok(data):
    return len(data) >= 8 and data[-3:-2] == ETX and crc16(data[1:-2]) == data[-2:]


def _tdes_ecb(key16, block8):
    e = Cipher(TripleDES(key16 + key16[:8]), modes.ECB()).encryptor()   # 2키 3DES = K1 K2 K1
    return e.update(block8) + e.finalize()


def _aes_cbc(key16, data, encrypt):
    c = Cipher(algorithms.AES(key16), modes.CBC(bytes(16)))
    op = c.encryptor() if encrypt else c.decryptor()
    return op.update(data) + op.finalize()


def _cmac_one_block(key16, msg8):
    L = _tdes_ecb(key16, bytes(8))
    k1 = ((int.from_bytes(L, 'big') << 1) & 0xFFFFFFFFFFFFFFFF).to_bytes(8, 'big')
    if L[0] & 0x80:
        k1 = k1[:7] + bytes([k1[7] ^ 0x1B])
    return _tdes_ecb(key16, bytes(a ^ b for a, b in zip(msg8, k1)))


def enc_ipek(rno16, ksn10, ipek16):
    """EncIPEK72 (HOSTS.md 1.4): AES-128-CBC(IV 0) 64 B + 앞 8 B 의 CBC-MAC."""
    inputs = [bytes.fromhex(h) for h in ('0100000000000080', '0200000000000080', '0100010000000080', '0200010000000080')]
    keys = b''.join(_cmac_one_block(rno16, i) for i in inputs)
    enc_key, mac_key = keys[:16], keys[16:]
    body = ksn10 + b'\x00\x10' + ipek16                        # plain[32..59]
    plain = hashlib.sha256(body).digest() + body + bytes(4)     # 32 + 28 + 4 = 64
    cipher = _aes_cbc(enc_key, plain, True)
    return cipher + _aes_cbc(mac_key, cipher, True)[:8]


def _now14():
    return datetime.datetime.now().strftime('%Y%m%d%H%M%S').encode()


def handle_msau(ledger, data):
    """KeyDown: 세션 난수와 서명."""
    if not crc_ok(data) or len(data) != 25:
        return frame(b'N' + b'MSAU' + b'90' + b'K2' + _now14() + bytes(320) + b' ' * 10)
    rand = os.urandom(32)
    h = hashlib.sha256(rand).digest()
    em = b'\x00\x01' + b'\xff' * (256 - 3 - len(SHA256_DIGEST_INFO) - 32) + b'\x00' + SHA256_DIGEST_INFO + h
    sign = pow(int.from_bytes(em, 'big'), D, N).to_bytes(256, 'big')
    with _lock:
        now = time.time()
        for r in [r for r, t in _sessions.items() if now - t > SESSION_TTL]:
            del _sessions[r]
        _sessions[rand] = now
    return frame(b"N" + b"MSAU" + b"00" + data[20:22] + _now14() + rand + h + sign + b' ' * 10)


def _rsa_open(enc256):
    """Enc256 를 개인키로 풀어 (serial10, rno16, Random32). 형식이 틀리면 None."""
    em = pow(int.from_bytes(enc256, 'big'), D, N).to_bytes(256, 'big')
    if em[:2] != b'\x00\x02':
        return None
    sep = em.find(b'\x00', 2)
    m = em[sep + 1:] if sep >= 10 else b''
    if len(m) != 62 or m[:4] != b'KSIK':
        return None
    return m[4:14], m[14:30], m[30:62]


def handle_msik(ledger, data):
    """IPEK: 새 IPEK 를 rno16 으로 싸서 돌려준다."""
    def reply(code, eipek=bytes(72)):
        return frame(b'N' + b'MSIK' + code + b'K2' + _now14() + eipek + b' ' * 10)
    if not crc_ok(data) or len(data) != 291:
        return reply(b'90')
    ksn10, opened = data[12:22], _rsa_open(data[22:278])
    if opened is None:
        return reply(b'91')
    serial, rno16, rand = opened
    with _lock:
        if time.time() - _sessions.pop(rand, 0) > SESSION_TTL:
            return reply(b'92')
        ipek = os.urandom(16)
        _issued.append((ksn10, ipek))
    return reply(b'00', enc_ipek(rno16, ksn10, ipek))


def card_key_ok(encrypt_info):
    """NI EncryptInfo 필드 (40 B 원본 바이트: L1 KSN10 MAC16 + 공백) 가 출고 키나 발급한 IPEK 로 풀리면 True.
    리더기 형식 (L1 = 26) 이 아니면 판단하지 않는다 (True)."""
    if len(encrypt_info) < 27 or encrypt_info[0] != 26:
        return True
    ksn, mac = encrypt_info[1:11], encrypt_info[11:27]
    with _lock:
        keys = [FACTORY_IPEK] if ksn[:8] == FACTORY_KSN8 else [ipek for _, ipek in _issued]
    return any(hmac.compare_digest(hmac.new(k, ksn, hashlib.sha256).digest()[:16], mac) for k in keys)

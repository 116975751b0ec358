#!/usr/bin/env python3
"""HIGHT block cipher (KISA, TTAS.KO-12.0040 / ISO/IEC 18033-3: 64-bit block, 128-bit key, 32 rounds),
used by the card reader stand-in to open the key-injection block (CB) that WelleRex builds with the
libksnetenc stand-in's HIGHT_encrypt (stubs/ksnetenc/ksnetenc.c). Same agreement as there:
CBC with a zero IV, PKCS#7 padding always added (16 -> 24, 421 -> 424 bytes).

Byte i of an array is the specification's MK_i / P_i / C_i. The specification prints its test vectors
as MK15..MK0 and P7..P0, so they are reversed here. `python3 hight.py` checks them.
"""


def _deltas():
    s, out = 0x5A, [0x5A]          # LFSR x^7 + x^3 + 1, delta_0 = 1011010b
    for _ in range(127):
        s = (s >> 1) | ((((s >> 3) ^ s) & 1) << 6)
        out.append(s)
    return out


DELTA = _deltas()


def _rol(x, n):
    return ((x << n) | (x >> (8 - n))) & 0xFF


def _f0(x):
    return _rol(x, 1) ^ _rol(x, 2) ^ _rol(x, 7)


def _f1(x):
    return _rol(x, 3) ^ _rol(x, 4) ^ _rol(x, 6)


def key_schedule(mk):
    wk = [mk[i + 12] for i in range(4)] + [mk[i] for i in range(4)]
    sk = [0] * 128
    for i in range(8):
        for j in range(8):
            sk[16 * i + j] = (mk[(j - i) & 7] + DELTA[16 * i + j]) & 0xFF
            sk[16 * i + j + 8] = (mk[((j - i) & 7) + 8] + DELTA[16 * i + j + 8]) & 0xFF
    return wk, sk


def encrypt_block(ks, p):
    wk, sk = ks
    x = [(p[0] + wk[0]) & 0xFF, p[1], p[2] ^ wk[1], p[3], (p[4] + wk[2]) & 0xFF, p[5], p[6] ^ wk[3], p[7]]
    for i in range(32):
        k = sk[4 * i:4 * i + 4]
        t0 = x[7] ^ ((_f0(x[6]) + k[3]) & 0xFF)
        t2 = (x[1] + (_f1(x[0]) ^ k[0])) & 0xFF
        t4 = x[3] ^ ((_f0(x[2]) + k[1]) & 0xFF)
        t6 = (x[5] + (_f1(x[4]) ^ k[2])) & 0xFF
        if i == 31:                 # the last round does not rotate
            x = [x[0], t2, x[2], t4, x[4], t6, x[6], t0]
        else:
            x = [t0, x[0], t2, x[2], t4, x[4], t6, x[6]]
    return bytes([(x[0] + wk[4]) & 0xFF, x[1], x[2] ^ wk[5], x[3], (x[4] + wk[6]) & 0xFF, x[5], x[6] ^ wk[7], x[7]])


def decrypt_block(ks, c):
    wk, sk = ks
    x = [(c[0] - wk[4]) & 0xFF, c[1], c[2] ^ wk[5], c[3], (c[4] - wk[6]) & 0xFF, c[5], c[6] ^ wk[7], c[7]]
    for i in range(31, -1, -1):
        k = sk[4 * i:4 * i + 4]
        if i == 31:
            y = [x[0], (x[1] - (_f1(x[0]) ^ k[0])) & 0xFF, x[2], x[3] ^ ((_f0(x[2]) + k[1]) & 0xFF),
                 x[4], (x[5] - (_f1(x[4]) ^ k[2])) & 0xFF, x[6], x[7] ^ ((_f0(x[6]) + k[3]) & 0xFF)]
        else:
            y = [x[1], 0, x[3], 0, x[5], 0, x[7], 0]
            y[7] = x[0] ^ ((_f0(y[6]) + k[3]) & 0xFF)
            y[1] = (x[2] - (_f1(y[0]) ^ k[0])) & 0xFF
            y[3] = x[4] ^ ((_f0(y[2]) + k[1]) & 0xFF)
            y[5] = (x[6] - (_f1(y[4]) ^ k[2])) & 0xFF
        x = y
    return bytes([(x[0] - wk[0]) & 0xFF, x[1], x[2] ^ wk[1], x[3], (x[4] - wk[2]) & 0xFF, x[5], x[6] ^ wk[3], x[7]])


def cbc_encrypt(key, data):
    ks, iv, out = key_schedule(key), bytes(8), b''
    pad = 8 - len(data) % 8
    data = data + bytes([pad]) * pad
    for o in range(0, len(data), 8):
        iv = encrypt_block(ks, bytes(a ^ b for a, b in zip(data[o:o + 8], iv)))
        out += iv
    return out


def cbc_decrypt(key, data):
    """Plain text, or None when the length or the padding is wrong (wrong key)."""
    if not data or len(data) % 8:
        return None
    ks, iv, out = key_schedule(key), bytes(8), b''
    for o in range(0, len(data), 8):
        blk = data[o:o + 8]
        out += bytes(a ^ b for a, b in zip(decrypt_block(ks, blk), iv))
        iv = blk
    pad = out[-1]
    if not 1 <= pad <= 8 or out[-pad:] != bytes([pad]) * pad:
        return None
    return out[:-pad]


# specification test vectors: (MK15..MK0, P7..P0, C7..C0)
VECTORS = [('00112233445566778899aabbccddeeff', '0000000000000000', '00f418aed94f03f2'),
           ('ffeeddccbbaa99887766554433221100', '0011223344556677', '23ce9f72e543e6d8'),
           ('28dbc3bc49ffd87dcfa509b11d422be7', 'b41e6be2eba84a14', 'cc047a75209c1fc6')]

if __name__ == '__main__':
    for k, p, c in VECTORS:
        ks = key_schedule(bytes.fromhex(k)[::-1])
        got = encrypt_block(ks, bytes.fromhex(p)[::-1])[::-1].hex()
        back = decrypt_block(ks, bytes.fromhex(c)[::-1])[::-1].hex()
        print(k, p, '->', got, 'OK' if got == c and back == p else 'FAIL (want %s)' % c)

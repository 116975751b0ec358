/*
 * Builds the 421-byte SHA-256 input used for key generation, and recovers a 16-byte IPEK from a
 * 72-byte EncIPEK. To decrypt, it derives a 32-byte key pair from the RNO with four single-block
 * 2-key 3DES CMACs. The first half AES-CBC-decrypts the 64-byte body, and the second half
 * recomputes an 8-byte tag over the ciphertext. A SHA-256 and a length field inside the plaintext
 * are then checked before the key is copied out. All helpers are stateless. The Try methods report
 * failure through false and an error text, while the two public builders throw on bad arguments.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace WelleRex.Model.Com.Utils
{
    /// <summary>
    /// 키인젝션 키 생성·검증에 필요한 순수 함수.
    /// </summary>
    public static class KeyInjectCryptoUtil
    {
        /// <summary>
        /// SHA-256 해시 입력 버퍼(421바이트)를 만든다.
        /// 레이아웃: [0x00][year ASCII 4][i=0..15: KSN(첫 바이트 하위 4비트 = i)][ipek ×16]
        /// </summary>
        public static byte[] BuildCryptoKey842Source(byte[] ksn10, byte[] ipek16, int year)
        {
            if (ksn10 == null || ksn10.Length != 10)
                throw new ArgumentException("ksn10 length must be 10", nameof(ksn10));
            if (ipek16 == null || ipek16.Length != 16)
                throw new ArgumentException("ipek16 length must be 16", nameof(ipek16));

            const int total = 1 + 4 + 10 * 16 + 16 * 16; // 1 + 4 + 160 + 256 = 421
            var src = new byte[total];
            int o = 0;
            src[o++] = 0x00;
            // D4 zero-pads to at least four digits, so 2025 gives "2025" and 987 gives "0987".
            // Only the first four bytes are copied, so a longer string is cut to its first four
            // characters.
            var yearAscii = Encoding.ASCII.GetBytes(year.ToString("D4"));
            Buffer.BlockCopy(yearAscii, 0, src, o, 4);
            o += 4;
            // Offsets 5..164 hold sixteen ten-byte copies of the KSN.
            for (int i = 0; i < 16; i++)
            {
                Buffer.BlockCopy(ksn10, 0, src, o, 10);
                // o still points at the first byte of this copy, so that byte keeps its high
                // nibble and takes the copy index as its low nibble. For example, 0xA7 in copy i=3
                // becomes 0xA3. The caller's ksn10 is left unchanged.
                src[o] = (byte)((src[o] & 0xF0) | (i & 0x0F));
                o += 10;
            }
            // Offsets 165..420 hold the IPEK sixteen times, so o ends at 421, equal to total.
            for (int i = 0; i < 16; i++)
            {
                Buffer.BlockCopy(ipek16, 0, src, o, 16);
                o += 16;
            }
            return src;
        }

        /// <summary>
        /// Returns the 32-byte digest; an empty array is hashed normally, while null throws.
        /// </summary>
        public static byte[] ComputeSha256(byte[] data)
        {
            if (data == null)
                throw new ArgumentNullException(nameof(data));
            using (var sha = SHA256.Create())
                return sha.ComputeHash(data);
        }

        /// <summary>
        /// RNO로부터 CMAC(3DES) 파생한 두 키로 EncIPEK(72바이트)를 검증·복호화해 IPEK 16바이트를 얻는다.
        /// 앞 64바이트는 AES-128 CBC 암호문, 뒤 8바이트는 MAC이다.
        /// 복호문은 [SHA-256 32][해시 대상 28바이트: ... LEN(0x0010) IPEK 16] 구조로 검증한다.
        /// </summary>
        public static bool TryDecryptIpekFromEncIpek(
            byte[] expectedKsn10,
            byte[] rno16,
            byte[] encIpek72,
            out byte[] decIpek16,
            out string error,
            out string warning)
        {
            // Outputs are set first, so every failure path leaves a fresh 16-byte decIpek16 and a
            // non-empty error, and success leaves error empty.
            decIpek16 = new byte[16];
            error = string.Empty;
            warning = string.Empty;

            if (expectedKsn10 == null || expectedKsn10.Length != 10)
            {
                error = "KSN 길이 오류";
                return false;
            }
            if (rno16 == null || rno16.Length != 16)
            {
                error = "RNO 길이 오류";
                return false;
            }
            if (encIpek72 == null || encIpek72.Length != 72)
            {
                error = "EncIPEK 길이 오류";
                return false;
            }

            // CMAC 파생 입력(각 8바이트)
            var inputs = new[]
            {
                new byte[] { 0x01, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x80 },
                new byte[] { 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x80 },
                new byte[] { 0x01, 0x00, 0x01, 0x00, 0x00, 0x00, 0x00, 0x80 },
                new byte[] { 0x02, 0x00, 0x01, 0x00, 0x00, 0x00, 0x00, 0x80 },
            };

            var combined = new byte[32];
            // Each CMAC uses the RNO as its 3DES key and yields 8 bytes. inputs[i] fills
            // combined[i*8..i*8+7], so encKey comes from inputs 0 and 1 and macKey from inputs 2
            // and 3.
            for (int i = 0; i < 4; i++)
            {
                if (!TryCmac3Des112OneBlock(rno16, inputs[i], out var mac))
                {
                    error = "CMAC 파생 실패";
                    return false;
                }
                Buffer.BlockCopy(mac, 0, combined, i * 8, 8);
            }

            // 앞 16바이트는 복호화 키, 뒤 16바이트는 MAC 키로 쓴다.
            var encKey = new byte[16];
            var macKey = new byte[16];
            Buffer.BlockCopy(combined, 0, encKey, 0, 16);
            Buffer.BlockCopy(combined, 16, macKey, 0, 16);

            var cipher = new byte[64];
            var expectedMac = new byte[8];
            // Bytes 0..63 are the ciphertext, which is four AES blocks, and bytes 64..71 are the
            // tag it is checked against.
            Buffer.BlockCopy(encIpek72, 0, cipher, 0, 64);
            Buffer.BlockCopy(encIpek72, 64, expectedMac, 0, 8);
            var iv = new byte[16]; // 0으로 초기화된 IV

            // Decryption runs before the tag check, but plain is not inspected until the tag
            // matches.
            if (!TryAesCbcDecryptNoPadding(encKey, iv, cipher, out var plain))
            {
                error = "AES 복호화 실패";
                return false;
            }
            // The tag is recomputed by AES-CBC-encrypting the ciphertext itself under macKey with
            // the same zero IV. Only the first 8 of the 64 output bytes are compared below.
            if (!TryAesCbcEncryptNoPadding(macKey, iv, cipher, out var macBlock))
            {
                error = "MAC 계산 실패";
                return false;
            }
            for (int i = 0; i < 8; i++)
            {
                if (macBlock[i] != expectedMac[i])
                {
                    error = "MAC 불일치";
                    return false;
                }
            }

            // plain[32..59] is hashed and must equal plain[0..31]. Within that region, LEN sits at
            // offset 10 and the IPEK at 12..27.
            var hashSource = new byte[28];
            Buffer.BlockCopy(plain, 32, hashSource, 0, 28);
            var hash = ComputeSha256(hashSource);
            for (int i = 0; i < 32; i++)
            {
                if (plain[i] != hash[i])
                {
                    error = "HASH 불일치";
                    return false;
                }
            }

            // LEN is big-endian 0x0010, which is 16 and matches the IPEK copied from
            // plain[44..59].
            if (plain[42] != 0x00 || plain[43] != 0x10)
            {
                error = "LEN 필드 불일치";
                return false;
            }
            Buffer.BlockCopy(plain, 44, decIpek16, 0, 16);
            return true;
        }

        /// <summary>
        /// 8바이트 단일 블록 CMAC(2키 3DES, K1 서브키 적용).
        /// </summary>
        private static bool TryCmac3Des112OneBlock(byte[] key16, byte[] msg8, out byte[] mac8)
        {
            // On a wrong key or message length, false is returned with mac8 left as a fresh 8-byte
            // array.
            mac8 = new byte[8];
            if (key16 == null || key16.Length != 16) return false;
            if (msg8 == null || msg8.Length != 8) return false;

            var L = new byte[8]; // 3DES ECB(키0, 00...00)
            // L is the 3DES encryption of a zero block under key16; the out argument replaces the
            // array created above.
            if (!TryTripleDes112EcbEncryptBlock(key16, new byte[8], out L))
                return false;

            // K1 is L shifted left one bit. When the bit shifted out of L[0] was set, the
            // reduction constant is folded into the last byte.
            var k1 = LeftShiftOneBit8(L);
            if ((L[0] & 0x80) != 0)
                k1[7] ^= 0x1B; // 64비트 블록용 R_b 상수는 x^64+x^4+x^3+x+1 → 0x1B

            // With exactly one complete block, the CMAC is the 3DES encryption of msg XOR K1, so a
            // single call with no chaining is enough.
            var blockXorK1 = new byte[8];
            for (int i = 0; i < 8; i++)
                blockXorK1[i] = (byte)(msg8[i] ^ k1[i]);

            return TryTripleDes112EcbEncryptBlock(key16, blockXorK1, out mac8);
        }

        private static byte[] LeftShiftOneBit8(byte[] input8)
        {
            var output = new byte[8];
            byte overflow = 0;
            // Walks from the last byte to the first, so each byte's top bit carries into the low
            // bit of the byte before it. For example, input[7]=0x80 and input[6]=0x00 give
            // output[7]=0x00 and output[6]=0x01. The top bit of input[0] is dropped, which is why
            // the caller tests L[0] itself.
            for (int i = 7; i >= 0; i--)
            {
                output[i] = (byte)(input8[i] << 1);
                output[i] |= overflow;
                overflow = (byte)((input8[i] & 0x80) != 0 ? 1 : 0);
            }
            return output;
        }

        private static bool TryTripleDes112EcbEncryptBlock(byte[] key16, byte[] plain8, out byte[] cipher8)
        {
            cipher8 = Array.Empty<byte>();
            // Any exception, such as a key the provider rejects, becomes false with cipher8 left
            // empty.
            try
            {
                // .NET TripleDES는 키 길이(16바이트 = 112비트)로부터 2키 3DES(K1|K2|K1)를 자동 유도한다.
                using (var tdes = TripleDES.Create())
                {
                    tdes.Mode = CipherMode.ECB;
                    tdes.Padding = PaddingMode.None;
                    tdes.Key = key16;
                    using (var enc = tdes.CreateEncryptor())
                        cipher8 = enc.TransformFinalBlock(plain8, 0, 8);
                }
                return cipher8.Length == 8;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// CBC without padding needs a ciphertext length that is a multiple of 16 (64 here);
        /// otherwise the transform throws and false is returned. A 16-byte key selects AES-128.
        /// </summary>
        private static bool TryAesCbcDecryptNoPadding(byte[] key16, byte[] iv16, byte[] cipher, out byte[] plain)
        {
            plain = Array.Empty<byte>();
            try
            {
                using (var aes = Aes.Create())
                {
                    aes.Mode = CipherMode.CBC;
                    aes.Padding = PaddingMode.None;
                    aes.Key = key16;
                    aes.IV = iv16;
                    using (var dec = aes.CreateDecryptor())
                        plain = dec.TransformFinalBlock(cipher, 0, cipher.Length);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Mirrors the decryptor with an encryptor; with no padding, the output is as long as the
        /// input.
        /// </summary>
        private static bool TryAesCbcEncryptNoPadding(byte[] key16, byte[] iv16, byte[] plain, out byte[] cipher)
        {
            cipher = Array.Empty<byte>();
            try
            {
                using (var aes = Aes.Create())
                {
                    aes.Mode = CipherMode.CBC;
                    aes.Padding = PaddingMode.None;
                    aes.Key = key16;
                    aes.IV = iv16;
                    using (var enc = aes.CreateEncryptor())
                        cipher = enc.TransformFinalBlock(plain, 0, plain.Length);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}

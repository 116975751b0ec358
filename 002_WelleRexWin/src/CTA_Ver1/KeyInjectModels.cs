/*
 * Result objects passed between the online, crypto and reader stages of key injection, plus one
 * that gathers all three for Execute. Each stage result has a static Fail factory that sets
 * Success to false and turns a null message into an empty string. The crypto result can also wipe
 * its key material in place.
 */
using System;

namespace WelleRex
{
    /// <summary>
    /// Ksn10 and DecryptedIpek16 are set only on the success path; Fail leaves them null.
    /// </summary>
    public sealed class KeyInjectOnlineResult
    {
        public bool Success { get; set; }
        public string Message { get; set; }
        public string VerifyWarning { get; set; }
        public byte[] Ksn10 { get; set; }
        public byte[] DecryptedIpek16 { get; set; }

        public static KeyInjectOnlineResult Fail(string msg)
        {
            return new KeyInjectOnlineResult { Success = false, Message = msg ?? string.Empty };
        }
    }

    public sealed class KeyInjectCryptoPrepResult
    {
        public bool Success { get; set; }
        public string Message { get; set; }
        public byte[] RandomKey16 { get; set; }
        public byte[] MasterKey16 { get; set; }
        public byte[] Encrypted848 { get; set; }
        public byte[] KeyEncryptKey24 { get; set; }

        public static KeyInjectCryptoPrepResult Fail(string msg)
        {
            return new KeyInjectCryptoPrepResult { Success = false, Message = msg ?? string.Empty };
        }

        /// <summary>
        /// The arrays are zeroed before they are replaced, so any other holder of the same arrays
        /// also sees zeros. Afterwards Success reads false and Message is empty even after a
        /// successful run, so read the outcome before clearing.
        /// </summary>
        public void ClearSensitiveData()
        {
            if (RandomKey16 != null) Array.Clear(RandomKey16, 0, RandomKey16.Length);
            if (MasterKey16 != null) Array.Clear(MasterKey16, 0, MasterKey16.Length);
            if (Encrypted848 != null) Array.Clear(Encrypted848, 0, Encrypted848.Length);
            if (KeyEncryptKey24 != null) Array.Clear(KeyEncryptKey24, 0, KeyEncryptKey24.Length);
            RandomKey16 = Array.Empty<byte>();
            MasterKey16 = Array.Empty<byte>();
            Encrypted848 = Array.Empty<byte>();
            KeyEncryptKey24 = Array.Empty<byte>();
            Success = false;
            Message = string.Empty;
        }
    }

    public sealed class KeyInjectReaderResult
    {
        public bool Success { get; set; }
        public bool DeleteOk { get; set; }
        public bool InjectOk { get; set; }
        public string Message { get; set; }
        public byte InjectCommand { get; set; }
        public string InjectResponseCode { get; set; }

        public static KeyInjectReaderResult Fail(string msg)
        {
            return new KeyInjectReaderResult { Success = false, Message = msg ?? string.Empty };
        }

        /// <summary>
        /// Only the length of the reply data goes into the message, with null counted as 0. A
        /// command byte of 0xDA formats as cmd=0xDA.
        /// </summary>
        public static KeyInjectReaderResult FailDelete(bool callOk, byte cmd, string code, string err, byte[] data)
        {
            var dataLen = data == null ? 0 : data.Length;
            return new KeyInjectReaderResult
            {
                Success = false,
                DeleteOk = false,
                Message = string.Format("키삭제 실패 call={0} cmd=0x{1:X2} code={2} err={3} dataLen={4}", callOk, cmd, code, err, dataLen)
            };
        }
    }

    /// <summary>
    /// Execute fills the stage results as it reaches each stage, so later ones stay null when an
    /// earlier stage fails.
    /// </summary>
    public sealed class KeyInjectPipelineResult
    {
        public bool Success { get; set; }
        public string Message { get; set; }
        public KeyInjectOnlineResult Online { get; set; }
        public KeyInjectCryptoPrepResult Crypto { get; set; }
        public KeyInjectReaderResult Reader { get; set; }
    }
}

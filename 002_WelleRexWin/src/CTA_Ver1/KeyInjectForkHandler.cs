/*
 * Runs a three-stage key injection on a background task. First an online exchange with the server
 * obtains an encrypted IPEK, then an encrypted key block is prepared locally, and finally delete
 * and inject commands go to the reader through the view model's _emsr object. Native routines in
 * libksnetenc.dll check the server's certificate data, build the IPEK request, process the IPEK
 * response against key file paths and perform HIGHT encryption. Each stage returns a result object
 * whose Success gates the next stage. Execute then clears the crypto keys and tries to remove the
 * cipher-keys folder that holds the key files.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using WelleRex.Model.Com;
using WelleRex.Model.Com.Utils;

namespace WelleRex
{
    internal sealed class KeyInjectForkHandler
    {
        /// <summary>
        /// Called before and after the online exchange with the fk and pk paths under cipher-keys,
        /// a copy of KeyInjectFkMkey, an 8-character year buffer and a one-byte status. Both calls
        /// only log the return value, year and status.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("libksnetenc.dll",
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
            EntryPoint = "ProcessLoadFutureKey",
            CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern int ProcessLoadFutureKeyNative(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string fkeyPath,
            byte[] fkMkey,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string pkeyPath,
            StringBuilder fkYear,
            byte[] pkStatus);

        /// <summary>
        /// Receives the server's 32-byte random value, 32-byte hash and 256-byte signature along
        /// with the pk path. RunOnlineKeyDownload treats any return other than SecureSuccess as
        /// failure.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("libksnetenc.dll",
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
            EntryPoint = "Process_KEY_CERT",
            CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern int ProcessKeyCertNative(
            byte[] randomData,
            int randomLen,
            byte[] hash,
            byte[] sign,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string pkeyPath);

        /// <summary>
        /// encryptData256 and rno16 are passed as fresh 256- and 16-byte buffers. They are read
        /// afterwards as the IPEK request payload and as the random number later used to decrypt
        /// and process the reply.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("libksnetenc.dll",
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
            EntryPoint = "Make_IPEK_Request")]
        private static extern int MakeIpekRequestNative(
            byte[] serialNo,
            byte[] oldKsn10,
            byte[] ksn10,
            byte[] encryptData256,
            byte[] rno16);

        /// <summary>
        /// Receives the 72-byte encrypted IPEK, the 14-byte response date-time, the random number
        /// from Make_IPEK_Request and the fk path.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("libksnetenc.dll",
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
            EntryPoint = "Process_IPEK_Response",
            CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern int ProcessIpekResponseNative(
            byte[] oldKsn10,
            byte[] ksn10,
            byte[] rno16,
            byte[] year,
            byte[] eIpek,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string fkeyPath);

        /// <summary>
        /// Returns the length of the ciphertext written to dest; callers treat zero or a negative
        /// value as failure. Callers size dest with eight spare bytes over the plaintext, so a
        /// 16-byte key gets a 24-byte buffer.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("libksnetenc.dll",
            CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
            EntryPoint = "HIGHT_encrypt")]
        private static extern int HightEncryptNative(byte[] dest, byte[] src, int slen, byte[] key16);

        private const int SecureSuccess = 0;

        /// <summary>
        /// Sent as TerminalSerialNo in the key-down telegram and passed as ASCII bytes to
        /// Make_IPEK_Request.
        /// </summary>
        private const string _serialNumber = "C199999999";
        private readonly TransactionViewModel _viewModel;

        /// <summary>
        /// This KSN is sent in the IPEK request, used to decrypt and process the reply, and
        /// returned to callers. Each hand-out is a clone, so the field keeps its bytes.
        /// </summary>
        private readonly byte[] _newKsn = { 0x1A, 0xA1, 0x11, 0x11, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        /// <summary>
        /// Both 10-byte buffers go to Make_IPEK_Request, and _oldKsn also goes to
        /// Process_IPEK_Response. They live as long as the handler and are not reset between runs.
        /// </summary>
        private readonly byte[] _oldKsn = new byte[10];
        private readonly byte[] _ksn = new byte[10];

        /// <summary>
        /// Passed as a clone on both loader calls, so the native code works on a copy and this
        /// shared static array stays as declared.
        /// </summary>
        private static readonly byte[] KeyInjectFkMkey = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

        public KeyInjectForkHandler(TransactionViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        /// <summary>
        /// One helper built here serves both telegrams in RunOnlineKeyDownload; the configured port
        /// string is converted with Util.ToInteger.
        /// </summary>
        public static ApprovalHelper CreateKeyInjectApprovalHelper()
        {
            return new ApprovalHelper(VANType.NORVERIX)
            {
                ServerIP = SelmelorConfig.Instance.VanIP,
                ServerPort = Util.ToInteger(AppDefine.TerminalPort),
                TelegramOption = (int)TelegramOption.UseNone
            };
        }

        /// <summary>
        /// The stages run in order on a thread-pool thread, and the first stage that fails ends the
        /// run with false. An exception is logged and also yields false. The finally block runs
        /// even on the early returns, wiping the crypto key arrays and deleting cipher-keys. The
        /// closing success or failure log is reached only after the reader stage or an exception,
        /// because the early returns leave the lambda before it.
        /// </summary>
        public async Task<bool> Execute()
        {
            return await Task.Run(() =>
            {
                PaymentDlg.GetInstance().Transactioning(1380);

                UtilApp.selmelorLog(LogTag.AGENT_MSG, "리더기 복구 진행");
                var pipelineResult = new KeyInjectPipelineResult();

                try
                {
                    var online = RunOnlineKeyDownload();
                    pipelineResult.Online = online;
                    if (!online.Success)
                    {
                        pipelineResult.Success = false;
                        pipelineResult.Message = online.Message;
                        UtilApp.selmelorLog(LogTag.ERROR1, "KeyInject 온라인 단계 실패: " + pipelineResult.Message);
                        return false;
                    }

                    var crypto = TryBuildCryptoPayload(online.Ksn10, online.DecryptedIpek16);
                    pipelineResult.Crypto = crypto;
                    if (!crypto.Success)
                    {
                        pipelineResult.Success = false;
                        pipelineResult.Message = crypto.Message;
                        UtilApp.selmelorLog(LogTag.ERROR1, "KeyInject 암호키 준비 실패: " + pipelineResult.Message);
                        return false;
                    }

                    var reader = TryReaderInject(crypto.Encrypted848, crypto.KeyEncryptKey24, online.Ksn10, online.DecryptedIpek16);
                    pipelineResult.Reader = reader;
                    pipelineResult.Success = reader.Success;
                    pipelineResult.Message = reader.Message;
                }
                catch (Exception ex)
                {
                    pipelineResult.Success = false;
                    pipelineResult.Message = ex.Message;
                    UtilApp.selmelorLog(LogTag.ERROR1, string.Format("KeyInject 처리 예외: {0}", ex));
                }
                finally
                {
                    // Crypto is still null when the online stage fails or throws, hence the
                    // null-conditional call.
                    pipelineResult.Crypto?.ClearSensitiveData();
                    CleanupCipherKeysArtifacts();
                }

                if (pipelineResult.Success)
                {
                    UtilApp.selmelorLog(LogTag.TRANSACTION, "KeyInject 파이프라인 성공");
                }
                else
                {
                    UtilApp.selmelorLog(LogTag.ERROR1, "KeyInject 파이프라인 실패: " + pipelineResult.Message);
                }

                return pipelineResult.Success;
            });
        }

        /// <summary>
        /// Removes cipher-keys bottom-up: first the files, with attributes reset to Normal so
        /// read-only files can be deleted, then the subfolders, then the folder itself. Each file
        /// or subfolder that fails is logged and skipped, and other errors go to the outer catch
        /// and are logged.
        /// </summary>
        private static void CleanupCipherKeysArtifacts()
        {
            try
            {
                var workDir = Path.Combine(AppDefine.ApplicationPath, "cipher-keys");
                if (!Directory.Exists(workDir))
                {
                    return;
                }

                var files = Directory.GetFiles(workDir, "*", SearchOption.AllDirectories);
                foreach (var file in files)
                {
                    try
                    {
                        File.SetAttributes(file, FileAttributes.Normal);
                        File.Delete(file);
                    }
                    catch (Exception ex)
                    {
                        UtilApp.selmelorLog(LogTag.ERROR1, "KeyInject 파일 삭제 실패: " + file + " / " + ex.Message);
                    }
                }

                var dirs = Directory.GetDirectories(workDir, "*", SearchOption.AllDirectories);
                // A non-recursive delete fails on a folder that still holds children, so folders
                // are sorted by descending path length: cipher-keys\a\b is removed before
                // cipher-keys\a.
                Array.Sort(dirs, (a, b) => b.Length.CompareTo(a.Length));
                foreach (var dir in dirs)
                {
                    try
                    {
                        Directory.Delete(dir, false);
                    }
                    catch (Exception ex)
                    {
                        UtilApp.selmelorLog(LogTag.ERROR1, "KeyInject 폴더 삭제 실패: " + dir + " / " + ex.Message);
                    }
                }

                Directory.Delete(workDir, false);
                UtilApp.selmelorLog(LogTag.AGENT_MSG, "KeyInject: cipher-keys 정리 완료");
            }
            catch (Exception ex)
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "KeyInject cipher-keys 정리 실패: " + ex.Message);
            }
        }

        /// <summary>
        /// Two telegrams run in sequence over one helper. The key-down reply must report code 00
        /// and carry a 32-byte random value, a 32-byte hash and a 256-byte signature, which
        /// Process_KEY_CERT checks before Make_IPEK_Request builds the 256-byte request. The IPEK
        /// reply must report 00 with a 72-byte encrypted IPEK and a 14-byte date-time. That IPEK is
        /// decrypted in managed code, passed to Process_IPEK_Response, and the keys are reloaded
        /// for logging. Any failed check returns Fail with its message.
        /// </summary>
        public KeyInjectOnlineResult RunOnlineKeyDownload()
        {
            var workDir = Path.Combine(AppDefine.ApplicationPath, "cipher-keys");
            // CreateDirectory does nothing if the folder already exists; the native calls below
            // receive the fk and pk paths inside it.
            Directory.CreateDirectory(workDir);
            var fkeyPath = Path.Combine(workDir, "fk");
            var pkeyPath = Path.Combine(workDir, "pk");

            var fkYear = new StringBuilder(8);
            var pkStatus = new byte[1];
            var loadResult = ProcessLoadFutureKeyNative(fkeyPath, (byte[])KeyInjectFkMkey.Clone(), pkeyPath, fkYear, pkStatus);
            UtilApp.selmelorLog(LogTag.AGENT_MSG, string.Format("KeyInject: 사전 로드 loadResult={0}, fkYear={1}, pkStatus={2:X2}", loadResult, fkYear, pkStatus[0]));

            var serialNo = Encoding.ASCII.GetBytes(_serialNumber);
            var encryptedIpek256 = new byte[256];
            var serverRno16 = new byte[16];

            var onlineKeyRequest = new Telegram_Online_Key
            {
                TerminalSerialNo = Encoding.ASCII.GetString(serialNo)
            };
            onlineKeyRequest.GetData();

            var approval = CreateKeyInjectApprovalHelper();
            var onlineKeyResult = approval.Approval(onlineKeyRequest);
            // Both the transport result and the response type must match; a reply of another type
            // fails the same way as a transport error.
            if (onlineKeyResult.Type != ApprovalResultType.Success || !(onlineKeyResult.Response is Telegram_Online_Key_Res onlineKeyResponse))
            {
                return KeyInjectOnlineResult.Fail(string.Format("KeyDown 통신 실패: {0} {1}", onlineKeyResult.Code, onlineKeyResult.ErrorMessage));
            }

            if (onlineKeyResponse.ResultCode != "00")
            {
                return KeyInjectOnlineResult.Fail("KeyDown 결과코드: " + onlineKeyResponse.ResultCode);
            }

            // Missing fields become empty arrays, so the length check below rejects them instead
            // of throwing.
            var rand = onlineKeyResponse.RandomValue ?? Array.Empty<byte>();
            var hash = onlineKeyResponse.HashValue ?? Array.Empty<byte>();
            var sign = onlineKeyResponse.SignValue ?? Array.Empty<byte>();
            if (rand.Length != 32 || hash.Length != 32 || sign.Length != 256)
            {
                return KeyInjectOnlineResult.Fail("KeyDown 응답 필드 길이 오류");
            }

            var certRet = ProcessKeyCertNative(rand, rand.Length, hash, sign, pkeyPath);
            if (certRet != SecureSuccess)
            {
                return KeyInjectOnlineResult.Fail(string.Format("Process_KEY_CERT 오류 ({0})", certRet));
            }

            var makeRet = MakeIpekRequestNative(serialNo, _oldKsn, _ksn, encryptedIpek256, serverRno16);
            if (makeRet != SecureSuccess)
            {
                return KeyInjectOnlineResult.Fail(string.Format("Make_IPEK_Request 오류 ({0})", makeRet));
            }

            var onlineIpekRequest = new Telegram_Online_IPEK
            {
                Ksn10 = (byte[])_newKsn.Clone(),
                EncryptData256 = encryptedIpek256
            };
            onlineIpekRequest.GetData();

            var onlineIpekResult = approval.Approval(onlineIpekRequest);
            if (onlineIpekResult.Type != ApprovalResultType.Success || !(onlineIpekResult.Response is Telegram_Online_IPEK_Res onlineIpekResponse))
            {
                return KeyInjectOnlineResult.Fail(string.Format("IPEK 통신 실패: {0} {1}", onlineIpekResult.Code, onlineIpekResult.ErrorMessage));
            }

            if (onlineIpekResponse.ResultCode != "00")
            {
                return KeyInjectOnlineResult.Fail("IPEK 결과코드: " + onlineIpekResponse.ResultCode);
            }

            var eIpek = onlineIpekResponse.EncryptedIpekData ?? Array.Empty<byte>();
            if (eIpek.Length != 72)
            {
                return KeyInjectOnlineResult.Fail("EncIPEK 길이 오류");
            }

            // A null date-time becomes an empty string and fails this 14-byte check.
            var year = Encoding.ASCII.GetBytes(onlineIpekResponse.ResponseDateTime ?? "");
            if (year.Length != 14)
            {
                return KeyInjectOnlineResult.Fail("응답일시 길이 오류");
            }

            byte[] decryptedIpek;

            // The managed decryption check runs before Process_IPEK_Response, so data that fails
            // it never reaches the native processor. Any warning text it returns is carried out in
            // VerifyWarning.
            if (!KeyInjectCryptoUtil.TryDecryptIpekFromEncIpek(_newKsn, serverRno16, eIpek, out decryptedIpek, out var decryptErrorCode, out var decryptVerifyWarning))
            {
                return KeyInjectOnlineResult.Fail(string.Format("EncIPEK 복호화 검증 실패: {0}", decryptErrorCode));
            }

            var processRet = ProcessIpekResponseNative(_oldKsn, _newKsn, serverRno16, year, eIpek, fkeyPath);
            if (processRet != SecureSuccess)
            {
                return KeyInjectOnlineResult.Fail(string.Format("Process_IPEK_Response 오류 ({0})", processRet));
            }

            // Clearing the buffer makes the completion log show only the year reported by the
            // reload.
            fkYear.Clear();
            var reloadResult = ProcessLoadFutureKeyNative(fkeyPath, (byte[])KeyInjectFkMkey.Clone(), pkeyPath, fkYear, pkStatus);
            UtilApp.selmelorLog(LogTag.AGENT_MSG, string.Format("KeyInject: 완료 loadResult={0}, fkYear={1}, pkStatus={2:X2}", reloadResult, fkYear, pkStatus[0]));
            return new KeyInjectOnlineResult
            {
                Success = true,
                Message = string.Empty,
                VerifyWarning = decryptVerifyWarning ?? string.Empty,
                Ksn10 = (byte[])_newKsn.Clone(),
                DecryptedIpek16 = (byte[])decryptedIpek.Clone()
            };
        }

        /// <summary>
        /// Checks for a 10-byte KSN and a 16-byte IPEK, takes the first 16 bytes of the reader's
        /// random key, and draws a fresh 16-byte master key from RandomNumberGenerator. The
        /// plaintext built from the KSN, the IPEK and the current year is HIGHT-encrypted with the
        /// master key. The master key itself is then encrypted with the reader's random key. The
        /// hex text of the ciphertext must be exactly 848 ASCII bytes, the size TryReaderInject
        /// reserves for it.
        /// </summary>
        public KeyInjectCryptoPrepResult TryBuildCryptoPayload(byte[] ksn10, byte[] ipek16)
        {
            if (ksn10 == null || ksn10.Length != 10)
            {
                return KeyInjectCryptoPrepResult.Fail("KSN 길이 오류");
            }
            if (ipek16 == null || ipek16.Length != 16)
            {
                return KeyInjectCryptoPrepResult.Fail("IPEK 길이 오류");
            }

            // The reader must answer and return at least 16 bytes; any extra bytes are ignored.
            if (!_viewModel._emsr.SendReceiveRandomKey(out var c0Cmd, out var randomKey, out var c0Code, out var c0Err)
                || randomKey == null || randomKey.Length < 16)
            {
                return KeyInjectCryptoPrepResult.Fail(string.Format("C0 실패 cmd=0x{0:X2} code={1} err={2}", c0Cmd, c0Code, c0Err));
            }

            var randomKey16 = new byte[16];
            Buffer.BlockCopy(randomKey, 0, randomKey16, 0, 16);

            var masterKey16 = new byte[16];
            using (var rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(masterKey16);
            }

            var plain = KeyInjectCryptoUtil.BuildCryptoKey842Source(ksn10, ipek16, DateTime.Now.Year);

            var rsrc = new byte[plain.Length + 8];
            var rscrkey = new byte[24];
            var lenRsrc = HightEncryptNative(rsrc, plain, plain.Length, masterKey16);
            var lenCrkey = HightEncryptNative(rscrkey, masterKey16, masterKey16.Length, randomKey16);
            // Both encryptions run before either length is checked.
            if (lenRsrc <= 0) return KeyInjectCryptoPrepResult.Fail(string.Format("HIGHT_encrypt(421) 실패 ret={0}", lenRsrc));
            if (lenCrkey <= 0) return KeyInjectCryptoPrepResult.Fail(string.Format("HIGHT_encrypt(MKey) 실패 ret={0}", lenCrkey));

            var cipherBytes = new byte[lenRsrc];
            Buffer.BlockCopy(rsrc, 0, cipherBytes, 0, lenRsrc);
            var cipherHex = Util.ByteArrayToHexStringNoSeparator(cipherBytes);
            var key421 = Encoding.ASCII.GetBytes(cipherHex);
            if (key421.Length != 848) return KeyInjectCryptoPrepResult.Fail(string.Format("848 변환 길이 오류 asciiLen={0}", key421.Length));

            var wrappedKey = new byte[lenCrkey];
            Buffer.BlockCopy(rscrkey, 0, wrappedKey, 0, lenCrkey);

            // RandomKey16 and MasterKey16 are the same arrays used above, which ClearSensitiveData
            // later zeroes in place.
            return new KeyInjectCryptoPrepResult
            {
                Success = true,
                Message = string.Empty,
                RandomKey16 = randomKey16,
                MasterKey16 = masterKey16,
                Encrypted848 = key421,
                KeyEncryptKey24 = wrappedKey
            };
        }

        /// <summary>
        /// Deletes the reader's key, waits one second, then sends a 916-byte block: 848 bytes of
        /// encrypted key text, 32 space bytes, 24 bytes of wrapped master key and a 12-character
        /// yyMMddHHmmss timestamp (848 + 32 + 24 + 12 = 916). The delete counts only when the call
        /// returns true, the reply command is 0xDA and the code is 00. The inject likewise needs
        /// 0xDB and 00.
        /// </summary>
        public KeyInjectReaderResult TryReaderInject(byte[] encrypted848, byte[] keyEncryptKey24, byte[] ksn10, byte[] ipek16)
        {
            var deleteCall = _viewModel._emsr.SendReceiveDeleteKey(out var delCmd, out var delData, out var delCode, out var delErr);
            var deleteOk = deleteCall && delCmd == 0xDA && delCode == "00";
            if (!deleteOk)
            {
                return KeyInjectReaderResult.FailDelete(deleteCall, delCmd, delCode, delErr, delData);
            }

            // The pause blocks the calling thread, which under Execute is the Task.Run worker
            // rather than the UI thread.
            System.Threading.Thread.Sleep(1000);

            var ksn60 = new byte[32];
            for (var i = 0; i < 32; i++)
            {
                ksn60[i] = 0x20;
            }

            var timestamp = Encoding.ASCII.GetBytes(DateTime.Now.ToString("yyMMddHHmmss"));
            // The offsets advance 0, 848, 880, 904, so the timestamp fills bytes 904 through 915,
            // the last bytes of the block.
            var block916 = new byte[916];
            var offset = 0;
            Buffer.BlockCopy(encrypted848, 0, block916, offset, 848); offset += 848;
            Buffer.BlockCopy(ksn60, 0, block916, offset, 32); offset += 32;
            Buffer.BlockCopy(keyEncryptKey24, 0, block916, offset, 24); offset += 24;
            Buffer.BlockCopy(timestamp, 0, block916, offset, 12);

            // Short-circuit evaluation checks the reply command and code only after the call
            // itself returns true.
            var injectOk = _viewModel._emsr.SendReceiveInjectKey(
                block916,
                out var injCmd,
                out var injData,
                out var injCode,
                out var injErr) && injCmd == 0xDB && injCode == "00";

            // On failure the message records the reply command as two hex digits, for example
            // cmd=0xDB, together with the code and the error.
            return new KeyInjectReaderResult
            {
                Success = injectOk,
                DeleteOk = deleteOk,
                InjectOk = injectOk,
                Message = injectOk ? "키주입 성공" : string.Format("키주입 실패 cmd=0x{0:X2} code={1} err={2}", injCmd, injCode, injErr),
                InjectResponseCode = injCode,
                InjectCommand = injCmd
            };
        }
    }
}

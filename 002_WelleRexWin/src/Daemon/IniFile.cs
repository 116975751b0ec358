/*
 * Reads and writes a UTF-8 ini file by loading all its lines, finding the section and key by hand,
 * and rewriting the whole file. Writes through Write encrypt each non-empty value with AES,
 * storing a fresh IV ahead of the ciphertext, and ReadValue accepts both that form and plain text.
 * Every file access runs under one static lock shared by all instances, so reads and writes within
 * one process do not interleave. Section and key names are matched case-insensitively, and the
 * first match wins.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace WelleRex
{
    /// <summary>
    /// ini 파일 읽기/쓰기 (WelleRex 와 업데이터 RalveVik 가 같은 파일을 컴파일해 함께 쓴다).
    /// 값은 AES(CBC, 값마다 새 IV)로 암호화해 "ENC:" + Base64 로 기록하고, 읽을 때는 평문 값도 그대로 읽는다.
    /// 키는 프로그램에 들어 있으므로 보안이 아니라 설정값 가림용이다.
    /// </summary>
    public partial class IniFile
    {
        private const string EncPrefix = "ENC:";
        /// <summary>
        /// The key is the 32-byte SHA-256 of a fixed string, so Aes uses a 256-bit key. If that
        /// string changes, the existing ENC values no longer decrypt, and reads of them return the
        /// default whenever decryption throws.
        /// </summary>
        private static readonly byte[] CipherKey = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("WelleRex.ini/IniFile"));
        private static readonly object FileLock = new object();
        /// <summary>
        /// The encoding writes no byte-order mark.
        /// </summary>
        private static readonly Encoding FileEncoding = new UTF8Encoding(false);

        private readonly string _path;

        public IniFile(string path)
        {
            _path = path;
        }

        /// <summary>
        /// 값 읽기, 키가 없으면 기본값 (암호화된 값은 복호화, 복호화 실패 시 기본값)
        /// </summary>
        public string ReadValue(string section, string key, string defaultValue)
        {
            string raw;
            lock (FileLock)
            {
                // A missing file gives the default and is not created.
                if (!File.Exists(_path)) return defaultValue;
                raw = Find(File.ReadAllLines(_path, FileEncoding), section, key);
            }
            if (raw == null) return defaultValue;
            // Find trims the value, so a line such as "port = 9000 " reads back as "9000".
            if (!raw.StartsWith(EncPrefix, StringComparison.Ordinal)) return raw;
            // Values that are not valid Base64 or fail to decrypt come back from Decrypt as null,
            // and the default is returned instead.
            return Decrypt(raw.Substring(EncPrefix.Length)) ?? defaultValue;
        }

        /// <summary>
        /// 값 읽기 (ReadValue 와 같음)
        /// </summary>
        public string GetString(string section, string key, string defaultValue)
        {
            return ReadValue(section, key, defaultValue);
        }

        /// <summary>
        /// 값 쓰기, forceNotEncrypted 가 true 이면 평문으로 기록
        /// </summary>
        public void WriteValue(string section, string key, string value, bool forceNotEncrypted)
        {
            // Uses the same lock and encryption rules as a bulk write of one item.
            Write(new List<string[]> { new[] { section, key, value } }, forceNotEncrypted);
        }

        /// <summary>
        /// 멀티밴 섹션 쓰기 (평문): key 가 null 이면 섹션 전체 삭제, value 가 null 이면 키 삭제
        /// </summary>
        public void WriteMultiVan(string section, string key, string value)
        {
            lock (FileLock)
            {
                // Values are written as given, without encryption, and the file is created if
                // missing.
                List<string> lines = File.Exists(_path) ? new List<string>(File.ReadAllLines(_path, FileEncoding)) : new List<string>();
                int start, end;
                if (key == null)
                {
                    // Removes everything from the header up to the next section header, including
                    // trailing blank lines.
                    if (FindSection(lines, section, out start, out end)) lines.RemoveRange(start, end - start);
                }
                else if (value == null)
                {
                    int idx = FindKey(lines, section, key);
                    // Only the first matching key line in the section is removed.
                    if (idx >= 0) lines.RemoveAt(idx);
                }
                else
                {
                    SetLine(lines, section, key, value);
                }
                File.WriteAllLines(_path, lines, FileEncoding);
            }
        }

        /// <summary>
        /// { 섹션, 키, 값 } 목록을 한 번에 기록
        /// </summary>
        private void Write(List<string[]> items, bool forceNotEncrypted)
        {
            lock (FileLock)
            {
                List<string> lines = File.Exists(_path) ? new List<string>(File.ReadAllLines(_path, FileEncoding)) : new List<string>();
                foreach (string[] item in items)
                {
                    // A null value is written as empty, and empty values always stay plain text.
                    string value = item[2] ?? "";
                    SetLine(lines, item[0], item[1], (forceNotEncrypted || value.Length == 0) ? value : Encrypt(value));
                }
                File.WriteAllLines(_path, lines, FileEncoding);
            }
        }

        #region ini 줄 처리
        private static string Find(string[] lines, string section, string key)
        {
            int idx = FindKey(new List<string>(lines), section, key);
            if (idx < 0) return null;
            string line = lines[idx];
            // The value is everything after the first '=', so "a=b=c" gives "b=c".
            return line.Substring(line.IndexOf('=') + 1).Trim();
        }

        /// <summary>
        /// 섹션 머리줄 위치(start)와 다음 섹션 위치(end)
        /// </summary>
        private static bool FindSection(List<string> lines, string section, out int start, out int end)
        {
            // Once the section header is found, the next header ends it; if none follows, end is
            // lines.Count. For example, in [a], x=1, [b], looking for a gives start 0 and end 2.
            // Only the first duplicate section is ever found.
            start = end = -1;
            for (int i = 0; i < lines.Count; i++)
            {
                string t = lines[i].Trim();
                if (!t.StartsWith("[") || !t.EndsWith("]")) continue;
                if (start >= 0) { end = i; return true; }
                // A bare "[]" header yields an empty section name.
                if (string.Equals(t.Substring(1, t.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase)) start = i;
            }
            end = lines.Count;
            return start >= 0;
        }

        private static int FindKey(List<string> lines, string section, string key)
        {
            int start, end;
            if (!FindSection(lines, section, out start, out end)) return -1;
            for (int i = start + 1; i < end; i++)
            {
                string t = lines[i].Trim();
                int eq = t.IndexOf('=');
                // Lines without '=', lines starting with '=' and lines commented with ';' are
                // skipped, so ";k=v" never matches key k.
                if (eq <= 0 || t.StartsWith(";")) continue;
                if (string.Equals(t.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase)) return i;
            }
            return -1;
        }

        private static void SetLine(List<string> lines, string section, string key, string value)
        {
            string line = key + "=" + value;
            int idx = FindKey(lines, section, key);
            if (idx >= 0)
            {
                lines[idx] = line;
                return;
            }
            int start, end;
            if (!FindSection(lines, section, out start, out end))
            {
                // A new section goes at the end of the file, after a blank separator line when the
                // last line is not already blank.
                if (lines.Count > 0 && lines[lines.Count - 1].Trim().Length > 0) lines.Add("");
                lines.Add("[" + section + "]");
                lines.Add(line);
                return;
            }
            // 섹션 끝의 빈 줄 앞에 추가
            while (end - 1 > start && lines[end - 1].Trim().Length == 0) end--;
            // Inserting before the section's trailing blank lines keeps the gap to the next
            // header. For example, in [s], a=1, blank, [t], a new key lands at index 2, before the
            // blank line.
            lines.Insert(end, line);
        }
        #endregion

        #region 암호화
        private static string Encrypt(string plain)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = CipherKey;
                // A new IV per call makes the same value encrypt to different text each time it is
                // saved; Aes defaults to CBC mode with PKCS7 padding.
                aes.GenerateIV();
                using (ICryptoTransform enc = aes.CreateEncryptor())
                {
                    byte[] data = Encoding.UTF8.GetBytes(plain);
                    byte[] cipher = enc.TransformFinalBlock(data, 0, data.Length);
                    // Layout: the 16-byte IV, then the ciphertext, all Base64-encoded after the
                    // ENC: prefix.
                    byte[] all = new byte[aes.IV.Length + cipher.Length];
                    Buffer.BlockCopy(aes.IV, 0, all, 0, aes.IV.Length);
                    Buffer.BlockCopy(cipher, 0, all, aes.IV.Length, cipher.Length);
                    return EncPrefix + Convert.ToBase64String(all);
                }
            }
        }

        private static string Decrypt(string base64)
        {
            try
            {
                byte[] all = Convert.FromBase64String(base64);
                using (Aes aes = Aes.Create())
                {
                    // The IV length is BlockSize/8, which is 16 bytes; input shorter than that
                    // makes the copy throw, and the catch below turns it into null.
                    byte[] iv = new byte[aes.BlockSize / 8];
                    Buffer.BlockCopy(all, 0, iv, 0, iv.Length);
                    aes.Key = CipherKey;
                    aes.IV = iv;
                    using (ICryptoTransform dec = aes.CreateDecryptor())
                    {
                        return Encoding.UTF8.GetString(dec.TransformFinalBlock(all, iv.Length, all.Length - iv.Length));
                    }
                }
            }
            catch (Exception)
            {
                // Any decoding or padding failure is reported as null rather than thrown, so
                // ReadValue can fall back to its default.
                return null;
            }
        }
        #endregion
    }
}

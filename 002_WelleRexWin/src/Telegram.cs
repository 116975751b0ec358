/*
 * Base class for telegrams that turns an object's properties into a byte message and reads one
 * back into them, by walking a list of field definitions that a derived class supplies. The
 * constructor calls Initialize, which gets the type, format and fields from the abstract Define
 * methods, sorts the fields by Index and maps the public properties by lower-cased name. From then
 * on every encoder and decoder shares these two collections. GetData builds a fixed layout with
 * computed length and CRC fields. GetDataNew builds tagged QNNN=LLLL#value^ blocks inside a
 * header. SetData, SetDataBypass and SetDataNew each move a byte cursor through the data and set
 * the matching properties through reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json.Serialization;

namespace WelleRex
{
    /// <summary>
    /// Each instance owns its sorted field list and property map. The public wrappers near the end
    /// pass this instance and that state to the private workers. ChangeEnable, ChangeLength and
    /// SetData can all change the field list, and those changes affect every later encode or decode
    /// on the same instance.
    /// </summary>
    public abstract class Telegram : ITelegram
    {
        /// <summary>
        /// 텔레그램타입(구현필수)
        /// </summary>
        private TelegramType _tgType = TelegramType.Undefined;

        /// <summary>
        /// 텔레그램구조(구현필수)
        /// </summary>
        private TelegramSort _tgFormat = TelegramSort.Undefined;

        /// <summary>
        /// 텔레그램구성요소(구현필수)
        /// </summary>
        private List<TelegramField> _tgFields;

        /// <summary>
        /// 속성정보
        /// </summary>
        private Dictionary<string, PropertyInfo> _propertyInfo;

        /// <summary>
        /// 전문구분자(STX)
        /// </summary>
        public static char STX = (char)0x02;

        /// <summary>
        /// 전문구분자(FS)
        /// </summary>
        public static char FS = (char)0x1C;

        /// <summary>
        /// 전문구분자(ETX)
        /// </summary>
        public static char ETX = (char)0x03;

        /// <summary>
        /// 전문구분자(CR)
        /// </summary>
        public static char CR = (char)0x0D;

        /// <summary>
        /// 전문구분자(NULL)
        /// </summary>
        public static char NULL = (char)0x00;

        /// <summary>
        /// 문자코드페이지(KS5601)
        /// </summary>
        public static Encoding KsEnc = Encoding.GetEncoding("ks_c_5601-1987");

        /// <summary>
        /// 텔레그램타입(구현필수)
        /// </summary>
        protected abstract TelegramType DefineType();

        /// <summary>
        /// 텔레그램구조(구현필수)
        /// </summary>
        protected abstract TelegramSort DefineFormat();

        /// <summary>
        /// 텔레그램구성요소(구현필수)
        /// </summary>
        protected abstract List<TelegramField> DefineFields();

        /// <summary>
        /// 생성자
        /// </summary>
        public Telegram() { Initialize(); }


        /// <summary>
        /// 속성 초기화
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="fields"></param>
        /// <param name="dic"></param>
        private void InitProperty(object obj, List<TelegramField> fields, Dictionary<string, PropertyInfo> dic)
        {
            // Sets each property that has a matching field to that field's Default. When Default
            // is null it uses an empty string, 0 or an empty byte array instead. Properties with
            // no field, and fields with no property, are left untouched.
            if (fields == null) { return; }
            string key;

            foreach (TelegramField item in fields)
            {
                /*전문 프로토콜/전문길이 속성 제외*/
                if (item.Type == TelegramFieldType.Protocol) { continue; }
                if (item.Type == TelegramFieldType.Length) { continue; }
                // Protocol and length fields hold no property value: GetData builds their bytes
                // from Default or from another field's size when encoding.
                if (item.Type == TelegramFieldType.Length_All) { continue; }

                // The property map is keyed by lower-cased property names, so a field name matches
                // its property regardless of case.
                key = item.Name.ToLower();
                if (!dic.ContainsKey(key)) { continue; }
                // Field types not listed in this switch, such as the _NEW types, leave their
                // property unchanged.
                switch (item.Type)
                {
                    case TelegramFieldType.Protocol: break;
                    case TelegramFieldType.Length: break;
                    case TelegramFieldType.Length_All: break;
                    case TelegramFieldType.Charactor:
                        dic[key].SetValue(obj, item.Default == null ? "" : Util.ToString(item.Default), null);
                        break;
                    case TelegramFieldType.Number:
                    case TelegramFieldType.Int:
                        // Number and Int fields both receive an integer default, while Number2
                        // receives a double.
                        dic[key].SetValue(obj, item.Default == null ? 0 : Util.ToInteger(item.Default), null);
                        break;
                    case TelegramFieldType.Number2:
                        dic[key].SetValue(obj, item.Default == null ? 0 : Util.ToDouble(item.Default), null);
                        break;
                    case TelegramFieldType.Byte:
                    case TelegramFieldType.Byte64:
                    case TelegramFieldType.CRC:
                        dic[key].SetValue(obj, item.Default == null ? new byte[0] : item.Default, null);
                        break;
                }
            }
        }

        /// <summary>
        /// 총문자열길이구하기
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="fields"></param>
        /// <param name="dic"></param>
        /// <returns></returns>
        private int GetTotalLength(object obj, List<TelegramField> fields, Dictionary<string, PropertyInfo> dic)
        {
            // Predicts the encoded size as the sum of the byte widths of the enabled fields. A
            // null field list gives 0.
            if (fields == null) { return 0; }

            int byteCnt = 0, length;
            int totalLen = 0;
            string key;

            foreach (TelegramField item in fields)
            {
                if (!item.Enable) { continue; }
                length = 0;
                if (item.Type == TelegramFieldType.Protocol)
                {
                    // A protocol field's width is the byte count of its Default text in KsEnc.
                    length = KsEnc.GetByteCount(Convert.ToString(item.Default));
                }
                else if (item.Type == TelegramFieldType.Length_All || item.Type == TelegramFieldType.Length)
                {
                    length = item.Length.Value;
                }
                else
                {
                    // A variable field counts the actual bytes of its current value, capped at the
                    // field's maximum. For example, 15 bytes against a maximum of 10 gives 10.
                    // With no matching property it counts 0.
                    if (item.Length.Variable)
                    {
                        key = item.Name.ToLower();
                        if (dic.ContainsKey(key))
                        {
                            byteCnt = KsEnc.GetByteCount(Convert.ToString(dic[key].GetValue(obj, null)));
                            length = byteCnt > item.Length.Value ? item.Length.Value : byteCnt;
                        }
                    }
                    else
                    {
                        length = item.Length.Value;
                    }
                }
                totalLen += length;
            }
            return totalLen;
        }

        /// <summary>
        /// 전문 byte배열 구하기
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="fields"></param>
        /// <param name="dic"></param>
        /// <returns></returns>
        private byte[] GetData(object obj, List<TelegramField> fields, Dictionary<string, PropertyInfo> dic)
        {
            // Builds one byte array per field in list order, sums their sizes into tLen, fills
            // Length_All and CRC at the end, then joins everything into one array. A null field
            // list gives an empty array.
            if (fields == null) { return new byte[0]; }

            TelegramField idxField = null;
            int length, idxLen, fLen;
            int cIdx = 0; int tLen = 0;
            byte[] val, tBuf;
            byte[][] fBuf = new byte[fields.Count][];
            string key;
            for (int i = 0; i < fields.Count; i++)
            {
                fBuf[i] = null;
                // Disabled fields stay null, so they add no bytes and count toward no length.
                if (!fields[i].Enable) { continue; }
                switch (fields[i].Type)
                {
                    // A total-length field is filled only after every other field's size is known.
                    // If several exist, only the last one seen is filled.
                    case TelegramFieldType.Length_All:
                        idxField = fields[i];
                        cIdx = i;
                        break;
                    case TelegramFieldType.Length:
                        // A Length field holds the byte size of the field named by its RefName, as
                        // zero-padded decimal text. If that field is missing or disabled, the size
                        // is 0.
                        idxLen = FindField(fields, fields[i].RefName);
                        fLen = 0;
                        if (idxLen > -1 && fields[idxLen].Enable)
                        {
                            key = fields[idxLen].Name.ToLower();
                            val = CheckFieldValue(fields[idxLen], dic.ContainsKey(key) ? dic[key].GetValue(obj, null) : null);
                            if (val != null)
                            {
                                fLen = val.Length;
                                // The referenced value is encoded here only to measure it and is
                                // then wiped. The referenced field is encoded again on its own
                                // turn in the loop.
                                Array.Clear(val, 0, val.Length);
                                // An empty transformdata value outside JSON parsing drops its
                                // length field entirely, so neither digits nor zeros are emitted
                                // for it.
                                if (fLen == 0 && key == "transformdata" && !TelegramChecker.Instance.IsJsonParsing)
                                {
                                    fBuf[i] = null;
                                    continue;
                                }

                            }
                        }
                        // With a width of 4, a size of 5 gives "0005". The D format sets a minimum
                        // digit count, so a value with more digits than the width is not cut.
                        fBuf[i] = KsEnc.GetBytes(string.Format("{0, 0:D" + Util.ToString(fields[i].Length.Value) + "}", fLen));
                        break;
                    case TelegramFieldType.Charactor:
                    case TelegramFieldType.Number:
                    case TelegramFieldType.Number2:
                    case TelegramFieldType.Byte:
                    case TelegramFieldType.Byte64:
                    case TelegramFieldType.Int:
                        key = fields[i].Name.ToLower();
                        if (dic.ContainsKey(key))
                        {
                            var val1 = dic[key].GetValue(obj, null);
                        }
                        // Value-carrying types are converted by CheckFieldValue. A field with no
                        // matching property is converted from null.
                        fBuf[i] = CheckFieldValue(fields[i], dic.ContainsKey(key) ? dic[key].GetValue(obj, null) : null);
                        break;
                    case TelegramFieldType.CRC:
                        // A CRC field starts as zeros of its full width. FillRawCrcFields
                        // overwrites it after every other field is built.
                        fBuf[i] = new byte[fields[i].Length.Value];
                        break;
                    case TelegramFieldType.Protocol:
                        fBuf[i] = KsEnc.GetBytes(Util.ToString(fields[i].Default));
                        break;
                }
                // tLen keeps the running byte total of all built fields. The total-length field
                // and the final buffer size both use it.
                if (fBuf[i] != null) { tLen += fBuf[i].Length; }

            }
            // The total-length value counts every other field but not itself. For example, 120
            // other bytes with a width of 4 gives "0120", and tLen then becomes 124.
            if (idxField != null)
            {
                string sLength = string.Format("{0, 0:D" + Util.ToString(idxField.Length.Value) + "}", tLen);
                fBuf[cIdx] = KsEnc.GetBytes(sLength);
                if (fBuf[cIdx] != null) { tLen += fBuf[cIdx].Length; }
            }
            // The CRC is computed after the total-length text is in place, so those digits are
            // included if they lie between STX and ETX.
            FillRawCrcFields(fields, fBuf);
            // Fields are copied in list order, which is Index order after Initialize sorts them.
            // Null and empty buffers are skipped, and each field buffer is zeroed once it has been
            // copied.
            tBuf = new byte[tLen];
            idxLen = 0;
            for (int i = 0; i < fBuf.Length; i++)
            {
                if (fBuf[i] == null) { continue; }
                if (fBuf[i].Length < 1) { continue; }
                Buffer.BlockCopy(fBuf[i], 0, tBuf, idxLen, fBuf[i].Length);
                idxLen += fBuf[i].Length;
                Array.Clear(fBuf[i], 0, fBuf[i].Length);
            }

            fLen = 0;
            // The width of the longest field buffer sets the size of the zero array used below.
            for (int i = 0; i < fBuf.Length; i++)
            {
                if (fBuf[i] == null) { continue; }
                if (fBuf[i].Length > fLen) { fLen = fBuf[i].Length; }
            }

            byte[] fTemp = new byte[fLen];
            for (int i = 0; i < fBuf.Length; i++)
            {
                if (fBuf[i] == null) { continue; }
                // Each field buffer is overwritten again from the zero array, and then all the
                // references in fBuf are cleared.
                Buffer.BlockCopy(fTemp, 0, fBuf[i], 0, fBuf[i].Length);
            }
            if (fBuf != null) { Array.Clear(fBuf, 0, fBuf.Length); }

            return tBuf;
        }

        /// <summary>
        /// CRC 필드값 채우기(앞 필드들 중 첫 STX 다음부터 마지막 ETX까지 CRC16 연산)
        /// </summary>
        /// <param name="fields"></param>
        /// <param name="bufs"></param>
        private static void FillRawCrcFields(List<TelegramField> fields, byte[][] bufs)
        {
            // For each enabled CRC field, computes a CRC16 over the bytes of the fields before it
            // and writes the result into that field's buffer in place.
            if (fields == null || bufs == null) { return; }

            for (int i = 0; i < fields.Count; i++)
            {
                TelegramField field = fields[i];
                if (!field.Enable || field.Type != TelegramFieldType.CRC || bufs[i] == null) { continue; }

                /* CRC 필드 앞부분 연결 */
                int preLen = 0;
                // Joins all earlier field buffers, skipping nulls, into one prefix so the STX and
                // ETX positions can be found across field boundaries.
                for (int j = 0; j < i; j++)
                {
                    if (bufs[j] != null) { preLen += bufs[j].Length; }
                }
                byte[] preBuf = preLen > 0 ? new byte[preLen] : Array.Empty<byte>();
                int pos = 0;
                for (int j = 0; j < i; j++)
                {
                    if (bufs[j] == null) { continue; }
                    Buffer.BlockCopy(bufs[j], 0, preBuf, pos, bufs[j].Length);
                    pos += bufs[j].Length;
                }

                int stxIdx = Array.IndexOf(preBuf, (byte)0x02);
                // When there is no STX, or no ETX after the first STX, the CRC field is left as
                // zeros.
                if (stxIdx < 0) { continue; }
                int etxIdx = Array.LastIndexOf(preBuf, (byte)0x03);
                if (etxIdx <= stxIdx) { continue; }

                /* STX 제외, ETX 포함 */
                int bodyLen = etxIdx - stxIdx;
                byte[] body = new byte[bodyLen];
                Buffer.BlockCopy(preBuf, stxIdx + 1, body, 0, bodyLen);

                byte[] crc = Util.ComputeCRC16_2(body);
                int crcLen = field.Length.Value;
                // The field is cleared before copying. A CRC shorter than the field leaves
                // trailing zeros, and a longer one is cut to the field width.
                Array.Clear(bufs[i], 0, bufs[i].Length);
                if (crc == null) { continue; }
                int copyLen = Math.Min(crcLen, crc.Length);
                if (copyLen > 0) { Buffer.BlockCopy(crc, 0, bufs[i], 0, copyLen); }
            }
        }

        /// <summary>
        /// 전문 byte배열 구하기
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="fields"></param>
        /// <param name="dic"></param>
        /// <returns></returns>
        private byte[] GetDataNew(object obj, List<TelegramField> fields, Dictionary<string, PropertyInfo> dic)
        {
            // Builds the tagged format. Protocol fields copy raw Default bytes, value fields
            // become QNNN=LLLL#value^ blocks, and a hex CRC is appended. The result is wrapped in
            // a header carrying two 4-digit lengths, "KSNT" and "X".
            if (fields == null) { return new byte[0]; }

            int idxLen;
            int tLen = 0;
            byte[] tBuf;
            byte[][] fBuf = new byte[fields.Count][];
            string key;
            int stx_idx = 0;

            for (int i = 0; i < fields.Count; i++)
            {
                fBuf[i] = null;
                if (!fields[i].Enable) { continue; }
                switch (fields[i].Type)
                {
                    // 필드 형식: QXXX=NNNN#값^
                    case TelegramFieldType.Protocol:
                        fBuf[i] = KsEnc.GetBytes(Util.ToString(fields[i].Default));
                        // stx_idx records the offset at which a protocol field beginning with byte
                        // 0x02 starts. It stays 0 if there is none, and the last such field wins.
                        if (KsEnc.GetBytes(Util.ToString(fields[i].Default))[0] == 2) // STX 필드 위치
                        {
                            stx_idx = tLen;
                        }
                        break;
                    case TelegramFieldType.Charactor:
                        key = fields[i].Name.ToLower();
                        fBuf[i] = CheckFieldValueNew(fields[i], dic.ContainsKey(key) ? dic[key].GetValue(obj, null) : null);
                        break;
                    case TelegramFieldType.Protocol_NEW:
                        // The Default's bytes are written as hyphenated hex text. For example,
                        // bytes 0x41 0x42 become "41-42".
                        fBuf[i] = KsEnc.GetBytes(BitConverter.ToString(KsEnc.GetBytes(Util.ToString(fields[i].Default))));
                        break;
                    case TelegramFieldType.Charactor_NEW:
                    case TelegramFieldType.Number_NEW:
                        key = fields[i].Name.ToLower();
                        // A null or empty-string value, or a field with no property, produces no
                        // block at all. SetDataNew tolerates this because it matches blocks by
                        // sub-index.
                        if (!dic.ContainsKey(key) || dic[key].GetValue(obj)==null || (dic[key].GetValue(obj) is string && (string) dic[key].GetValue(obj) == ""))
                        {
                            continue;
                        }
                        fBuf[i] = CheckFieldValueNew(fields[i], dic.ContainsKey(key) ? dic[key].GetValue(obj, null) : null);
                        break;
                    case TelegramFieldType.Hex_NEW:
                        key = fields[i].Name.ToLower();
                        fBuf[i] = CheckFieldValueNew(fields[i], dic.ContainsKey(key) ? dic[key].GetValue(obj, null) : null);
                        break;
                    // These field types contribute no bytes here. The CRC is appended after the
                    // loop instead.
                    case TelegramFieldType.CRC_NEW:
                        key = fields[i].Name.ToLower();
                        break;
                    case TelegramFieldType.Length_All_NEW: //비사용
                        break;
                    case TelegramFieldType.Length_TG_NEW: //비사용
                        break;
                }
                if (fBuf[i] != null) { tLen += fBuf[i].Length; }

            }

            // Joins the field buffers in list order into one contiguous array and zeroes each
            // buffer after copying it.
            tBuf = new byte[tLen];
            idxLen = 0;
            for (int i = 0; i < fBuf.Length; i++) //fBuf 각각 필드 값을 한줄로 연결
            {
                if (fBuf[i] == null) { continue; }
                if (fBuf[i].Length < 1) { continue; } 
                Buffer.BlockCopy(fBuf[i], 0, tBuf, idxLen, fBuf[i].Length);
                idxLen += fBuf[i].Length;
                Array.Clear(fBuf[i], 0, fBuf[i].Length); // fBuf[i] 초기화
            }

            /* STX 위치부터 CRC16 연산 후 Hex 문자열로 뒤에 붙임 */
            string hexBuf = BitConverter.ToString(Util.ComputeCRC16_2(Util.ByteArrayToSubByte(tBuf, stx_idx, tBuf.Length - 1))).Replace("-", "");
            byte[] body = KsEnc.GetBytes(hexBuf);

            byte[] newArr = new byte[tBuf.Length + body.Length];
            Buffer.BlockCopy(tBuf, 0, newArr, 0, tBuf.Length);
            Buffer.BlockCopy(body, 0, newArr, tBuf.Length , body.Length);

            // The inner length counts the data plus the CRC text. For example, 50 bytes gives
            // "0050".
            string cal = (newArr.Length).ToString("D4"); // 데이터 + CRC 길이
            byte[] len_Ar = KsEnc.GetBytes(cal);
            byte[] TReq = KsEnc.GetBytes("KSNT");
            byte[] slot = KsEnc.GetBytes("X"); // [88]
            
            // TLen counts everything after the leading length itself. For 50 bytes of data plus
            // CRC, that is 4 + 50 + 4 + 1 = 59, written "0059", and the frame is 63 bytes.
            int TLen = (len_Ar.Length) + newArr.Length + TReq.Length + slot.Length ;
            string mix = TLen.ToString("D4"); // 4자리, 앞을 0으로 채움
            byte[] mix_Ar = KsEnc.GetBytes(mix);

            byte[] FFBuf; // 전체길이 + KSNT + Slot + 데이터길이 + 데이터 + CRC

            FFBuf = new byte[TLen+4];
            // Fixed offsets: total length at 0 to 3, "KSNT" at 4 to 7, "X" at 8, data length at 9
            // to 12, data plus CRC from 13.
            Buffer.BlockCopy(mix_Ar, 0, FFBuf, 0, 4);
            Buffer.BlockCopy(TReq, 0, FFBuf, 4, 4);
            Buffer.BlockCopy(slot, 0, FFBuf, 8, 1);
            Buffer.BlockCopy(len_Ar, 0, FFBuf, 9, 4);
            Buffer.BlockCopy(newArr, 0, FFBuf, 13, newArr.Length);

            return FFBuf;
        }

        /// <summary>
        /// Converts one property value into its fixed-layout bytes according to the field type. A
        /// type not handled here returns an empty array.
        /// </summary>
        private byte[] CheckFieldValue(TelegramField field, object val)
        {
            /* 전문값 인스턴스 체크 */
            byte[] b = null, transBuf, temp, retVal = null;
            byte[] tBuf = new byte[0];
            string sVal;
            int byteCnt;
            switch (field.Type)
            {
                case TelegramFieldType.Charactor:
                case TelegramFieldType.Number:
                case TelegramFieldType.Number2:
                    // A null Number or Number2 becomes "0". A null Charactor becomes whatever
                    // Util.ToString returns for null.
                    if (val == null && (field.Type == TelegramFieldType.Number || field.Type == TelegramFieldType.Number2)) { sVal = "0"; }
                    else { sVal = Util.ToString(val); }
                    byteCnt = KsEnc.GetByteCount(sVal);
                    // Values wider than the field are cut to the field's first Length.Value bytes
                    // in KsEnc and then decoded back to text.
                    if (byteCnt > field.Length.Value)
                    {
                        b = KsEnc.GetBytes(sVal);
                        sVal = KsEnc.GetString(b, 0, field.Length.Value);
                        byteCnt = field.Length.Value;
                    }
                    if (!field.Length.Variable)
                    {
                        // 보정값
                        byteCnt = field.Length.Value - (byteCnt - sVal.Length);
                        if (field.Type == TelegramFieldType.Number)
                        {
                            // With a width of 6, the value 42 gives "000042". A long value keeps
                            // all its digits instead of passing through ToInteger.
                            sVal = string.Format("{0, 0:D" + Util.ToString(byteCnt) + "}", val is long ? (object)(long)val : Util.ToInteger(sVal));   // long: 12자리 전문번호(일자+일련번호)
                        }
                        else if (field.Type == TelegramFieldType.Number2)
                        {
                            // Right-aligns the number and then turns the spaces into zeros. For
                            // example, 3.5 with a width of 8 gives "000003.5".
                            sVal = string.Format("{0, " + Util.ToString(byteCnt) + "}", Util.ToDouble(sVal)).Replace(" ", "0");
                        }
                        else
                        {
                            // Charactor values are left-aligned and padded with spaces, so "ABC"
                            // in a width of 10 gives "ABC" followed by 7 spaces.
                            sVal = string.Format("{0, -" + Util.ToString(byteCnt) + "}", sVal);
                        }
                    }
                    tBuf = KsEnc.GetBytes(sVal);
                    if (b != null) { Array.Clear(b, 0, b.Length); }
                    sVal = "";
                    break;
                case TelegramFieldType.Int:
                    temp = BitConverter.GetBytes(Util.ToInteger(val));
                    // Bytes are written in big-endian order, the same order SetData reads. For
                    // example, 256 becomes 00 00 01 00.
                    if (BitConverter.IsLittleEndian) { Array.Reverse(temp); }   // SetData 와 같은 빅엔디안
                    // If the byte count differs from the field width, zeros of the field width are
                    // written instead of the value.
                    if (temp.Length == field.Length.Value) { tBuf = temp; }
                    else { tBuf = new byte[field.Length.Value]; }
                    break;
                case TelegramFieldType.Byte:
                    retVal = val as byte[];
                    if (retVal == null) { retVal = new byte[0]; }
                    tBuf = new byte[field.Length.Variable ? retVal.Length : field.Length.Value];
                    // The buffer is pre-filled with spaces. The value is copied in only when it
                    // fits, so a value that is too long leaves only spaces, and a variable field
                    // takes the value's own length.
                    for (int i = 0; i < tBuf.Length; i++) { tBuf[i] = 32; }
                    if (retVal.Length != 0 && retVal.Length <= tBuf.Length)
                    {
                        Buffer.BlockCopy(retVal, 0, tBuf, 0, retVal.Length);
                    }
                    break;
                case TelegramFieldType.Byte64:
                    retVal = val as byte[];
                    if (retVal == null) { retVal = new byte[0]; }
                    // The raw bytes go through Util.Base64Decoding first. The same space filling
                    // and fit rule then apply to the result.
                    transBuf = Util.Base64Decoding(retVal, KsEnc);
                    tBuf = new byte[field.Length.Variable ? transBuf.Length : field.Length.Value];
                    for (int i = 0; i < tBuf.Length; i++) { tBuf[i] = 32; }
                    if (transBuf.Length != 0)
                    {
                        if (transBuf.Length <= tBuf.Length) { Buffer.BlockCopy(transBuf, 0, tBuf, 0, transBuf.Length); }
                        Array.Clear(transBuf, 0, transBuf.Length);
                    }
                    break;
                case TelegramFieldType.CRC:
                    tBuf = new byte[field.Length.Value];
                    break;
            }
            return tBuf;
        }


        /// <summary>
        /// Converts one value for the tagged format. Charactor becomes raw text, the _NEW types
        /// become QNNN=LLLL#value^ blocks, and CRC becomes zeros.
        /// </summary>
        private byte[] CheckFieldValueNew(TelegramField field, object val)
        {
            byte[] tBuf = new byte[0];
            string name, Q_rule, T_rule, V_rule, sVal;

            switch (field.Type)
            {
                case TelegramFieldType.Charactor:
                    sVal = Util.ToString(val);
                    // An empty value falls back to the field's Default, cast to string.
                    if (sVal == "") sVal = (string)field.Default;
                    return KsEnc.GetBytes(sVal);

                case TelegramFieldType.Charactor_NEW:
                case TelegramFieldType.Number_NEW:
                    // The tag is "Q" followed by the 3-digit SubIndex. For example, SubIndex 7
                    // gives "Q007".
                    name = "Q" + field.SubIndex.ToString("D3");
                    
                    Q_rule = "=";
                    T_rule = "#";
                    V_rule = "^";
                    sVal = "";
                    int length = 0;
                    string newLength = "";
                    if (field.Type == TelegramFieldType.Charactor_NEW)
                    {
                        sVal = Util.ToString(val);
                        length = KsEnc.GetByteCount(sVal);
                        // The length is the value's byte count in KsEnc, not its character count,
                        // left-padded to 4 digits.
                        newLength = length.ToString().PadLeft(4, '0');
                    }
                    else if (field.Type == TelegramFieldType.Number_NEW)
                    {
                        sVal = Util.ToString(val);
                        int tmpLength = KsEnc.GetByteCount(sVal);
                        tmpLength = field.Length.Value - (tmpLength - sVal.Length);
                        // With a width of 5, the value 12 gives "00012" and the block
                        // "Q003=0005#00012^" for SubIndex 3.
                        sVal = string.Format("{0, 0:D" + Util.ToString(tmpLength) + "}", Util.ToInteger(sVal));
                        length = KsEnc.GetByteCount(sVal);
                        newLength = length.ToString().PadLeft(4, '0');
                    }


                    // With SubIndex 1 and value "AB", this gives "Q001=0002#AB^".
                    string ss = name + Q_rule + newLength + T_rule + sVal + V_rule;

                    tBuf = KsEnc.GetBytes(ss);
                    break;
                case TelegramFieldType.Hex_NEW:
                    name = "Q" + field.SubIndex.ToString("D3");

                    Q_rule = "=";
                    T_rule = "#";
                    V_rule = "^";
                    // Hex length counts hex characters, so bytes 0A FF give "0AFF" and "0004". A
                    // null value gives an empty value with the length "0000".
                    sVal = BitConverter.ToString((byte[]) val ?? new byte[0]).Replace("-", "");
                    newLength = sVal.Length.ToString("D4");
   
                    string ss2 = name + Q_rule + newLength + T_rule + sVal + V_rule;

                    tBuf = KsEnc.GetBytes(ss2);
                    break;
                case TelegramFieldType.CRC:
                    return new byte[field.Length.Value];
            }
            return tBuf;
        }

        /// <summary>
        /// This loop does no bounds check. Its caller runs InRange first and relies on &amp;&amp;
        /// stopping early when that check fails.
        /// </summary>
        static bool IsAllZero(byte[] data, int offset, int count)
        {
            for (int i = 0; i < count; i++)
            {
                if (data[offset + i] != 0) return false;
            }
            return true;
        }

        private static bool InRange(byte[] data, int offset, int count)
        {
            // Comparing count with data.Length - offset avoids the overflow that offset + count
            // could cause.
            return offset >= 0 && count >= 0 && count <= data.Length - offset;
        }
        /// <summary>
        /// 전문 데이터 셋팅
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="fields"></param>
        /// <param name="dic"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool SetData(object obj, List<TelegramField> fields, Dictionary<string, PropertyInfo> dic, byte[] data)
        {
            // Reads fields in list order with byteIdx as the cursor and writes each value into its
            // property. It returns false on null, empty or out-of-range input and true once the
            // loop ends.
            if (fields == null || data == null) { return false; }
            if (data.Length < 1) { return false; }

            int byteIdx = 0, length;
            string key, sVal;
            byte[] buf;

            /* 가변자리값 길이 */
            Dictionary<string, int> varDic = new Dictionary<string, int>();

            foreach (TelegramField item in fields)
            {
                if (!item.Enable) { continue; }
                switch (item.Type)
                {
                    case TelegramFieldType.Protocol:
                    // Protocol and total-length bytes are skipped by width without checking their
                    // content.
                    case TelegramFieldType.Length_All: byteIdx += item.Length.Value; break;
                    case TelegramFieldType.Length:
                        // The decoded size is stored under the RefName of the field it describes.
                        // Only the first size for a given name is kept, but the cursor always
                        // moves past the digits.
                        key = item.RefName.ToLower();
                        if (!varDic.ContainsKey(key))
                        {
                            if (!InRange(data, byteIdx, item.Length.Value)) { return false; }
                            sVal = KsEnc.GetString(data, byteIdx, item.Length.Value);
                            int length1 = Util.ToInteger(sVal);

                            // ✅ TransFormDataLen 검사
                            if (string.Equals(item.Name, "TransFormDataLen", StringComparison.OrdinalIgnoreCase))
                            {
                                // 길이=0 이거나, 그 뒤 payload가 전부 0이면 "빈 필드"로 간주
                                if (length1 == 0 || (InRange(data, byteIdx + item.Length.Value, length1) && IsAllZero(data, byteIdx + item.Length.Value, length1)))
                                {
                                    // 필드 자체를 설정에서 제거
                                    fields.RemoveAll(f => f.Name.Equals("TransFormDataLen", StringComparison.OrdinalIgnoreCase)
                                                       || f.Name.Equals("TransFormData", StringComparison.OrdinalIgnoreCase));
                                    // Removes both fields from this instance's shared field list,
                                    // so later GetData, GetLength and SetData calls on the same
                                    // object omit them. The rest of the data is not read, and
                                    // properties not yet reached keep their earlier values.
                                    return true; // ✅ 파싱 종료
                                }
                            }
                            if (!varDic.ContainsKey(key))
                            {
                                varDic.Add(key, length1);
                            }
                        }
                        byteIdx += item.Length.Value;
                        break;
                    case TelegramFieldType.Charactor:
                    case TelegramFieldType.Number:
                    case TelegramFieldType.Number2:
                    case TelegramFieldType.Byte:
                    case TelegramFieldType.Int:
                    case TelegramFieldType.CRC:
                        key = item.Name.ToLower();
                        if (item.Length.Variable)
                        {
                            // A variable field with no earlier size entry is skipped, and the
                            // cursor does not move.
                            try { length = varDic[key]; }
                            catch { continue; }  // 전문분석만 하기 때문에 continue
                        }
                        else { length = item.Length.Value; }
                        // A field with no matching property still consumes its bytes at the end of
                        // the case.
                        if (dic.ContainsKey(key))
                        {
                            if (!InRange(data, byteIdx, length)) { return false; }
                            if (item.Type == TelegramFieldType.Charactor ||
                                    item.Type == TelegramFieldType.Number ||
                                    item.Type == TelegramFieldType.Number2)
                            {
                                sVal = KsEnc.GetString(data, byteIdx, length);
                                if (item.Type == TelegramFieldType.Number || item.Type == TelegramFieldType.Number2)
                                {
                                    // A zero-length Number or Number2 read yields an empty string,
                                    // which is treated as "0".
                                    if (sVal == "") { sVal = "0"; }
                                    if (item.Type == TelegramFieldType.Number)
                                        dic[key].SetValue(obj, dic[key].PropertyType == typeof(long) ? (object)Util.ToInt64(sVal) : Util.ToInteger(sVal), null);
                                    else
                                        dic[key].SetValue(obj, Util.ToDouble(sVal), null);
                                }
                                else
                                {
                                    dic[key].SetValue(obj, sVal, null);
                                }
                            }
                            else if (item.Type == TelegramFieldType.Int)
                            {
                                // Only a 4-byte width is decoded, as big-endian, so bytes 00 00 01
                                // 00 give 256. Other widths leave the property unchanged while the
                                // cursor still advances.
                                if (length == 4)
                                {
                                    buf = new byte[length];
                                    Buffer.BlockCopy(data, byteIdx, buf, 0, length);
                                    if (BitConverter.IsLittleEndian)
                                    {
                                        Array.Reverse(buf);
                                    }
                                    dic[key].SetValue(obj, BitConverter.ToInt32(buf, 0), null);
                                }
                            }
                            else if (item.Type == TelegramFieldType.Byte || item.Type == TelegramFieldType.CRC)
                            {
                                // Byte and CRC values are copied into a new array of the read
                                // length.
                                buf = new byte[length];
                                Buffer.BlockCopy(data, byteIdx, buf, 0, length);
                                dic[key].SetValue(obj, buf, null);
                            }
                        }
                        byteIdx += length;
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// 전문 데이터 셋팅
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="fields"></param>
        /// <param name="dic"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool SetDataBypass(object obj, List<TelegramField> fields, Dictionary<string, PropertyInfo> dic, byte[] data)
        {
            // Walks the fields like SetData but writes only Charactor properties. Fixed widths are
            // used, except for the special keys below.
            if (fields == null || data == null) { return false; }
            if (data.Length < 1) { return false; }

            int byteIdx = 0, length;
            string key, sVal;

            /* 가변자리값 길이 */
            Dictionary<string, int> varDic = new Dictionary<string, int>();

            foreach (TelegramField item in fields)
            {
                if (!item.Enable) { continue; }
                switch (item.Type)
                {
                    case TelegramFieldType.Protocol:
                    case TelegramFieldType.Length_All: byteIdx += item.Length.Value; break;
                    case TelegramFieldType.Length:
                        key = item.RefName.ToLower();
                        if (!varDic.ContainsKey(key))
                        {
                            if (!InRange(data, byteIdx, item.Length.Value)) { return false; }
                            sVal = KsEnc.GetString(data, byteIdx, item.Length.Value);
                            // Sizes from length fields are collected under RefName. The field
                            // widths below come from Length.Value or the special rules.
                            varDic.Add(key, Util.ToInteger(sVal));
                        }
                        byteIdx += item.Length.Value;
                        break;
                    case TelegramFieldType.Charactor:
                    case TelegramFieldType.Number:
                    case TelegramFieldType.Number2:
                    case TelegramFieldType.Byte:
                    case TelegramFieldType.Int:
                    case TelegramFieldType.CRC:
                        key = item.Name.ToLower();
                        length = item.Length.Value;
                        if (dic.ContainsKey(key))
                        {
                            if (item.Type == TelegramFieldType.Charactor)
                            {
                                if (item.Length.Variable)
                                {
                                    if (key == "reserved")
                                    {
                                        // "reserved" is skipped without moving the cursor when the
                                        // data is shorter than 360 bytes. Otherwise it is read as
                                        // 100 bytes.
                                        if (data.Length < 360) { length = 0; continue; }//V2가 조회값이 늘어남
                                        else { length = 100; }
                                    }
                                    if (key == "cardno")
                                    {
                                        // For the listed total data lengths, or for 276 bytes when
                                        // CatVersion is not "V1", "cardno" is skipped without
                                        // moving the cursor.
                                        if (data.Length == 366 || data.Length == 266 || (data.Length == 276 && SelmelorConfig.Instance.CatVersion != "V1")) { length = 0; continue; } //V2의 경우 해당 데이터 매칭하지 않음
                                        else
                                        {
                                            int i = 0;
                                            // Counts bytes up to the next 0x03 or the end of the
                                            // data, and always at least 1. For example, "1234"
                                            // followed by 0x03 gives 4.
                                            do
                                            {
                                                i++;
                                            } while (byteIdx + i < data.Length && data[byteIdx + i] != 0x03);

                                            length = i;
                                        }
                                    }
                                }
                                // The range is checked only for Charactor reads. Other types just
                                // advance the cursor by their width.
                                if (!InRange(data, byteIdx, length)) { return false; }
                                sVal = KsEnc.GetString(data, byteIdx, length);
                                dic[key].SetValue(obj, sVal, null);
                            }
                        }
                        byteIdx += length;
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// 전문 데이터 셋팅
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="fields"></param>
        /// <param name="dic"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool SetDataNew(object obj, List<TelegramField> fields, Dictionary<string, PropertyInfo> dic, byte[] data)
        {
            // Reads a 12-byte header, then matches QNNN=LLLL#value^ blocks to fields by SubIndex
            // in list order. int.Parse throws on header or block digits that are not numeric.
            if (fields == null || data == null) { return false; }
            if (data.Length < 1) { return false; }

            int byteIdx = 0, length;
            int sub_idx;
            string key, sVal;

            /* 가변자리값 길이 */
            Dictionary<string, int> varDic = new Dictionary<string, int>();

            // Header: bytes 0 to 3 parsed into sign, byte 4 skipped, bytes 5 to 8 parsed into
            // sub_idx, then 3 more bytes skipped, leaving the cursor at 12.
            var sign = int.Parse(Util.BytesToSubString(data, byteIdx, 4));
            byteIdx += 4;
            byteIdx += 1;
            sub_idx = int.Parse(Util.BytesToSubString(data, byteIdx, 4));
            byteIdx += 4;
            byteIdx += 3;

            foreach (TelegramField item in fields)
            {
                if (!item.Enable) { continue; }
                switch (item.Type)
                {
                    // These fields occupy no bytes in this format and never move the cursor.
                    case TelegramFieldType.Protocol:
                    case TelegramFieldType.Length_All:
                    case TelegramFieldType.CRC:
                        continue;
                    case TelegramFieldType.Length:
                        key = item.RefName.ToLower();
                        if (!varDic.ContainsKey(key))
                        {
                            if (!InRange(data, byteIdx, item.Length.Value)) { return false; }
                            sVal = KsEnc.GetString(data, byteIdx, item.Length.Value);
                            varDic.Add(key, Util.ToInteger(sVal));
                        }
                        // Length sizes are recorded, but the cursor is not moved for them.
                        continue;
                    case TelegramFieldType.Charactor_NEW:
                    case TelegramFieldType.Number_NEW:
                        key = item.Name.ToLower();
                        if (key == "")
                        {
                            continue;
                        }
                        // Block layout: 'Q' at +0, sub-index at +1 to +3, '=' at +4, length at +5
                        // to +8, '#' at +9 and value from +10.
                        if (!InRange(data, byteIdx, 9)) { return false; }
                        sub_idx = int.Parse(Util.BytesToSubString(data, byteIdx + 1, 3));
                        length = int.Parse(Util.BytesToSubString(data, byteIdx + 5, 4));
                        // If the sub-index differs, the cursor stays put and the next field is
                        // tried at the same position. Fields whose blocks were left out by
                        // GetDataNew are skipped this way, as long as the order holds.
                        if (dic.ContainsKey(key) && item.SubIndex == sub_idx)
                        {
                            if (item.Type == TelegramFieldType.Charactor_NEW ||
                                    item.Type == TelegramFieldType.Number_NEW ||
                                    item.Type == TelegramFieldType.Number ||
                                    item.Type == TelegramFieldType.Number2)
                            {
                                if (!InRange(data, byteIdx + 10, length)) { return false; }
                                sVal = KsEnc.GetString(data, byteIdx + 10, length);
                                sVal = sVal.TrimEnd();

                                // A Number_NEW value is parsed as a double and then converted to
                                // the property's type. Otherwise the trimmed text is stored as is.
                                if (item.Type == TelegramFieldType.Number_NEW && dic[key].PropertyType != typeof(string))
                                    dic[key].SetValue(obj, Convert.ChangeType(Util.ToDouble(sVal), dic[key].PropertyType), null);
                                else
                                    dic[key].SetValue(obj, sVal, null);

                                // Moves past the tag, the value and the closing '^'. For example,
                                // a 5-byte value advances the cursor by 16.
                                byteIdx += 10 + length + 1;
                            }
                        }
                        break;
                }
            }
            return true;
        }


        private bool FindFieldPredicate(TelegramField field)
        {
            // The name match is exact and case-sensitive, unlike the property lookup.
            if (field.Name == _findKey) { return true; }
            return false;
        }
        private string _findKey = "";
        /// <summary>
        /// Returns the index of the first field named name, or -1 for an empty list, an empty name
        /// or no match. The name passes to the predicate through the _findKey instance field.
        /// </summary>
        protected int FindField(List<TelegramField> fields, string name)
        {
            if (fields == null || fields.Count == 0) { return -1; }
            if (name == null || name == "") { return -1; }
            _findKey = name;
            return fields.FindIndex(FindFieldPredicate);
        }
        /// <summary>
        /// Names that are not found are ignored. The change applies to every later encode, length
        /// count and decode on this instance.
        /// </summary>
        protected void ChangeEnable(string[] fNames, bool enable)
        {
            //항목 사용여부 변경
            if (fNames == null || _tgFields == null) { return; }
            int idx = -1;
            for (int i = 0; i < fNames.Length; i++)
            {
                idx = FindField(_tgFields, fNames[i]);
                if (idx > -1) { _tgFields[idx].Enable = enable; }
            }
        }

        /// <summary>
        /// Replaces the field's length definition, changing both the widths used when encoding and
        /// the cursor steps used when decoding.
        /// </summary>
        protected void ChangeLength(string fName, TelegramFieldLength length)
        {
            //항목 바이트 수 조정
            if (fName == "" || _tgFields == null) { return; }
            int idx = -1;
            idx = FindField(_tgFields, fName);
            if (idx > -1) { _tgFields[idx].Length = length; }
        }

        /// <summary>
        /// Calls each Define method only while its slot is unset, so a repeated call only re-runs
        /// InitProperty and resets the properties to their defaults. When run from the base
        /// constructor, the overrides execute before any derived constructor body.
        /// </summary>
        public void Initialize()
        {
            if (_tgType == TelegramType.Undefined)
            {
                _tgType = DefineType();
            }

            if (_tgFormat == TelegramSort.Undefined)
            {
                _tgFormat = DefineFormat();
            }

            if (_tgFields == null)
            {
                _tgFields = DefineFields();
                // Sorting by Index sets the byte order for every encoder and decoder. List.Sort is
                // not stable, so fields with equal Index have no fixed order.
                _tgFields?.Sort(new TelegramFieldComparer());
            }

            if (_propertyInfo == null)
            {
                PropertyInfo[] pInfo = GetType().GetProperties();
                _propertyInfo = new Dictionary<string, PropertyInfo>();
                foreach (PropertyInfo pItem in pInfo)
                {
                    // Includes every public property, such as Type and Format. Dictionary.Add
                    // throws when two property names differ only by case.
                    _propertyInfo.Add(pItem.Name.ToLower(), pItem);
                }
            }
            /* 속성초기화 */
            InitProperty(this, _tgFields, _propertyInfo);
        }

        public int GetLength()
        {
            // The values used are those currently set, so this must run after the properties are
            // filled to match GetData's output.
            return GetTotalLength(this, _tgFields, _propertyInfo);
        }

        public byte[] GetData()
        {
            return GetData(this, _tgFields, _propertyInfo);
        }

        public byte[] GetDataNew()
        {
            return GetDataNew(this, _tgFields, _propertyInfo);
        }

        public string GetStrData()
        {
            // The whole encoded buffer, including any binary Int or CRC bytes, is decoded as KsEnc
            // text.
            byte[] data = GetData(this, _tgFields, _propertyInfo);
            return KsEnc.GetString(data);
        }

        public bool SetData(byte[] data)
        {
            // This can shrink this instance's field list when TransFormDataLen reads as empty.
            return SetData(this, _tgFields, _propertyInfo, data);
        }

        public bool SetDataBypass(byte[] data)
        {
            return SetDataBypass(this, _tgFields, _propertyInfo, data);
        }

        public bool SetDataNew(byte[] data)
        {
            return SetDataNew(this, _tgFields, _propertyInfo, data);
        }

        /// <summary>
        /// JsonIgnore keeps Type and Format out of System.Text.Json output.
        /// </summary>
        [JsonIgnore]
        public TelegramType Type { get { return _tgType; } }
        [JsonIgnore]
        public TelegramSort Format { get { return _tgFormat; } }

        /// <summary>
        /// 필드 순번 정렬
        /// </summary>
        private class TelegramFieldComparer : IComparer<TelegramField>
        {
            public int Compare(TelegramField x, TelegramField y)
            {
                // Orders fields by ascending Index only, comparing no other property.
                return x.Index.CompareTo(y.Index);
            }
        }
    }
}

/*
 * Turns numeric result codes and terminal command bytes into Korean display text. GetStrMessage
 * gives the main message for a code, and GetStrSubMessage gives an extra guidance line for the
 * same code. GetTerminalMessage describes a single command byte. The three Is checks test whether
 * an int is a declared member of one of three enums, so a caller can tell which code family a
 * value belongs to before choosing text. All members are static and the class keeps no state.
 */
using System;
using System.Windows;

namespace WelleRex
{
    internal class TelegramWelleRexCode
    {
        /// <summary>
        /// Every code reaches a message: codes without a case fall to the default text for an
        /// undefined message. Several codes from different ranges share one text, so the text alone
        /// does not identify the code.
        /// </summary>
        public static string GetStrMessage(int msgCode)
        {
            switch (msgCode)
            {
                // The codes from 1325 up to 1403 carry progress prompts and final status lines,
                // such as asking for a card or reporting that approval finished.
                case 1325:
                    return "카드를 읽혀주세요";
                case 1326:
                    return "카드를 IC슬롯에 넣어주세요";
                case 1327:
                case 1328:
                    return "카드를 MSR로 읽혀주세요";
                case 1329:
                    return "카드를 읽는중입니다";
                case 1330:
                    return "은련카드 비밀번호 요청중..";
                case 1331:
                    return "수표 조회중입니다";
                case 1332:
                case 1333:
                // 1005 shares the "approval in progress, please wait" text with 1332 and 1333,
                // although it lies outside their range.
                case 1005:
                    return "승인 요청중입니다\n잠시만 기다려주세요";
                case 1334:
                    return "포인트카드 비밀번호 요청중..";
                case 1335:
                    return "카드제거 요청중..";
                case 1336:
                    return "카드제거 완료";
                case 1345:
                    return "현금영수증 결제 창 출력됨";
                case 1365:
                case 1366:
                    return "승인이 진행중입니다";
                case 1400:
                    return "결제창 초기 세팅";
                case 1370:
                    return "CAT 단말기 연동결제 중..\n단말기 메시지를 확인해주세요";
                case 1371:
                    return "은련카드 거래를 위한 키공유 중입니다";
                case 1372:
                    return "바코드를 읽혀주세요";
                case 1373:
                    return "잠시만 기다려주세요";
                case 1375:
                    return "현금IC카드 PIN 번호 요청 중";
                case 1374:
                    return "현금IC카드를 읽혀주세요";
                case 1376:
                    return "DCC 결제를 선택해주세요 \n카드를 빼지 마세요";
                case 1377:
                    return "QR조회중입니다..\n잠시만 기다려주세요";
                case 1378:
                    return "QR코드를 읽혀주세요";
                case 1379:
                    return "취소거래가 진행중입니다.\n잠시만 기다려주세요";
                case 1380:
                    return "디바이스 점검중입니다\n잠시만 기다려주세요";
                case 1390:
                    return "승인이 완료되었습니다";
                case 1391:
                    return "승인실패";
                case 1392:
                    return "승인이 거절되었습니다\n다시 거래해 주세요";
                case 1399:
                case 1401:
                    return "완료되었습니다 ";
                case 1402:
                    return "취소가 완료되었습니다 ";
                case 1403:
                    return "조회가 완료되었습니다 ";

                // The small codes that follow describe card, encryption, key and reader failures.
                // 20 gives an encryption error here, and 3102 below returns the same text.
                case 20:
                    return "암호화 오류";
                case 21:
                    return "S/W 유효성 오류";
                case 40:
                    return "타임 아웃";
                case 50:
                    return "카드 미입력 (IC 미삽입)";
                case 51:
                    return "MS 리딩 실패";
                case 60:
                    return "2nd Generation 에러 (카드 거절)";
                case 70:
                    return "현금 IC카드 아님";
                case 71:
                // Pairs such as 71/2010 and 72/2011 map a small code and a four-digit code to the
                // same account or card-information text.
                case 2010:
                    return "계좌정보 없음";
                case 72:
                case 2011:
                    return "카드정보 오류";
                case 73:
                    return "복수계좌카드";
                case 90:
                    return "리더기 상태변경 실패";
                case 91:
                    return "리더기 인증코드 불일치";
                case 30:
                    return "Chip block";
                case 31:
                    return "Application block";
                case 32:
                    return "카드 자체 block";
                case 11:
                    return "키 유효기간 지남";
                case 12:
                    return "암호화 키 생성 실패";
                case 13:
                    return "이미 암호화 키 있음";
                case 14:
                    return "KEY 유효성 검증 오류";
                case 15:
                    return "IPEK KEY 없음";
                case 16:
                    // The text for 16 is returned exactly as written, so any change to this
                    // wording shows up directly on screen.
                    return "용될 IPEK의 연도 Data 없음";

                // The 1000-series entries cover transaction-level problems such as cancellation,
                // telegram errors, incomplete previous transactions and timeouts. 2404 shares the
                // timeout text with 1004.
                case 1000:
                    return "거래 취소됨";
                case 1001:
                    return "전문 오류";
                case 1002:
                    return "로그생성 실패";
                case 1003:
                    return "이전거래 미완료";
                case 1004:
                case 2404:
                    return "시간 초과";
                case 1006:
                    return "카드BIN확인 오류";
                case 1007:
                    return "조회 실패";

                // Every code ending in 99 from 1099 through 3099 gives the same generic "other
                // error" text. 2398 has its own text and is not part of this group.
                case 1099:
                case 2099:
                case 2199:
                case 2299:
                case 2399:
                case 2499:
                case 3099:
                    return "기타 오류";

                // The port-open failure is shared by 2001, 2101, 2201, 2301 and 2401. The
                // sub-message texts tie 2001 to the card reader, 2101 to the signature pad, 2201
                // to the terminal and 2401 to the QR reader. GetStrSubMessage has no specific
                // guidance for 2301.
                case 2001:
                case 2101:
                case 2201:
                case 2301:
                case 2401:
                    return "포트열기 실패";
                // The connect/initialise failure covers 2002, 2102, 2202 and 2302, but not 2402,
                // which reports a data receive failure instead.
                case 2002:
                case 2102:
                case 2202:
                case 2302:
                    return "연결/초기화 실패";

                case 2003:
                    return "무결성 점검 실패";
                case 2004:
                    return "카드 요청 실패";
                case 2005:
                    return "fall-back 발생";
                case 2006:
                case 2305:
                    return "수신 데이터 오류";
                case 2007:
                    return "2nd Gen 실패";
                case 2008:
                    return "2nd Gen 실패 - 2";
                case 2009:
                    return "현금IC카드 아님";
                case 2012:
                    return "복수계좌 카드";
                case 2013:
                case 2333:
                    return "미지원 기능";
                case 2014:
                    return "키공유 실패";
                case 2015:
                    return "IC 미 삽입";
                case 2016:
                    return "MS Read 실패";

                // 2103 to 2108 report signature and PIN steps. 2108 repeats the key-sharing
                // failure also given for 2014, with different spacing in the text.
                case 2103:
                    return "서명 요청 실패";
                case 2104:
                    return "서명 완료 실패";
                case 2105:
                    return "서명 데이터 오류";
                case 2106:
                    return "PIN 요청 실패";
                case 2107:
                    return "PIN 데이터 오류";
                case 2108:
                    return "키 공유 실패";

                // 2203 to 2207 cover communication, data transfer, print length, receipt printing
                // and card removal.
                case 2203:
                    return "통신확인 실패";
                case 2204:
                    return "데이터전송 실패";
                case 2205:
                    return "출력 길이 오류";
                case 2206:
                    return "전표 출력 오류";
                case 2207:
                    return "카드제거 요망";

                // The 2300 block holds card, SAM and transaction-condition results. 2305 and 2333
                // share texts with 2006 and 2013.
                case 2303:
                    return "요청 실패";
                case 2304:
                case 2402:
                    return "데이터 수신 실패";
                case 2306:
                    return "사용불가 카드";
                case 2307:
                    return "거래 조건 상이";
                case 2308:
                    return "재거래 요청";
                case 2309:
                    return "취소 (복구)요청";
                case 2310:
                    return "거래불가 발행사";
                case 2311:
                    return "명령 오류";
                case 2312:
                    return "지원 불가 카드";
                case 2313:
                    return "동일한 카드 아님";
                case 2314:
                    return "카드 잔액 이상";
                case 2315:
                    return "SAM 잔액 부족";
                case 2316:
                    return "카드 잔액 부족";
                case 2317:
                    return "카드 인식 오류";
                case 2318:
                    return "마지막 거래 없음";
                case 2319:
                    return "SAM 응답 오류";
                case 2320:
                    return "내역 / 개수 오류";
                case 2321:
                    return "미정의 거래";
                case 2322:
                    return "거래 가능 카드 X";
                case 2323:
                    return "사용 카드 선택 X";
                case 2324:
                    return "Terminal Cancel";
                case 2325:
                    return "서명값 미 존재";
                case 2326:
                    return "다른 APP 카드";
                case 2327:
                    return "카드 미 존재";
                case 2328:
                    return "여러장 카드 입력";
                case 2329:
                    return "미 지원 카드";
                case 2330:
                    return "SAM 없음";
                case 2331:
                    return "요청 데이터 오류";
                case 2332:
                    return "처리 실패";
                case 2334:
                    return "카드APDU응답오류";
                case 2398:
                    return "전문응답오류";

                case 2403:
                    return "QR 데이터 오류";

                // 3001 to 3005 cover network failures and the outcome of automatic network
                // cancellation. 3300 shares the cancellation-failed text with 3003.
                case 3001:
                    return "통신 실패";
                case 3002:
                    return "망취소 발생";
                case 3003:
                case 3300:
                    return "망취소 실패";
                case 3004:
                    return "POS일련번호 다운로드 실패";
                case 3005:
                    return "POS일련번호 설정 실패";
                // 3101 to 3112 report argument, encryption, connection, send/receive, decryption,
                // handshake and POS serial or MAC address failures.
                case 3101:
                    return "인자값 오류";
                case 3102:
                    return "암호화 오류";
                case 3103:
                    return "연결실패";
                case 3104:
                    return "전송실패";
                case 3105:
                    return "수신실패";
                case 3106:
                    return "복호화오류";
                case 3107:
                    return "ACK 전송실패";
                case 3108:
                    return "EOT 수신 실패";
                case 3110:
                    return "POS일련번호 미설정";
                case 3111:
                    return "POS MAC 주소 획득 실패";
                case 3112:
                    return "POS요청 전문 데이터 부족";
                // 3200 and 3205 report a successful or unknown cancellation outcome, and 3400
                // reports that an auxiliary function ended.
                case 3200:
                    return "망취소 성공";
                case 3205:
                    return "망취소 결과 모름";
                case 3400:
                    return "보조기능 거래 종료";

                // Zero gives its own "output normal" text, so zero is never treated as an
                // undefined code.
                case 0:
                    return "출력 정상";

                default:
                    return "정의되지 않은 메시지";
            }
        }

        /// <summary>
        /// Gives an extra guidance line for only a few codes. Every other code, including all
        /// success and progress codes, gets the generic "an error occurred" line, so callers decide
        /// themselves when to show it.
        /// </summary>
        public static string GetStrSubMessage(int msgCode)
        {
            switch (msgCode)
            {
                case 20:
                    return "다른 카드로 다시 시도해주세요.";
                case 1099:
                    return "리더기 포트를 확인해주세요.";
                // 2001 and 2002 share the reader-port hint. 2101/2102 and 2201/2202 have the same
                // hint for the signature pad and the terminal.
                case 2001:
                case 2002:
                    return "리더기 연결 포트를 확인 및 변경해주세요.\r\n시리얼 젠더를 사용 시 호환되는 모델인지 확인해주세요.";
                case 2013:
                    return "WelleRex 설정을 확인해주세요.";
                case 2101:
                case 2102:
                    return "서명패드 연결 포트를 확인 및 변경해주세요.\r\n시리얼 젠더를 사용 시 호환되는 모델인지 확인해주세요.";
                case 2201:
                case 2202:
                    return "단말기 연결 포트를 확인 및 변경해주세요.\r\n시리얼 젠더를 사용 시 호환되는 모델인지 확인해주세요.";
                case 2303:
                    return "결제를 다시 시도해주세요.";
                case 2401:
                    return "QR 리더기가 아닙니다. 장비를 확인해주세요.";
                // 3001 to 3003 explain network trouble and whether the automatic cancellation
                // succeeded, matching the main texts for the same codes.
                case 3001:
                    return "네트워크 연결에 문제가 있습니다.\r\n인터넷 상태 또는 방화벽 설정을 확인 후 다시 시도해주세요.";
                case 3002:
                    return "결제가 정상 처리되지 않아 자동 취소되었습니다.\r\n다시 결제를 진행해주세요.";
                case 3003:
                    return "자동 취소 처리에 실패했습니다.\r\n결제 취소 후 다시 결제를 진행해주세요.";
                case 3106:
                    return "리더기 교체가 필요합니다.";

                default:
                    return "오류가 발생했습니다.";
            }
        }

        /// <summary>
        /// Maps one command byte to a message. Unlike the two methods above, an unlisted byte gets
        /// an empty string rather than default text.
        /// </summary>
        public static string GetTerminalMessage(byte cmd)
        {
            // Starts empty, so any byte without a case returns "".
            string tmpMsg = "";

            switch(cmd)
            {
                case 0x10:
                    tmpMsg = "단말기에서 취소 요청이 전달되었습니다.";
                    break;
                case 0x06:
                    tmpMsg = "단말기 대기 정상";
                    break;
                case 0x08:
                    tmpMsg = "전문오류";
                    break;
                case 0x15:
                    tmpMsg = "단말기 화면을 확인하시고 다시 진행하세요.";
                    break;
                case 0x31:
                    tmpMsg = "승인 통신이 시작되었습니다.";
                    break;
                case 0x32:
                    tmpMsg = "단말기에서 카드를 읽히고 승인을 진행하세요.";
                    break;
                case 0x34:
                    tmpMsg = "IC카드가 제거되어 승인이 진행되지 않습니다.";
                    break;
                case 0x35:
                    tmpMsg = "사용 중지된 IC카드입니다. 카드사에 문의하세요.";
                    break;
                case 0x36:
                    tmpMsg = "폴백거래입니다. 단말기에서 IC카드를 뽑아 MS로 거래하세요.";
                    break;
                case 0x37:
                    tmpMsg = "비정상 IC카드입니다. 카드사에 문의하세요.";
                    break;
                case 0x39:
                    tmpMsg = "서명이 시작되었습니다.";
                    break;
                case 0x3A:
                    tmpMsg = "서명이 완료되었습니다. 승인 결과 응답 대기중입니다.";
                    break;
                // 0x58 and 0x59 produce identical text.
                case 0x58:
                    tmpMsg = "통신 장애가 발생하였습니다. 잠시 후 다시 시도하세요.";
                    break;
                case 0x59:
                    tmpMsg = "통신 장애가 발생하였습니다. 잠시 후 다시 시도하세요.";
                    break;
                case 0x79:
                    tmpMsg = "통신 장애가 발생하여 망취소 진행 중 실패하였습니다. 해당 대리점에 문의하세요.";
                    break;
                // 0x49, 0x5A and their counterparts 0x69 and 0x7A report network cancellation
                // after card removal or a second-stage rejection. Each pair splits into a success
                // text and a failure text.
                case 0x49:
                    tmpMsg = "거래도중 IC제거하여 망취소 하였습니다.";
                    break;
                case 0x69:
                    tmpMsg = "거래도중 IC제거하여 망취소 진행 중 실패하였습니다. 해당 대리점에 문의하세요.";
                    break;
                case 0x5A:
                    tmpMsg = "2차 거절이 발생하여 망취소 하였습니다.";
                    break;
                case 0x7A:
                    tmpMsg = "2차 거절이 발생하여 망취소 진행중 실패하였습니다.  해당 대리점에 문의하세요.";
                    break;
            }

            return tmpMsg;
        }

        /// <summary>
        /// Enum.IsDefined returns true only when errorCode equals a declared member value exactly.
        /// Combined or out-of-range values return false.
        /// </summary>
        public static bool IsReaderErrorCode(int errorCode)
        {
            return Enum.IsDefined(typeof(ReaderErrCode), errorCode);
        }

        /// <summary>
        /// Same exact-match test as the reader check, against PaymentSubMsgCode.
        /// </summary>
        public static bool IsSubMsgCode(int subMsgCode)
        {
            return Enum.IsDefined(typeof(PaymentSubMsgCode), subMsgCode);
        }
        /// <summary>
        /// Same exact-match test, against KscatErrCode.
        /// </summary>
        public static bool IsKSCATCode(int errorCode)
        {
            return Enum.IsDefined(typeof(KscatErrCode), errorCode);
        }
    }
}

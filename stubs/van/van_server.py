#!/usr/bin/env python3
# -*- coding: utf-8 -*-
"""
van_server.py - 스탠드인(stand-in): VAN 승인 서버 (../shared/HOSTS.md 2)

WelleRex 의 ApprovalHelper 가 ksnetcomm 스탠드인(libksnetcomm.so, Request)을 거쳐 보내는 승인 전문을
127.0.0.1 에서 받아, 요청에서 계산한 응답 전문을 돌려준다. 미리 만든 답은 없다.

  NI (신용/IC/MS/현금영수증 ...)  -> Telegram_NI_Res   (Resource/WelleRex.cs)
  QB/TC (바코드 결제, NI 모양)    -> Telegram_NI_Res   (Telegram_QB 의 Format 이 NI 이므로)
  CI (현금IC)                     -> Telegram_CI_Res   (TradeType 51 = 서버 난수 요청)
  AP (제로페이)                   -> Telegram_AP_Res
  CP (BE/BG/BI 위챗/알리)         -> Telegram_CP_Res
  OW (POS 일련번호 다운로드)      -> Telegram_OW_Res

판단: 승인 O (새 승인번호, 승인일시) 또는 거절 X (사유): 금액 0, 거절 목록의 카드,
발급한 적 없는 원거래(승인번호+일자)의 취소, 이미 취소된 원거래의 취소.
응답은 단말기번호/전문번호를 되돌려 주고 전문구분 0200->0210, 0420->0430 (요청 + 10).

틀: "LLLL"(뒤 바이트 수) + STX ... ETX CR.  키 전문(STX "LLLL" ... ETX CRC2, MSAU/MSIK) 은
STX_HANDLERS 에 처리기를 넣으면 된다 (ADSL: CAT 단말기 승인, handle_adsl; MSAU/MSIK: 리더기 키 다운로드,
key_server.py, 같은 포트 = AppDefine.TerminalPort). NI 의 EncryptInfo (리더기 암호화 정보) 가 출고 키나
발급한 키로 풀리지 않으면 "카드 복호화오류" 로 거절한다 (key_server.card_key_ok).

시작:  python3 stubs/van/van_server.py --port 9563 [--refuse-file stubs/van/refused_cards.txt] [--refuse-card 9410...]
       (--ini <WelleRex.ini> 를 주면 [van] VanPort 를 읽는다)
"""
import argparse
import datetime
import itertools
import os
import re
import secrets
import socket
import socketserver
import sys
import threading

import key_server

ENC = 'cp949'
STX, ETX, CR, FS = b'\x02', b'\x03', b'\r', b'\x1c'

# ---------------------------------------------------------------- 필드 표 (코드의 DefineFields 와 같은 순서/길이)
# (이름, 길이)  이름이 '#STX' 등이면 고정 바이트. 요청 표는 앞 고정 부분만 (읽는 데 필요한 만큼).

NI_REQ = [('#LEN', 4), ('#STX', 1), ('TransType', 2), ('TransType2', 2), ('TransType3', 4), ('TransType4', 1),
          ('TerminalNo', 10), ('Merchant', 4), ('TelegramNo', 12), ('PosEntryMode', 1), ('UniqueNo', 20),
          ('CardNo', 20), ('Encrypt', 1), ('Software', 16), ('Reader', 16), ('EncryptInfo', 40), ('TrackII', 37),
          ('#FS', 1), ('Installment', 2), ('TotalAmount', 12), ('Tips', 12), ('Tax', 12), ('SupplyAmount', 12),
          ('TaxFree', 12), ('WorkingKey', 2), ('Password', 16), ('OrgApprNo', 12), ('OrgApprDate', 6),
          ('UserInfo', 13), ('MemberId', 2), ('MemberField', 30), ('Reserved', 4), ('NorverixReserved', 20),
          ('DongleType', 1), ('Medium', 1), ('CommAgency', 1), ('CreditType', 1), ('Filler', 30), ('DccData', 60)]

QB_REQ = [('#LEN', 4), ('#STX', 1), ('TransType', 2), ('TransType2', 2), ('TransType3', 4), ('TransType4', 1),
          ('TerminalNo', 10), ('Merchant', 4), ('TelegramNo', 12), ('PosEntryMode', 1), ('UniqueNo', 20),
          ('CardNo', 20), ('Encrypt', 1), ('Software', 16), ('Reader', 16), ('EncryptInfo', 40), ('TrackII', 37),
          ('#FS', 1), ('Installment', 2), ('TotalAmount', 12), ('Tips', 12), ('Tax', 12), ('SupplyAmount', 12),
          ('TaxFree', 12), ('WorkingKey', 2), ('Password', 16), ('OrgApprNo', 30), ('OrgApprDate', 6),
          ('UserInfo', 13), ('MemberId', 2), ('MemberField', 30), ('Reserved', 4), ('NorverixReserved', 20),
          ('DongleType', 1), ('Medium', 1), ('CommAgency', 1), ('CreditType', 1), ('Filler', 30), ('DccData', 60),
          ('BarcodeData', 650)]

NI_RES = [('#LEN', 4), ('#STX', 1), ('TransType', 2), ('TransType2', 2), ('TransType3', 4), ('TransType4', 1),
          ('TerminalNo', 10), ('Merchant', 4), ('TelegramNo', 12), ('Status', 1), ('ResCode', 4), ('ResCode2', 4),
          ('ApprDateTime', 12), ('CardType', 1), ('Message1', 16), ('Message2', 16), ('ApprNo', 12), ('UniqueNo', 20),
          ('MemberNo', 15), ('IssuerCode', 2), ('CardName', 16), ('AcquirerCode', 2), ('AcquirerName', 16),
          ('WorkingKeyIndex', 2), ('WorkingKey', 16), ('Balance', 9), ('Point1', 9), ('Point2', 9), ('Point3', 9),
          ('Notice1', 20), ('Notice2', 40), ('Reserved', 5), ('NorverixReserved', 40), ('Filler', 30),
          ('DccData', 90), ('*TransForm', 0), ('#ETX', 1), ('#CR', 1)]

CI_REQ = [('#LEN', 4), ('#STX', 1), ('TradeFlag', 2), ('TermID', 10), ('CompanyInfo', 4), ('TelegramNO', 12),
          ('TradeType', 2), ('EncInfo', 132), ('PosEntryMode', 1), ('Track2', 30), ('NoEncCard', 16),
          ('WorkingKey', 3), ('IssuerCode', 7), ('Amt', 9), ('ServiceAmt', 9), ('Vat', 9), ('ApprovalNO', 13),
          ('TradeTime', 6), ('Reserved', 30), ('MerchantID', 2), ('MerchantFiller', 50)]

CI_RES = [('#LEN', 4), ('#STX', 1), ('TradeFlag', 2), ('TermID', 10), ('CompanyInfo', 4), ('TelegramNO', 12),
          ('TradeType', 2), ('Status', 1), ('TradeTime', 12), ('Message1', 16), ('Message2', 16), ('ApprovalNO', 13),
          ('WorkingKey', 3), ('IssuerCode', 7), ('CardName', 16), ('WorkingKeyIndex', 3), ('PurchaseCode', 7),
          ('PurchaseName', 16), ('MerchantNumber', 15), ('DccData', 20), ('RemainAmount', 13), ('Reserved', 55),
          ('CardType', 16), ('#ETX', 1), ('#CR', 1)]

AP_REQ = [('#LEN', 4), ('#STX', 1), ('TransType', 2), ('TransType2', 2), ('TransType3', 4), ('TransType4', 1),
          ('TerminalNo', 10), ('Merchant', 4), ('TelegramNo', 12), ('PosEntryMode', 1), ('UniqueNo', 20),
          ('PayToken', 50), ('TotalAmount', 12), ('Tips', 12), ('Tax', 12), ('TaxFree', 12), ('CurrencyCode', 3),
          ('OrgApprNo', 30), ('OrgApprDate', 6), ('PaymentType', 2), ('ProductCode', 6), ('OrderNo', 50),
          ('MemberId', 2), ('MemberField', 30), ('Reserved', 4), ('NorverixReserved', 20), ('Filler', 100)]

AP_RES = [('#LEN', 4), ('#STX', 1), ('TransType', 2), ('TransType2', 2), ('TransType3', 4), ('TransType4', 1),
          ('TerminalNo', 10), ('Merchant', 4), ('TelegramNo', 12), ('Status', 1), ('ResCode', 4), ('ResCode2', 4),
          ('ApprDateTime', 12), ('PaymentType', 2), ('OrgApprNo', 30), ('ApprNo', 30), ('UniqueNo', 20),
          ('Message1', 16), ('Message2', 16), ('INSTITUTIONERRMSG', 100), ('MemberNo', 20), ('IssuerCode', 2),
          ('CardName', 16), ('AcquirerCode', 2), ('AcquirerName', 16), ('BankCode', 3), ('BankName', 16),
          ('BankInfo', 20), ('MemberCharge', 12), ('Point1', 12), ('Point2', 12), ('Point3', 12), ('Point4', 12),
          ('HelpDesk', 20), ('Notice1', 40), ('Notice2', 40), ('MemberID', 2), ('MemberField', 30), ('Reserved', 5),
          ('NorverixReserved', 40), ('Filler', 100), ('#ETX', 1), ('#CR', 1)]

CP_REQ = [('#LEN', 4), ('#STX', 1), ('TransType', 2), ('TerminalNo', 10), ('Merchant', 4), ('TelegramNo', 12),
          ('PosEntryMode', 1), ('TrackII', 37), ('#FS', 1), ('CheckCategory', 2), ('TotalAmount', 9),
          ('PartCancelAmount', 9), ('Tax', 9), ('SupplyAmount', 9), ('WorkingKey', 2), ('Password', 16),
          ('OrgApprNo', 12), ('OrgApprDate', 6), ('UserInfo', 13), ('MemberId', 2), ('MemberField', 30),
          ('PointCategory', 4), ('NorverixReserved', 20)]

CP_RES = [('#LEN', 4), ('#STX', 1), ('TransType', 2), ('TerminalNo', 10), ('Merchant', 4), ('TelegramNo', 12),
          ('Status', 1), ('ApprDateTime', 12), ('CardType', 1), ('Message1', 16), ('Message2', 16), ('ApprNo', 12),
          ('MemberNo', 15), ('IssuerCode', 2), ('CardName', 16), ('AcquirerCode', 2), ('AcquirerName', 16),
          ('WorkingKeyIndex', 2), ('WorkingKey', 16), ('ResPoint', 9), ('Point1', 9), ('Point2', 9), ('Point3', 9),
          ('Notice1', 20), ('Notice2', 40), ('TradeType', 1), ('Reserved', 5), ('NorverixReserved', 40),
          ('#ETX', 1), ('#CR', 1)]

OW_REQ = [('#LEN', 4), ('#STX', 1), ('TransType', 2), ('TerminalNo', 10), ('Merchant', 4), ('TelegramNo', 12),
          ('BizNo', 10), ('Software', 16), ('Reader', 16), ('DownloadDate', 8), ('Reserved', 20)]

OW_RES = [('#LEN', 4), ('#STX', 1), ('TransType', 2), ('TerminalNo', 10), ('Merchant', 4), ('TelegramNo', 12),
          ('Status', 1), ('TransDateTime', 12), ('Message1', 16), ('Message2', 16), ('BizNo', 10),
          ('PosSerialNo', 15), ('Boss', 10), ('Name', 50), ('Address', 50), ('Phone', 15), ('Reserved', 20),
          ('#ETX', 1), ('#CR', 1)]

FIXED = {'#STX': STX, '#ETX': ETX, '#CR': CR, '#FS': FS}


def parse(table, data):
    """고정 위치에서 필드를 읽는다 (CP949 문자열, 오른쪽 공백 제거). 모자라면 ValueError."""
    out, off = {}, 0
    for name, n in table:
        if off + n > len(data):
            raise ValueError('telegram too short for %s at %d' % (name, off))
        if not name.startswith('#'):
            out[name] = data[off:off + n].decode(ENC, 'replace').rstrip(' \x00')
        off += n
    return out


def fit(value, n):
    """CP949 바이트 기준으로 자르고 공백으로 채운다 (T.cs CheckFieldValue 의 Charactor)."""
    b = str(value).encode(ENC, 'replace')[:n]
    while True:   # 한글 두 바이트 중간에서 잘리지 않도록
        try:
            b.decode(ENC)
            break
        except UnicodeDecodeError:
            b = b[:-1]
    return b + b' ' * (n - len(b))


def build(table, values, trans_form=None):
    """표대로 응답 전문을 만든다. 앞 4자리 = 뒤따르는 바이트 수 (Length_All)."""
    body = b''
    for name, n in table:
        if name == '#LEN':
            continue
        if name in FIXED:
            body += FIXED[name]
        elif name == '*TransForm':
            if trans_form is not None:
                body += trans_form
        else:
            body += fit(values.get(name, ''), n)
    return ('%04d' % len(body)).encode() + body


def num(s):
    s = (s or '').strip()
    try:
        return float(s) if s else 0.0
    except ValueError:
        return 0.0


def reply_type(t3):
    """0200 -> 0210, 0420 -> 0430 (요청 + 10)."""
    return '%04d' % (int(t3) + 10) if t3.isdigit() else t3


# ---------------------------------------------------------------- 승인 장부

class Ledger:
    """발급한 승인번호와 취소 상태, 거절 카드 목록."""

    def __init__(self, refused):
        self.lock = threading.Lock()
        self.refused = [r for r in refused if r]
        self.issued = {}   # (승인번호, yyMMdd) -> {'amount', 'terminal', 'cancelled'}
        self.seq = itertools.count(int(datetime.datetime.now().strftime('%H%M%S')) * 100 + 1)

    def card_refused(self, *cards):
        for c in cards:
            c = re.sub(r'\s', '', c or '')
            if not c:
                continue
            for r in self.refused:
                if len(r) == len(c) and all(a == b or a == '*' or b == '*' for a, b in zip(r, c)):
                    return True
                if '*' not in r and 6 <= len(r) < len(c) and c.startswith(r):
                    return True   # BIN(앞자리) 로 막은 항목
        return False

    def new_approval(self, amount, terminal, now):
        with self.lock:
            no = '%08d' % (next(self.seq) % 100000000)
            self.issued[(no, now.strftime('%y%m%d'))] = {'amount': amount, 'terminal': terminal, 'cancelled': False}
            return no

    def cancel(self, org_no, org_date):
        """원거래 취소. None 이면 성공, 아니면 거절 사유 (코드, 메시지)."""
        key = (org_no.strip(), org_date.strip()[:6])
        with self.lock:
            rec = self.issued.get(key)
            if rec is None:
                return ('8003', '원거래없음')
            if rec['cancelled']:
                return ('8004', '기취소거래')
            rec['cancelled'] = True
            return None


# ---------------------------------------------------------------- 처리기

CARD_NAMES = [('4', '비자카드'), ('5', '마스터카드'), ('35', 'JCB카드'), ('37', '아멕스카드'), ('62', '은련카드'), ('9', '국내카드')]


def card_name(pan):
    for prefix, name in CARD_NAMES:
        if pan.startswith(prefix):
            return name
    return '신용카드'


def decide(ledger, t3, amount, cards, org_no, org_date, terminal, now):
    """공통 판단: (status, rescode, message1, message2, apprNo)."""
    if amount <= 0:
        return 'X', '8001', '거래금액오류', '금액을 확인하세요', ''
    if ledger.card_refused(*cards):
        return 'X', '8002', '거래정지카드', '카드사 문의요망', ''
    if t3 in ('0420', '0460'):
        why = ledger.cancel(org_no, org_date)
        if why is not None:
            return 'X', why[0], why[1], '취소불가', ''
        no = org_no.strip()   # 취소 응답의 승인번호 = 원거래 승인번호 (MainPayment 내역이 이 번호로 취소된 원거래를 가린다)
        return 'O', '0000', '취소승인', 'OK:' + no, no
    no = ledger.new_approval(amount, terminal, now)
    return 'O', '0000', '정상승인', 'OK:' + no, no


def track_pan(track):
    m = re.match(r'\D*(\d{12,19})', track or '')
    return m.group(1) if m else ''


# EncryptInfo 의 위치 (NI 와 QB 가 같다)
ENCINFO_AT = sum(n for name, n in NI_REQ[:[f for f, _ in NI_REQ].index('EncryptInfo')])


def handle_ni(ledger, data, qb=False):
    req = parse(QB_REQ if qb else NI_REQ, data)
    now = datetime.datetime.now()
    t3 = req['TransType3']
    pan = req['CardNo'] or track_pan(req['TrackII'])
    if req['Encrypt'] == '1' and not key_server.card_key_ok(data[ENCINFO_AT:ENCINFO_AT + 40]):
        st, rc, m1, m2, no = 'X', '8005', '카드 복호화오류', '리더기 키 확인', ''
    elif req['TrackII'].startswith('KSVTR') and req['UniqueNo'] != req['OrgApprDate'][:6] + req['OrgApprNo']:
        # VAN TR 취소 (TransactionHistory): 거래고유번호 = 원거래 승인일자 yyMMdd + 승인번호 (승인 때 준 번호)
        st, rc, m1, m2, no = 'X', '8006', '거래고유번호오류', 'VAN TR 확인', ''
    else:
        st, rc, m1, m2, no = decide(ledger, t3, num(req['TotalAmount']), [req['CardNo'], track_pan(req['TrackII'])],
                                    req['OrgApprNo'], req['OrgApprDate'], req['TerminalNo'], now)
    res = {'TransType': req['TransType'], 'TransType2': req['TransType2'], 'TransType3': reply_type(t3),
           'TransType4': req['TransType4'], 'TerminalNo': req['TerminalNo'], 'Merchant': req['Merchant'],
           'TelegramNo': req['TelegramNo'].zfill(12), 'Status': st, 'ResCode': rc, 'ResCode2': rc,
           'ApprDateTime': now.strftime('%y%m%d%H%M%S'), 'CardType': '1' if st == 'O' else ' ',
           'Message1': m1, 'Message2': m2, 'ApprNo': no,
           'UniqueNo': (now.strftime('%y%m%d') + no) if no else '', 'MemberNo': ('KS' + req['TerminalNo']) if no else '',
           'IssuerCode': '01' if no else '', 'CardName': card_name(pan) if no else '',
           'AcquirerCode': '01' if no else '', 'AcquirerName': card_name(pan) if no else '',
           'WorkingKeyIndex': req['WorkingKey'], 'Point1': '000000000', 'Point2': '000000000', 'Point3': '000000000',
           'Reserved': req['Reserved'], 'DccData': ''}
    reserved5 = fit(req['Reserved'], 5).decode(ENC)
    if req['TransType'] in ('IC', 'IP') or reserved5 == 'LPAY ':
        tf = b'0000'                              # TransFormDataLen 0: 추가 데이터 없음
    elif req['TransType4'] == 'T':
        tf = b' ' * 32                            # 택스리펀드: 길이 없는 32 바이트
    else:
        tf = None
    return build(NI_RES, res, tf)


def handle_qb(ledger, data):
    return handle_ni(ledger, data, qb=True)


def handle_ci(ledger, data):
    req = parse(CI_REQ, data)
    now = datetime.datetime.now()
    res = {'TradeFlag': req['TradeFlag'], 'TermID': req['TermID'], 'CompanyInfo': req['CompanyInfo'],
           'TelegramNO': req['TelegramNO'].zfill(12), 'TradeType': req['TradeType'],
           'TradeTime': now.strftime('%y%m%d%H%M%S')}
    if req['TradeType'] == '51':
        # 서버 난수 요청: Reserved[0..32] = 난수 (CIRandomAdmissionHandler)
        res.update(Status='O', Message1='난수발급', Reserved=secrets.token_hex(16).upper())
        return build(CI_RES, res)
    cancel = req['ApprovalNO'].strip() != ''
    st, rc, m1, m2, no = decide(ledger, '0420' if cancel else '0200', num(req['Amt']),
                                [track_pan(req['Track2'])], req['ApprovalNO'], req['TradeTime'], req['TermID'], now)
    res.update(Status=st, Message1=m1, Message2=m2, ApprovalNO=no, IssuerCode=req['IssuerCode'],
               CardName='현금IC' if st == 'O' else '', MerchantNumber=('KS' + req['TermID']) if no else '',
               CardType='현금IC카드' if st == 'O' else '')
    return build(CI_RES, res)


def handle_ap(ledger, data):
    req = parse(AP_REQ, data)
    now = datetime.datetime.now()
    t3 = req['TransType3']
    st, rc, m1, m2, no = decide(ledger, t3, num(req['TotalAmount']), [req['PayToken']],
                                req['OrgApprNo'], req['OrgApprDate'], req['TerminalNo'], now)
    res = {'TransType': req['TransType'], 'TransType2': req['TransType2'], 'TransType3': reply_type(t3),
           'TransType4': req['TransType4'], 'TerminalNo': req['TerminalNo'], 'Merchant': req['Merchant'],
           'TelegramNo': req['TelegramNo'].zfill(12), 'Status': st, 'ResCode': rc, 'ResCode2': rc,
           'ApprDateTime': now.strftime('%y%m%d%H%M%S'), 'PaymentType': req['PaymentType'],
           'OrgApprNo': req['OrgApprNo'], 'ApprNo': no, 'UniqueNo': req['UniqueNo'], 'Message1': m1, 'Message2': m2,
           'MemberNo': ('KS' + req['TerminalNo']) if no else '', 'CardName': '제로페이' if no else '',
           'Point1': '0' * 12, 'Point2': '0' * 12, 'Point3': '0' * 12, 'Point4': '0' * 12,
           'MemberID': req['MemberId'], 'MemberField': req['MemberField'], 'Reserved': req['Reserved']}
    return build(AP_RES, res)


def handle_cp(ledger, data):
    req = parse(CP_REQ, data)
    now = datetime.datetime.now()
    # CP 에는 전문구분(0200/0420) 이 없다: BG(취소) 이거나 원거래 승인번호가 있으면 취소
    cancel = req['TransType'] == 'BG' or req['OrgApprNo'].strip() != ''
    amount = num(req['PartCancelAmount']) if cancel and num(req['PartCancelAmount']) > 0 else num(req['TotalAmount'])
    st, rc, m1, m2, no = decide(ledger, '0420' if cancel else '0200', amount, [track_pan(req['TrackII'])],
                                req['OrgApprNo'], req['OrgApprDate'], req['TerminalNo'], now)
    wallet = '알리페이' if req['PointCategory'].startswith('AL') else '위챗페이'
    # 응답 거래구분 = 요청 + 1 (BE 승인 -> BF, BG 취소 -> BH: Telegram_CP_Res.ConvertQBTelegramFormat 이 BF 를 0210 으로 읽음)
    res = {'TransType': req['TransType'][0] + chr(ord(req['TransType'][1]) + 1), 'TerminalNo': req['TerminalNo'],
           'Merchant': req['Merchant'],
           'TelegramNo': req['TelegramNo'].zfill(12), 'Status': st, 'ApprDateTime': now.strftime('%y%m%d%H%M%S'),
           'CardType': '1' if st == 'O' else ' ', 'Message1': m1, 'Message2': m2, 'ApprNo': no,
           'MemberNo': ('KS' + req['TerminalNo']) if no else '', 'CardName': wallet if no else '',
           'ResPoint': '0' * 9, 'Point1': '0' * 9, 'Point2': '0' * 9, 'Point3': '0' * 9, 'TradeType': 'N'}
    return build(CP_RES, res)


def handle_ow(ledger, data):
    req = parse(OW_REQ, data)
    now = datetime.datetime.now()
    biz = re.sub(r'\D', '', req['BizNo'])
    res = {'TransType': 'OW', 'TerminalNo': req['TerminalNo'], 'Merchant': req['Merchant'],
           'TelegramNo': req['TelegramNo'].zfill(12), 'TransDateTime': now.strftime('%y%m%d%H%M%S'), 'BizNo': biz}
    if len(biz) != 10 or not req['TerminalNo']:
        res.update(Status='X', Message1='사업자번호오류', Message2='등록정보 확인')
    else:
        # POS 일련번호: 단말기번호와 사업자번호에서 계산 (같은 POS 는 늘 같은 번호)
        serial = 'KP' + ('%013d' % (int(biz) * 7 + sum(map(ord, req['TerminalNo'])) * 1000003))[-13:]
        res.update(Status='O', Message1='다운로드완료', PosSerialNo=serial, Name='가맹점' + req['TerminalNo'])
    return build(OW_RES, res)


def crc16_xmodem(data):
    crc = 0
    for b in data:
        crc ^= b << 8
        for _ in range(8):
            crc = ((crc << 1) ^ 0x1021) & 0xFFFF if crc & 0x8000 else (crc << 1) & 0xFFFF
    return crc


# ADSL (CAT 단말기가 PC 를 거쳐 보내는 전문, stubs/devices/cat_terminal.py):
#   요청 STX LLLL "N" "ADSL" 거래2 단말기10 금액12 카드20 yyMMddHHmmss ETX CRC2 (CRC-16/XMODEM, LLLL..ETX)
#   응답 STX LLLL "N" "ADSL" 거래2 단말기10 상태1 응답코드4 승인일시12 승인번호12 금액12 메시지16 ETX CRC2
ADSL_REQ = [('#STX', 1), ('Len', 4), ('Kind', 5), ('TransType', 2), ('TerminalNo', 10), ('Amount', 12),
            ('CardNo', 20), ('DateTime', 12)]


def handle_adsl(ledger, data):
    n = len(data)
    if data[n - 3:n - 2] != ETX or crc16_xmodem(data[1:n - 2]) != int.from_bytes(data[n - 2:], 'big'):
        raise ValueError('ADSL frame: bad ETX or CRC')
    req = parse(ADSL_REQ, data)
    now = datetime.datetime.now()
    st, rc, m1, m2, no = decide(ledger, '0200', num(req['Amount']), [req['CardNo']], '', '', req['TerminalNo'], now)
    body = (b'NADSL' + fit(req['TransType'], 2) + fit(req['TerminalNo'], 10) + st.encode() + rc.encode()
            + now.strftime('%y%m%d%H%M%S').encode() + fit(no, 12) + fit(req['Amount'], 12) + fit(m1, 16) + ETX)
    head = ('%04d' % len(body)).encode()
    return STX + head + body + crc16_xmodem(head + body).to_bytes(2, 'big')


# 앞 4자리 길이 틀 전문: 거래구분 [5..7] 로 고른다. 나머지는 NI.
HANDLERS = {'CI': handle_ci, 'AP': handle_ap, 'BE': handle_cp, 'BG': handle_cp, 'BI': handle_cp,
            'OW': handle_ow, 'QB': handle_qb, 'TC': handle_qb}
# STX 틀 전문 (STX "LLLL" 구분 ...): [5..9] 의 거래 종류로 고른다. 키 다운로드 MSAU/MSIK 는 여기에 추가.
STX_HANDLERS = {'ADSL': handle_adsl, 'MSAU': key_server.handle_msau, 'MSIK': key_server.handle_msik}


def handle(ledger, data):
    if data[:1] == STX:
        h = STX_HANDLERS.get(data[6:10].decode('ascii', 'replace'))
        return h(ledger, data) if h else None
    kind = data[5:7].decode('ascii', 'replace')
    return HANDLERS.get(kind, handle_ni)(ledger, data)


# ---------------------------------------------------------------- TCP

def recv_exact(sock, n):
    buf = b''
    while len(buf) < n:
        chunk = sock.recv(n - len(buf))
        if not chunk:
            return None
        buf += chunk
    return buf


def read_telegram(sock):
    head = recv_exact(sock, 1)
    if head is None:
        return None
    if head == STX:
        ln = recv_exact(sock, 4)
        if ln is None or not ln.isdigit():
            return None
        rest = recv_exact(sock, int(ln) + 2)
        return None if rest is None else head + ln + rest
    more = recv_exact(sock, 3)
    if more is None or not (head + more).isdigit():
        return None
    rest = recv_exact(sock, int(head + more))
    return None if rest is None else head + more + rest


class Handler(socketserver.BaseRequestHandler):
    def handle(self):
        self.request.settimeout(60)
        while True:
            try:
                data = read_telegram(self.request)
            except (socket.timeout, OSError):
                return
            if data is None:
                return
            try:
                res = handle(self.server.ledger, data)
            except ValueError as e:
                log('bad telegram (%s): %r' % (e, data[:60]))
                return
            if res is None:
                log('no handler for %r' % data[:12])
                return
            log('%s (%d B) -> %d B, status %s' % (data[5:7].decode('ascii', 'replace'), len(data), len(res), status_of(res)))
            self.request.sendall(res)


def status_of(res):
    if res[:1] == STX and res[6:10] in (b'MSAU', b'MSIK'):     # 키 전문: 결과코드
        return res[10:12].decode('ascii', 'replace')
    kind = res[5:7]
    if kind == b'CI':
        return chr(res[35])
    if kind == b'NA':
        return chr(res[22])   # ADSL
    if kind in (b'BF', b'BH', b'BJ', b'OW'):
        return chr(res[33])
    return chr(res[40])


def log(msg):
    sys.stderr.write('[van] %s %s\n' % (datetime.datetime.now().strftime('%H:%M:%S'), msg))
    sys.stderr.flush()


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


def port_from_ini(path):
    """INI 의 [van] VanPort (평문일 때만)."""
    section = None
    with open(path, encoding='utf-8', errors='replace') as f:
        for line in f:
            line = line.strip()
            if line.startswith('[') and line.endswith(']'):
                section = line[1:-1].strip().lower()
            elif '=' in line and section == 'van':
                k, v = line.split('=', 1)
                if k.strip().lower() in ('vanport', 'port') and v.strip().isdigit():
                    return int(v.strip())
    raise SystemExit('no plain VanPort in [van] of %s: use --port' % path)


def main():
    ap = argparse.ArgumentParser(description='VAN approval server stand-in (127.0.0.1 only)')
    ap.add_argument('--port', type=int, help='listen port (= INI VanPort)')
    ap.add_argument('--ini', help='read the port from [van] VanPort of this INI')
    ap.add_argument('--refuse-file', default=os.path.join(os.path.dirname(os.path.abspath(__file__)), 'refused_cards.txt'),
                    help='refusal list: one card number per line ("*" = any digit; 6+ digits alone = a BIN)')
    ap.add_argument('--refuse-card', action='append', default=[], help='add a card to the refusal list')
    a = ap.parse_args()
    port = a.port or (port_from_ini(a.ini) if a.ini else None)
    if not port:
        ap.error('--port or --ini is needed')
    refused = list(a.refuse_card)
    if a.refuse_file and os.path.exists(a.refuse_file):
        with open(a.refuse_file, encoding='utf-8') as f:
            refused += [l.split('#')[0].strip() for l in f]
    srv = Server(('127.0.0.1', port), Handler)
    srv.ledger = Ledger(refused)
    log('listening 127.0.0.1:%d, %d refused card(s)' % (port, len(srv.ledger.refused)))
    try:
        srv.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == '__main__':
    main()

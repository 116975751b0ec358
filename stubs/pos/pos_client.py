#!/usr/bin/env python3
"""Stand-in for: a shop's POS program talking to WelleRex (socket 127.0.0.1:<[daemon] port> or HTTP <webport>).

Sends one request and prints the reply (text in EUC-KR/CP949, then hex with --hex).
  pos_client.py --port 27015 --file req.bin            # raw telegram bytes from a file
  pos_client.py --port 27015 --hex "02 30 ..."         # hex
  pos_client.py --port 27015 --text 'AP0200...'        # text (CP949), '\\x02' escapes allowed
  pos_client.py --http 27098 --text '{"TRADEFLAG":"IC",...}' [--callback cb]   # POST REQ=..&callback=..
  --second "<text>" --second-after 1.0  sends a second request on another connection while the first waits
  --wait N  seconds to wait for the reply (default 60)
  --ni IC,0200,1004 [--org APPRNO,YYMMDD] [--track2 TEXT] [--reserved KSV] [--unique VANTR] [--trans2 01]
       builds a 456-byte NI POS telegram (HOSTS.md 2.3 offsets; TrackII = TEXT as is, e.g. KSVTR)
  --ci TYPE,AMOUNT [--track2 TEXT] [--org APPRNO,YYMMDD] [--bypass]  builds a 354-byte CI (cash IC) telegram
"""
import base64
import argparse
import socket
import sys
import threading
import time
import urllib.parse
import urllib.request


NI = [('TransType', 2), ('TransType2', 2), ('TransType3', 4), ('TransType4', 1), ('TerminalNo', 10),
      ('Merchant', 4), ('TelegramNo', 12), ('PosEntryMode', 1), ('UniqueNo', 20), ('CardNo', 20), ('Encrypt', 1),
      ('Software', 16), ('Reader', 16), ('EncryptInfo', 40), ('TrackII', 37), ('FS', 1), ('Installment', 2),
      ('TotalAmount', 12), ('Tips', 12), ('Tax', 12), ('SupplyAmount', 12), ('TaxFree', 12), ('WorkingKey', 2),
      ('Password', 16), ('OrgApprNo', 12), ('OrgApprDate', 6), ('UserInfo', 13), ('MemberId', 2), ('MemberField', 30),
      ('Reserved', 4), ('NorverixReserved', 20), ('DongleType', 1), ('Medium', 1), ('CommAgency', 1),
      ('CreditType', 1), ('Filler', 30), ('DccData', 60), ('SignType', 1)]
NUM = ('TelegramNo', 'Installment', 'TotalAmount', 'Tips', 'Tax', 'SupplyAmount', 'TaxFree')
CI = [('TermID', 10), ('CompanyInfo', 4), ('TelegramNO', 12), ('TradeType', 2), ('EncInfo', 132), ('PosEntryMode', 1),
      ('Track2', 30), ('NoEncCard', 16), ('WorkingKey', 3), ('IssuerCode', 7), ('Amt', 9), ('ServiceAmt', 9),
      ('Vat', 9), ('ApprovalNO', 13), ('TradeTime', 6), ('Reserved', 30), ('MerchantID', 2), ('MerchantFiller', 50)]
CI_NUM = ('TelegramNO', 'Amt', 'ServiceAmt', 'Vat')


def fields(table, nums, v):
    out = b''
    for name, n in table:
        x = str(v.get(name, ''))
        out += (x.rjust(n, '0') if name in nums else x.ljust(n)).encode('cp949')[:n]
    return out


def b64(text):
    return base64.b64encode(text.encode()).decode() if text else ''


def build_ni(a):
    kind, t3, amt = a.ni.split(',')
    amt = int(amt)
    org = (a.org or ',').split(',')
    v = {'TransType': kind, 'TransType2': a.trans2, 'TransType3': t3, 'TransType4': 'N', 'TerminalNo': a.termid,
         'Merchant': '0001', 'TelegramNo': 1, 'UniqueNo': a.unique or '', 'TrackII': a.track2 or '', 'FS': '\x1c',
         'Installment': 0, 'TotalAmount': amt, 'Tax': amt // 11, 'SupplyAmount': amt - amt // 11, 'TaxFree': 0,
         'Tips': 0, 'WorkingKey': 'AA', 'OrgApprNo': org[0], 'OrgApprDate': org[1], 'Reserved': a.reserved or '',
         'SignType': a.sign_type}
    body = b'\x02' + fields(NI, NUM, v) + b'\x03\r'
    return ('%04d' % len(body)).encode() + body


def build_ci(a):
    kind, amt = a.ci.split(',')
    amt = int(amt)
    org = (a.org or ',').split(',')
    v = {'TermID': a.termid, 'CompanyInfo': '0001', 'TelegramNO': 1, 'TradeType': kind, 'Track2': a.track2 or '',
         'Amt': amt, 'Vat': amt // 11, 'ServiceAmt': 0, 'ApprovalNO': org[0], 'TradeTime': org[1],
         'Reserved': 'N' if a.bypass else ''}
    body = b'\x02CI' + fields(CI, CI_NUM, v) + b'\x03\r'
    return ('%04d' % len(body)).encode() + body


def payload(a):
    if a.ni:
        return build_ni(a)
    if a.ci:
        return build_ci(a)
    if a.file:
        return open(a.file, 'rb').read()
    if a.hex:
        return bytes.fromhex(a.hex.replace(' ', ''))
    return a.text.encode('latin-1').decode('unicode_escape').encode('cp949', 'replace') if a.escapes \
        else a.text.encode('cp949')


def sock_exchange(port, data, wait, tag):
    s = socket.create_connection(('127.0.0.1', port))
    s.settimeout(wait)
    s.sendall(data)
    t0 = time.time()
    try:
        r = s.recv(65536)
    except socket.timeout:
        r = None
    s.close()
    show(tag, r, time.time() - t0)
    return r


def http_exchange(port, text, callback, wait, tag):
    body = urllib.parse.urlencode({'REQ': text, 'callback': callback}).encode()
    t0 = time.time()
    try:
        with urllib.request.urlopen(urllib.request.Request('http://127.0.0.1:%d/' % port, data=body), timeout=wait) as f:
            r = f.read()
    except Exception as e:  # noqa: BLE001
        r = ('ERROR %s' % e).encode()
    show(tag, r, time.time() - t0)
    return r


HEX = False


def show(tag, r, secs):
    if r is None:
        print('%s: no reply in %.1fs' % (tag, secs))
        return
    try:
        text = r.decode('utf-8')          # JSON / JSONP replies are UTF-8
    except UnicodeDecodeError:
        text = r.decode('cp949', 'replace')   # telegram replies are CP949
    print('%s (%d bytes, %.1fs): %s' % (tag, len(r), secs, text))
    if HEX:
        print('%s hex: %s' % (tag, r.hex(' ')))
    sys.stdout.flush()


def main():
    global HEX
    ap = argparse.ArgumentParser()
    ap.add_argument('--port', type=int, help='POS socket port')
    ap.add_argument('--http', type=int, help='HTTP port (POST REQ, callback)')
    ap.add_argument('--file'); ap.add_argument('--hex'); ap.add_argument('--text')
    ap.add_argument('--ni'); ap.add_argument('--ci'); ap.add_argument('--org'); ap.add_argument('--track2')
    ap.add_argument('--reserved'); ap.add_argument('--unique'); ap.add_argument('--trans2', default='01')
    ap.add_argument('--sign-type', default=''); ap.add_argument('--termid', default='DPT0TEST03')
    ap.add_argument('--bypass', action='store_true')
    ap.add_argument('--escapes', action='store_true', help='interpret \\xNN escapes in --text')
    ap.add_argument('--callback', default='cb')
    ap.add_argument('--second', help='text of a second request (same port/kind)')
    ap.add_argument('--second-after', type=float, default=1.0)
    ap.add_argument('--wait', type=float, default=60)
    ap.add_argument('--show-hex', action='store_true')
    a = ap.parse_args()
    HEX = a.show_hex
    data = payload(a)
    print('sent: %s' % data.decode('cp949', 'replace'))

    def one(d, tag):
        if a.http:
            return http_exchange(a.http, d.decode('cp949'), a.callback, a.wait, tag)
        return sock_exchange(a.port, d, a.wait, tag)

    th = threading.Thread(target=one, args=(data, 'reply'))
    th.start()
    if a.second:
        time.sleep(a.second_after)
        d2 = a.second.encode('latin-1').decode('unicode_escape').encode('cp949') if a.escapes else a.second.encode('cp949')
        print('sent second: %s' % d2.decode('cp949', 'replace'))
        one(d2, 'second reply')
    th.join()


if __name__ == '__main__':
    main()

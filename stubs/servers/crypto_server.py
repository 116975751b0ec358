#!/usr/bin/python3
# -*- coding: utf-8 -*-
"""Stand-in for the crypto (QR) payment REST API that WelleRex calls through CryptoApprovalBase
(real server: https://qrt.payment-gateway.example / https://qr.payment-gateway.example, HOSTS.md 5.3).

POST /van/cps/v1/qr.jsp      issue a QR code and an approval number
POST /van/cps/v1/query.jsp   "O" once the QR has been paid, "X" (waiting) before
POST /van/cps/v1/close.jsp   close a QR that was not paid
POST /van/cps/v1/refund.jsp  refund what this server approved (full amount, once)
POST /stub/pay               the stand-in's own call: mark a QR as paid ({"appr_numb": "..."}),
                             as the buyer's wallet would. --paid-after N also marks it paid at the Nth query.
Every /van/ call must carry the Authorization header AdmissionCommon.GenerateAuthorizationHeader builds:
"KsvanApi P;<biz no>;<msalt>;<yyyyMMddHHmmss>;<same>:<HEX(SHA256(time + ':' + HKEY))>".
Serves HTTPS when --cert/--key are given. Binds 127.0.0.1 only.
"""
import argparse, hashlib, json, re, ssl, threading, time
from datetime import datetime
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

AUTH_RE = re.compile(r'^KsvanApi ([PC]);([^;]*);([^;]+);(\d{14});(\d{14}):([0-9A-Fa-f]{64})$')

class State:
    def __init__(self, paid_after):
        self.lock = threading.Lock()
        self.trades = {}
        self.seq = int(time.time()) % 100000
        self.paid_after = paid_after

    def next_appr(self):
        self.seq += 1
        return '%08d' % (self.seq % 100000000)

def amount(v):
    s = str(v if v is not None else '').strip()
    return int(s) if s.isdigit() else None

class Handler(BaseHTTPRequestHandler):
    server_version = 'CryptoPayStub/1.0'
    # keep-alive as an HTTP/1.1 server: Mono's HttpClient sometimes reuses a connection that an HTTP/1.0 reply closed
    protocol_version = 'HTTP/1.1'

    def log_message(self, fmt, *args):
        if self.server.logfile:
            with open(self.server.logfile, 'a', encoding='utf-8') as f:
                f.write('%s %s\n' % (datetime.now().strftime('%Y-%m-%d %H:%M:%S'), fmt % args))

    def reply(self, status, code, msg, datas=None):
        body = {'result_code': code, 'result_msg': msg}
        if datas is not None:
            body['result_datas'] = datas
        raw = json.dumps(body, ensure_ascii=False).encode('utf-8')
        self.send_response(status)
        self.send_header('Content-Type', 'application/json; charset=utf-8')
        self.send_header('Content-Length', str(len(raw)))
        self.end_headers()
        self.wfile.write(raw)
        self.log_message('%s -> %d %s', self.path, status, raw.decode('utf-8'))

    def check_auth(self):
        h = self.headers.get('Authorization', '')
        m = AUTH_RE.match(h)
        if not m:
            return 'Authorization 형식 오류'
        _typ, _biz, msalt, t1, t2, token = m.groups()
        if msalt != self.server.msalt:
            return 'MSALT 불일치'
        if t1 != t2:
            return '요청시각 불일치'
        try:
            datetime.strptime(t1, '%Y%m%d%H%M%S')
        except ValueError:
            return '요청시각 오류'
        want = hashlib.sha256((t2 + ':' + self.server.hkey).encode('ascii')).hexdigest().upper()
        if token.upper() != want:
            return 'eToken 불일치'
        return None

    def do_GET(self):
        self.reply(405, 'X', 'POST only')

    def do_POST(self):
        n = int(self.headers.get('Content-Length') or 0)
        raw = self.rfile.read(n) if n > 0 else b''
        self.log_message('POST %s %s', self.path, raw.decode('utf-8', 'replace'))
        try:
            req = json.loads(raw.decode('utf-8')) if raw else {}
            if not isinstance(req, dict):
                raise ValueError('not an object')
        except ValueError:
            return self.reply(400, 'X', 'JSON 형식 오류')
        path = self.path.split('?')[0]
        if path == '/stub/pay':
            return self.pay(req)
        if not path.startswith('/van/cps/v1/'):
            return self.reply(404, 'X', '알 수 없는 경로')
        err = self.check_auth()
        if err:
            return self.reply(401, 'X', '인증 실패: ' + err)
        op = path[len('/van/cps/v1/'):]
        fn = {'qr.jsp': self.qr, 'query.jsp': self.query, 'close.jsp': self.close, 'refund.jsp': self.refund}.get(op)
        if fn is None:
            return self.reply(404, 'X', '알 수 없는 API')
        with self.server.state.lock:
            return fn(req)

    def find(self, req):
        t = self.server.state.trades.get(str(req.get('appr_numb', '')).strip())
        if t is None or t['device'] != str(req.get('device_numb', '')).strip():
            return None
        return t

    def datas(self, t, **extra):
        d = {'qr_code': t['qr'], 'payment_url': t['url'], 'appr_numb': t['appr'], 'gove_code': '96',
             'currency_code': t['currency'], 'pay_amt': '%07d' % t['pay_amt']}
        d.update(extra)
        return d

    def qr(self, req):
        device = str(req.get('device_numb', '')).strip()
        pay, free, tax = amount(req.get('pay_amt')), amount(req.get('free_amt')), amount(req.get('tax'))
        if not device:
            return self.reply(200, 'X', '단말기번호 없음')
        if pay is None or pay <= 0 or free is None or tax is None or free + tax > pay:
            return self.reply(200, 'X', '금액 오류')
        if str(req.get('currency_code', '')) != 'KRW':
            return self.reply(200, 'X', '지원하지 않는 통화')
        valid = amount(req.get('valid_time')) or 180
        st = self.server.state
        appr = st.next_appr()
        url = '%s/pay/%s' % (self.server.base, appr)
        t = {'appr': appr, 'device': device, 'pay_amt': pay, 'currency': 'KRW', 'status': 'issued',
             'queries': 0, 'expires': time.time() + valid, 'qr': url, 'url': url,
             'order': str(req.get('mrcn_order_no', ''))}
        st.trades[appr] = t
        return self.reply(200, 'O', 'QR 발급 완료', self.datas(t))

    def query(self, req):
        t = self.find(req)
        if t is None:
            return self.reply(200, 'X', '거래 없음')
        if amount(req.get('pay_amt')) != t['pay_amt']:
            return self.reply(200, 'X', '금액 불일치')
        if t['status'] == 'issued':
            if time.time() > t['expires']:
                t['status'] = 'expired'
            else:
                t['queries'] += 1
                pa = self.server.state.paid_after
                if pa > 0 and t['queries'] >= pa:
                    t['status'] = 'paid'
        if t['status'] == 'paid':
            return self.reply(200, 'O', '결제 승인', self.datas(t))
        msg = {'issued': '결제 대기중', 'expired': 'QR 유효시간 초과', 'closed': '종료된 QR', 'refunded': '취소된 거래'}
        return self.reply(200, 'X', msg.get(t['status'], '거래 상태 오류'))

    def close(self, req):
        t = self.find(req)
        if t is None:
            return self.reply(200, 'X', '거래 없음')
        if t['status'] in ('paid', 'refunded'):
            return self.reply(200, 'X', '이미 결제된 거래는 종료할 수 없습니다')
        t['status'] = 'closed'
        return self.reply(200, 'O', 'QR 종료', self.datas(t))

    def refund(self, req):
        t = self.find(req)
        if t is None:
            return self.reply(200, 'X', '거래 없음')
        if t['status'] == 'refunded':
            return self.reply(200, 'X', '이미 취소된 거래')
        if t['status'] != 'paid':
            return self.reply(200, 'X', '승인되지 않은 거래')
        canc = amount(req.get('canc_amt'))
        if str(req.get('full_flag', '')) == 'FULL' and canc != t['pay_amt']:
            return self.reply(200, 'X', '취소금액 불일치')
        if canc is None or canc <= 0 or canc > t['pay_amt']:
            return self.reply(200, 'X', '취소금액 오류')
        t['status'] = 'refunded'
        now = datetime.now().strftime('%Y%m%d%H%M%S')
        return self.reply(200, 'O', '취소 완료', self.datas(t, canc_date=now, canc_amt='%07d' % canc))

    def pay(self, req):
        with self.server.state.lock:
            t = self.server.state.trades.get(str(req.get('appr_numb', '')).strip())
            if t is None or t['status'] != 'issued':
                return self.reply(200, 'X', '결제할 수 없는 QR')
            t['status'] = 'paid'
            return self.reply(200, 'O', '결제 완료', self.datas(t))

def main():
    ap = argparse.ArgumentParser()
    ap.add_argument('--host', default='127.0.0.1')
    ap.add_argument('--port', type=int, default=8443)
    ap.add_argument('--cert')
    ap.add_argument('--key')
    ap.add_argument('--hkey', default='YOUR_HASH_KEY_32_CHARACTERS_HERE', help='hash key (AdmissionCommon.HKEY)')
    ap.add_argument('--msalt', default='MA01')
    ap.add_argument('--paid-after', type=int, default=2, help='query count that finds a QR paid (0: only /stub/pay)')
    ap.add_argument('--log')
    a = ap.parse_args()
    if a.host not in ('127.0.0.1', 'localhost'):
        raise SystemExit('binds 127.0.0.1 only')
    srv = ThreadingHTTPServer((a.host, a.port), Handler)
    srv.daemon_threads = True
    srv.state, srv.hkey, srv.msalt, srv.logfile = State(a.paid_after), a.hkey, a.msalt, a.log
    scheme = 'http'
    if a.cert:
        ctx = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
        ctx.load_cert_chain(a.cert, a.key)
        srv.socket = ctx.wrap_socket(srv.socket, server_side=True)
        scheme = 'https'
    srv.base = '%s://%s:%d' % (scheme, a.host, a.port)
    print('crypto pay stand-in on ' + srv.base, flush=True)
    srv.serve_forever()

if __name__ == '__main__':
    main()

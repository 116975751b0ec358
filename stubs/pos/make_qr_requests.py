#!/usr/bin/env python3
"""Stand-in for: the POS program building QR/simple-pay requests for WelleRex: AP (ZeroPay), CP (BE WeChat/Alipay),
QB/TC (QR/barcode, "nnnn"+QR in TransFormData), CQ (crypto QR, 0200/0420). Offsets as the Telegram_*.SetTelegramField_Byte readers.
  make_qr_requests.py ap  ap.bin token=800088123456789012
  make_qr_requests.py cp  cp.bin track=12111201311459567
  make_qr_requests.py qb  qb.bin qr=800088123456789012        (kind=TC qr= for a reader scan)
  make_qr_requests.py cq  cq.bin [t3=0420 appr=<approval no>]
then: pos_client.py --port <[daemon] port> --file qb.bin
"""
import sys
STX, ETX, CR, FS = b'\x02', b'\x03', b'\r', b'\x1c'
def f(v, n, num=False):
    s = str(v)
    return (s.rjust(n, '0') if num else s.ljust(n)).encode('cp949')[:n]
def frame(body):   # body = STX ... ETX CR
    return ('%04d' % len(body)).encode() + body
def ap(t3='0200', amt=1004, org='', orgd='', token=''):
    b = STX + f('AP',2)+f('01',2)+f(t3,4)+f(' ',1)+f('DPT0TEST03',10)+f('0001',4)+f(1,12,True)+f('K',1)+f('',20)
    b += f(token,50)+f(amt,12,True)+f(0,12,True)+f(91,12,True)+f(0,12,True)+f('410',3)+f(org,30)+f(orgd,6)+f('ZP',2)
    b += f('',6)+f('ORDER-0001',50)+f('',2)+f('',30)+f('',4)+f('',20)+f('',100)+ETX+CR
    assert len(b) == 410, len(b); return frame(b)
def cp(kind='BE', amt=1200, track='', org='', orgd='', cat='WXUS'):
    b = STX + f(kind,2)+f('DPT0TEST03',10)+f('0001',4)+f(2,12,True)+f('K',1)+f(track,37)+f('',2)+FS
    b += f(amt,9,True)+f(0,9,True)+f(109,9,True)+f(amt-109,9,True)+f('AA',2)+f('',16)+f(org,12)+f(orgd,6)+f('',13)
    b += f('',2)+f('',30)+f(cat,4)+f('',20)+b'N   NN'+f('',200)+ETX+CR
    assert len(b) == 419, len(b); return frame(b)
def qb(qr, kind='QB', amt=1500, t3='0200'):
    tf = ('%04d' % len(qr.encode())) + qr
    b = STX + f(kind,2)+f('01',2)+f(t3,4)+f(' ',1)+f('DPT0TEST03',10)+f('0001',4)+f(3,12,True)+f('B',1)+f('',20)+f('',20)
    b += f('9',1)+f('',16)+f('',16)+f('',40)+f('',37)+FS+f('00',2)+f(amt,12,True)+f(0,12,True)+f(136,12,True)+f(amt-136,12,True)
    b += f(0,12,True)+f('',2)+f('',16)+f('',30)+f('',6)+f('',13)+f('',2)+f('',30)+f('',4)+f('',20)+f('N',1)+f('',3)+f('',30)+f('',60)
    b += f(tf,650)+f('X',1)+ETX+CR
    assert len(b) == 1120, len(b); return frame(b)
def cq(t3='0200', amt=5000, appr=''):
    b = STX + f('CQ',2)+f(t3,4)+f('DPT0TEST03',10)+f(appr,22)+f('96',2)+f('KRW',3)+f(amt,7,True)+f(454,7,True)+f(0,7,True)
    b += f('ORDER-CQ-0001',30)+f('커피',30)+f('NONE',10)+f('',50)+f(180,3,True)+f('',3)+f('',47)+ETX+CR
    assert len(b) == 240, len(b); return frame(b)
if __name__ == '__main__':
    kind, out, args = sys.argv[1], sys.argv[2], sys.argv[3:]
    kw = dict(a.split('=', 1) for a in args)
    for k in ('amt',):
        if k in kw: kw[k] = int(kw[k])
    open(out, 'wb').write({'ap': ap, 'cp': cp, 'qb': qb, 'cq': cq}[kind](**kw))

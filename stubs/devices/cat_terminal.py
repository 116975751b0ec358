#!/usr/bin/env python3
"""Stand-in for: a CAT payment terminal (V1 / V4 link protocol) on a serial port, as WelleRex's
EncCatManager (src/EncCatManager.cs) and PrintHelper drive it.

Frames: 02 | "LLLL" ASCII (CMD..ETX) | CMD | data | 03 | LRC (XOR of LLLL..ETX).
  ENQ  02 "0002" 05 03 LRC  -> ACK 02 "0002" 06 03 07      (bare 05 -> bare 06, the V1 form)
  probe 02 "0006" 05 00 00 00 00 03 LRC -> ACK frame         (DeviceAutoConfig's V4 check)
  confirm 30 / reset 10                                       -> logged, no reply
  CT request 02 LLLL type2 inst2 cash1 cancel1 total9 tax9 free9 tip9 orgDate6 orgApprNo(9|12)
             telegramNo4 [V4: ...] 03 [LRC]
     -> V4/MP: processing frame 31, then (after --delay) the long reply; V1: the long reply.
     (--end nak / quit: the control frame 15 / 10 instead of the long reply)
     Long reply: 02 LLLL TransType(request type, or NE with --refuse) inst cash cancel total tax free tip
       ApprDate13 ApprNo12 MemberNo20 Issuer2 CardName16 Acquirer2 AcquirerName16 Message1 16
       Message2 16 Notice1 40 Notice2 40 HelpDesk20 TelegramNo4 [V4: Reserved100 | MP: BizNum10]
       CardNo(masked) 03 LRC     (266 B V1 / 366 B V4 / 276 B MP + card number)
  CATPRINT: raw text (EUC-KR), ESC/POS raster 1D 76 30 00 wL wH hL hH + data, cut 1D 56 00
     -> the receipt text goes to --print-out (the raster as "[sign WxH]").
ADSL mode (--adsl IP:PORT; a session starts on SIGUSR1 or --adsl-start seconds after start):
  CAT -> "S<ip>:<port>E", PC -> "ENQ", CAT -> 02 LLLL "N" "ADSL" "IC" terminal10 amount12
  cardNo20 yyMMddHHmmss 03 CRC2 (CRC-16/XMODEM of LLLL..ETX, big-endian), PC -> the VAN's raw reply,
  CAT -> "ACK", PC -> "EOT".
"""
import argparse
import os
import queue
import signal
import sys
import threading
import time

sys.path.insert(0, os.path.dirname(os.path.abspath(__file__)))
from ptydevice import PtyDevice, log, xor  # noqa: E402

CP949 = 'cp949'
LRC_TYPES = (b'A1', b'a1', b'B1', b'b1', b'C1', b'c1', b'D1', b'd1', b'Z1', b'Z2')


def control(cmd):
    body = b'0002' + bytes([cmd]) + b'\x03'
    return b'\x02' + body + bytes([xor(body)])


def text(s, n):
    """CP949 field, space padded; must not carry 02/03 or B1 (the PC splits frames on them)."""
    b = s.encode(CP949)[:n].ljust(n)
    assert not set(b) & {0x02, 0x03, 0xB1}, s
    return b


def crc16_xmodem(data):
    crc = 0
    for b in data:
        crc ^= b << 8
        for _ in range(8):
            crc = ((crc << 1) ^ 0x1021) & 0xFFFF if crc & 0x8000 else (crc << 1) & 0xFFFF
    return crc


class CatTerminal(PtyDevice):
    def __init__(self, args):
        super().__init__('cat', args.link)
        self.args = args
        self.buf = bytearray()
        self.printing = None            # bytearray while a CATPRINT stream is coming in
        self.appr_seq = 0
        self.adsl_in = None             # queue while an ADSL session runs

    # ---- input ----
    def feed(self, data):
        if self.adsl_in is not None:
            self.adsl_in.put(bytes(data))
            return
        if self.printing is not None:
            self.printing.extend(data)
            self.take_print()
            return
        self.buf.extend(data)
        self.take_frames()

    def on_idle(self):
        if self.buf:
            log(self.name, 'dropped incomplete input %d B' % len(self.buf))
            self.buf.clear()

    def take_frames(self):
        b = self.buf
        while b:
            if b[0] == 0x05:                          # V1 ENQ
                del b[0]
                self.write(b'\x06')
                continue
            if b[0] == 0x10:                          # DLE
                del b[0]
                continue
            if b[0] != 0x02:                          # CATPRINT text starts here
                self.printing = bytearray(b)
                b.clear()
                self.take_print()
                return
            if len(b) < 5:
                return
            try:
                ln = int(bytes(b[1:5]).decode())
            except ValueError:
                log(self.name, 'not a terminal frame, dropped %d B' % len(b))
                b.clear()
                return
            need = ln + 5                             # STX LLLL .. ETX
            if len(b) < need:
                return
            cmd2 = bytes(b[5:7])
            if ln > 2 and cmd2 in LRC_TYPES:
                need += 1
                if len(b) < need:
                    return
            elif ln == 2 or ln == 6:
                need += 1                             # control frames always carry the LRC
                if len(b) < need:
                    return
            elif len(b) > need and b[need] not in (0x02, 0x05):
                need += 1                             # an LRC the PC added anyway
            frame = bytes(b[:need])
            del b[:need]
            self.handle(frame, ln)

    def handle(self, frame, ln):
        if ln in (2, 6):
            cmd = frame[5]
            if cmd == 0x05:
                self.write(control(0x06))
            elif cmd == 0x30:
                log(self.name, 'PC confirmed (30)')
            elif cmd == 0x10:
                log(self.name, 'PC reset (10)')
            else:
                log(self.name, 'control %02X ignored' % cmd)
            return
        self.transaction(frame, ln)

    # ---- CT request -> reply ----
    def transaction(self, req, ln):
        body = req[5:5 + ln - 1]
        ttype = body[0:2]
        if ttype == b'F0':
            log(self.name, 'F0 (%s) not served' % body[2:8].decode('ascii', 'replace'))
            return
        version = self.args.version or ('V1' if ln == 62 else 'MP' if ln == 86 else 'V4')
        log(self.name, '%s request %s total %s (%s)' % (version, ttype.decode(), body[6:15].decode(), ln))
        if self.args.end != 'reply':                  # 거래 불가(NAK 15) / 고객이 종료키(QUIT 10)
            self.later(self.args.delay, self.write, control(0x15 if self.args.end == 'nak' else 0x10))
            return
        if version != 'V1':
            self.write(control(0x31))
        self.later(self.args.delay, self.answer, body, version)

    def answer(self, body, version):
        ttype, inst, cash, cancel = body[0:2], body[2:4], body[4:5], body[5:6]
        amounts = body[6:42]
        tel_no = body[60:64] if version == 'V4' else body[57:61]
        refuse = self.args.refuse
        self.appr_seq += 1
        now = time.strftime('%y%m%d%H%M%S')
        appr_no = b'' if refuse else (self.args.approval_no or '%08d' % (30000000 + self.appr_seq)).encode()
        card = self.masked().encode()
        f = (b'NE' if refuse else ttype) + inst + cash + cancel + amounts
        f += (now + ' ').encode() + appr_no.ljust(12) + self.args.member_no.encode().ljust(20)[:20]
        f += b'01' + text('KB카드', 16) + b'01' + text('KB카드', 16)
        f += text('거절' if refuse else '정상승인', 16) + text('' if refuse else '카드승인', 16)
        f += text('한도초과' if refuse else '', 40) + text('', 40)
        f += text('1544-0000', 20) + tel_no
        if version == 'V4':
            f += b' ' * 100
        elif version == 'MP':
            f += b'1234567890'
        f += card + b'\x03'
        head = ('%04d' % len(f)).encode()
        self.write(b'\x02' + head + f + bytes([xor(head + f)]))

    def masked(self):
        p = self.args.card_no
        return p[:6] + '*' * max(0, len(p) - 10) + p[-4:] if p else ''

    # ---- CATPRINT ----
    def take_print(self):
        p = self.printing
        out, i = [], 0
        while i < len(p):
            if p[i:i + 4] == b'\x1d\x76\x30\x00':
                if len(p) < i + 8:
                    return
                w, h = p[i + 4] | p[i + 5] << 8, p[i + 6] | p[i + 7] << 8
                if len(p) < i + 8 + w * h:
                    return
                out.append(('[sign %dx%d]' % (w * 8, h)).encode(CP949))
                i += 8 + w * h
            elif p[i:i + 3] == b'\x1d\x56\x00':
                text_ = b''.join(out).decode(CP949, 'replace')
                self.printing = None
                log(self.name, 'printed %d chars' % len(text_))
                if self.args.print_out:
                    with open(self.args.print_out, 'a', encoding='utf-8') as fp:
                        fp.write(text_ + '\n----- cut -----\n')
                rest = bytes(p[i + 3:])
                if rest:
                    self.feed(rest)
                return
            else:
                out.append(p[i:i + 1])
                i += 1

    # ---- ADSL ----
    def adsl_session(self):
        if self.adsl_in is not None:
            return
        ip, port = self.args.adsl.split(':')
        self.adsl_in = queue.Queue()
        try:
            self.write(('S%s:%sE' % (ip, port)).encode())
            if not self.expect(b'ENQ', 5):
                return
            amount = '%012d' % self.args.adsl_amount
            body = (b'N' + b'ADSL' + b'IC' + self.args.terminal_no.encode().ljust(10)[:10]
                    + amount.encode() + self.masked().encode().ljust(20) + time.strftime('%y%m%d%H%M%S').encode()
                    + b'\x03')
            head = ('%04d' % len(body)).encode()
            crc = crc16_xmodem(head + body)
            self.write(b'\x02' + head + body + crc.to_bytes(2, 'big'))
            reply = self.collect(25)
            log(self.name, 'ADSL VAN reply %d B: %s' % (len(reply), reply[:80]))
            self.write(b'ACK')
            eot = self.expect(b'EOT', 5)
            if self.args.adsl_out:                    # 받은 VAN 응답(hex)과 EOT 수신 여부
                with open(self.args.adsl_out, 'a') as fp:
                    fp.write('%s %s\n' % (reply.hex(), 'EOT' if eot else 'no-EOT'))
        finally:
            self.adsl_in = None

    def collect(self, timeout):
        got, end = b'', time.time() + timeout
        while time.time() < end:
            try:
                got += self.adsl_in.get(timeout=0.3 if got else 0.5)
            except queue.Empty:
                if got:
                    return got
        return got

    def expect(self, what, timeout):
        got = self.collect(timeout)
        if what not in got:
            log(self.name, 'ADSL: expected %s, got %r' % (what.decode(), got))
            return False
        return True


def main():
    ap = argparse.ArgumentParser(description='CAT terminal stand-in on a pty')
    ap.add_argument('--link', default='/dev/ttyUSB71')
    ap.add_argument('--version', choices=('V1', 'V4', 'MP'), default=None,
                    help='reply layout; default: from the request length (67 B V1, 91 B MP, else V4)')
    ap.add_argument('--refuse', action='store_true', help='refuse every request (TransType NE)')
    ap.add_argument('--end', choices=('reply', 'nak', 'quit'), default='reply',
                    help='answer a CT request with the long reply, a NAK (15) or a QUIT (10) control frame')
    ap.add_argument('--approval-no', default=None)
    ap.add_argument('--member-no', default='00951234')
    ap.add_argument('--card-no', default='9410851234567890', help='card the customer presents')
    ap.add_argument('--delay', type=float, default=1.0, help='seconds the terminal "works" before replying')
    ap.add_argument('--print-out', default=None, help='file that receives CATPRINT receipts')
    ap.add_argument('--adsl', default=None, help='IP:PORT announced in ADSL mode')
    ap.add_argument('--adsl-start', type=float, default=None, help='start one ADSL session after N seconds')
    ap.add_argument('--adsl-amount', type=int, default=1004)
    ap.add_argument('--adsl-out', default=None, help='file that gets one line per ADSL session: VAN reply hex, EOT')
    ap.add_argument('--terminal-no', default='DPT0TEST03')
    args = ap.parse_args()
    dev = CatTerminal(args)
    signal.signal(signal.SIGTERM, lambda *a: sys.exit(0))
    if args.adsl:
        start = lambda *a: threading.Thread(target=dev.adsl_session, daemon=True).start()
        signal.signal(signal.SIGUSR1, start)
        if args.adsl_start is not None:
            dev.later(args.adsl_start, start)
    dev.serve()


if __name__ == '__main__':
    main()

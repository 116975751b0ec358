#!/usr/bin/env python3
"""Stand-in for: the serial ESC/POS receipt printer of MainPayment's 전표 인쇄 (INI [van] printport/printbaudrate),
as PrintHelper (src/Model/Com/ApprovalHelper/PrintHelper.cs) drives it.

  PC  receipt text in EUC-KR, optional sign image GS v 0 (1D 76 30 00 wL wH hL hH + data), cut GS V 0 (1D 56 00)
  printer  nothing back (a real printer answers no bytes to text)
Each receipt (everything up to a cut) is appended to --out as UTF-8 text, the image as "[sign WxH]",
followed by a line "----- cut -----".  ESC @ (1B 40) initialisation, if sent, is dropped.
"""
import argparse
import os
import signal
import sys

sys.path.insert(0, os.path.dirname(os.path.abspath(__file__)))
from ptydevice import PtyDevice, log  # noqa: E402

CUT = b'\x1d\x56\x00'
RASTER = b'\x1d\x76\x30\x00'


class ReceiptPrinter(PtyDevice):
    IDLE = 5.0   # 인쇄 중간에 끊긴 자료는 5초 뒤 버림

    def __init__(self, link, out):
        super().__init__('printer', link)
        self.out = out
        self.buf = bytearray()

    def feed(self, data):
        self.buf.extend(data)
        while True:
            text, i = [], 0
            p = self.buf
            while i < len(p):
                if p[i:i + 4] == RASTER:
                    if len(p) < i + 8:
                        return
                    w, h = p[i + 4] | p[i + 5] << 8, p[i + 6] | p[i + 7] << 8
                    if len(p) < i + 8 + w * h:
                        return
                    text.append(('[sign %dx%d]' % (w * 8, h)).encode('euc-kr'))
                    i += 8 + w * h
                elif p[i:i + 2] == b'\x1b\x40':
                    i += 2
                elif p[i:i + 3] == CUT:
                    receipt = b''.join(text).decode('euc-kr', 'replace')
                    del self.buf[:i + 3]
                    log(self.name, 'printed %d chars, cut' % len(receipt))
                    with open(self.out, 'a', encoding='utf-8') as fp:
                        fp.write(receipt + '\n----- cut -----\n')
                    break
                else:
                    text.append(p[i:i + 1])
                    i += 1
            else:
                return   # 자르기 명령이 아직 오지 않음

    def on_idle(self):
        if self.buf:
            log(self.name, 'dropped %d bytes without a cut' % len(self.buf))
            self.buf.clear()


def main():
    ap = argparse.ArgumentParser(description='ESC/POS receipt printer stand-in on a pty')
    ap.add_argument('--link', default='/dev/ttyUSB74')
    ap.add_argument('--out', default=os.path.join(os.path.dirname(os.path.abspath(__file__)), 'run', 'printed.txt'),
                    help='file that receives the printed receipts (UTF-8)')
    args = ap.parse_args()
    dev = ReceiptPrinter(args.link, args.out)
    signal.signal(signal.SIGTERM, lambda *a: sys.exit(0))
    dev.serve()


if __name__ == '__main__':
    main()

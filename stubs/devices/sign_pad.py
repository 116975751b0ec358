#!/usr/bin/env python3
"""Stand-in for: a sign pad / PIN pad on a serial port, as far as WelleRex talks to it directly:
the detection exchange of DeviceAutoConfig.SearchSignpad (src/WelleRex/Work/DeviceAutoConfig.cs).

  PC  02 00 04 A0 31 30 03 A6   (reader-style frame, command A0 "10", at 38400)
  pad 02 00 02 06 03 07         (ACK frame: [3] == 06)
Every other frame is logged and left unanswered (signing itself goes through ksnetcomm.dll Pad*).
"""
import argparse
import os
import signal
import sys

sys.path.insert(0, os.path.dirname(os.path.abspath(__file__)))
from ptydevice import PtyDevice, log, reader_frame, split_reader_frames  # noqa: E402


class SignPad(PtyDevice):
    def __init__(self, link):
        super().__init__('signpad', link)
        self.buf = bytearray()

    def feed(self, data):
        self.buf.extend(data)
        frames, _ = split_reader_frames(self.buf)
        for cmd, payload in frames:
            if cmd == 0xA0:
                self.write(reader_frame(0x06))
            else:
                log(self.name, 'command %02X not served' % cmd)

    def on_idle(self):
        self.buf.clear()


def main():
    ap = argparse.ArgumentParser(description='sign pad detection stand-in on a pty')
    ap.add_argument('--link', default='/dev/ttyUSB72')
    args = ap.parse_args()
    dev = SignPad(args.link)
    signal.signal(signal.SIGTERM, lambda *a: sys.exit(0))
    dev.serve()


if __name__ == '__main__':
    main()

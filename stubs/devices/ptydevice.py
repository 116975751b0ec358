"""Shared part of the serial device stand-ins (card reader, CAT terminal, sign pad).

Stands in for: the USB-serial link to a payment device. Each stand-in owns a pseudo-terminal,
links its slave side as /dev/ttyUSBnn (Mono's SerialPort.GetPortNames lists /dev/ttyS*, /dev/ttyUSB*
and /dev/ttyACM*), and answers every command with ONE write() of one complete frame.
WelleRex opens the link with System.IO.Ports.SerialPort; under Mono that needs the LD_PRELOAD
library stubs/serialshim/libptyserial.so (see its header).
"""
import os
import select
import sys
import threading
import time
import tty


def log(name, msg):
    sys.stderr.write('%s [%s] %s\n' % (time.strftime('%H:%M:%S'), name, msg))
    sys.stderr.flush()


def hexs(data, limit=96):
    s = data[:limit].hex(' ').upper()
    return s + (' ...(%d B)' % len(data) if len(data) > limit else '')


def xor(data):
    v = 0
    for b in data:
        v ^= b
    return v


# ---- reader-style frame: 02 | LEN(2, big-endian, CMD..ETX) | CMD | DATA | 03 | LRC(XOR of LEN..ETX) ----

def reader_frame(cmd, data=b''):
    body = bytes([cmd]) + bytes(data) + b'\x03'
    head = b'\x02' + len(body).to_bytes(2, 'big')
    return head + body + bytes([xor(head[1:] + body)])


def split_reader_frames(buf):
    """Takes complete reader frames off the front of buf (bytearray).
    Returns (frames as (cmd, data), incomplete) and drops bytes that cannot start a valid frame."""
    frames = []
    while buf:
        if buf[0] != 0x02:
            del buf[0]
            continue
        if len(buf) < 3:
            return frames, True
        ln = (buf[1] << 8) | buf[2]
        if ln < 2 or ln > 4096:
            del buf[0]
            continue
        total = ln + 4
        if len(buf) < total:
            return frames, True
        frame = bytes(buf[:total])
        if frame[-2] != 0x03 or frame[-1] != xor(frame[1:-1]):
            del buf[0]
            continue
        del buf[:total]
        frames.append((frame[3], frame[4:-2]))
    return frames, False


class PtyDevice:
    """A pty linked as `link`. Subclasses implement feed(data) and may override on_idle()."""

    IDLE = 0.3   # seconds without input after which an unfinished frame is dropped

    def __init__(self, name, link):
        self.name = name
        self.link = link
        self.master, self.slave = os.openpty()
        tty.setraw(self.slave)          # no echo / line editing until the program sets its own mode
        self.pts = os.ttyname(self.slave)
        self._wlock = threading.Lock()
        self._stop = False
        if link:
            if os.path.islink(link):
                os.unlink(link)
            elif os.path.exists(link):
                raise SystemExit('%s exists and is not a link; choose another --link' % link)
            os.symlink(self.pts, link)
        log(self.name, 'ready on %s -> %s' % (link or '-', self.pts))

    def write(self, data):
        """One write() per frame, as the real device does."""
        with self._wlock:
            os.write(self.master, data)
        log(self.name, '<- %s' % hexs(data))

    def later(self, seconds, fn, *args):
        t = threading.Timer(seconds, fn, args)
        t.daemon = True
        t.start()
        return t

    def feed(self, data):
        raise NotImplementedError

    def on_idle(self):
        pass

    def serve(self):
        last = None
        try:
            while not self._stop:
                r, _, _ = select.select([self.master], [], [], 0.05)
                if r:
                    try:
                        data = os.read(self.master, 65536)
                    except OSError:
                        time.sleep(0.05)
                        continue
                    if data:
                        log(self.name, '-> %s' % hexs(data))
                        last = time.time()
                        self.feed(data)
                elif last is not None and time.time() - last > self.IDLE:
                    last = None
                    self.on_idle()
        except KeyboardInterrupt:
            pass
        finally:
            self.close()

    def close(self):
        self._stop = True
        if self.link and os.path.islink(self.link) and os.readlink(self.link) == self.pts:
            os.unlink(self.link)

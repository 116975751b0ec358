#!/usr/bin/env python3
"""Stand-in for: an encrypted IC/MS card reader or multipad (e.g. KSR-01 reader, KSP-S8 multipad,
KSR-06 QR reader) on a serial port, as WelleRex's EncMSRManager (src/EncMSRManager.cs) drives it.

Protocol (both directions): 02 | LEN hi lo (CMD..ETX) | CMD | DATA | 03 | LRC (XOR of LEN..ETX).
Served commands (one reply frame per command, one write each):
  C0 yy+type -> D0 (48 B: model16 = 12-char name '#'-padded + 4-digit version, serial13, "384", "1",
                "KSN", "000000" (PIN-trade flag), "000000");  C0 with no data (key-inject random request)
                -> D0 + 16 random bytes;  C6 -> D6 "INS"/"DEL";  C4 -> D4 "00" (or --integrity code);
  C1 -> D1 "00";  C7 -> D7 L+L bytes (share key);  CC reader16+"UP" -> DC "00";
  A9 01 "BMP" ... -> B9 00, then the image by XModem-1K, kept (--image-out FILE);
  A9 02 ... (QR show) -> no reply (--qr-cancel N: D2 "40" N s later);
  CA "DEL" -> DA "00" (key deleted);  CB 916 B -> DB "00" (key injected) / "14" (bad block): the block
                WelleRex's KeyInjectForkHandler builds with the libksnetenc stand-in: 848 hex = HIGHT-CBC
                (hight.py) of the 421 B [00 year4 KSN10x16 IPEK16x16] under a master key, 32 spaces, the master
                key HIGHT-CBC-wrapped (24 B) under the random key of the last empty C0, yyMMddHHmmss;
  card requests (asynchronous, the reply comes after --delay):
  C2 / 0x5E / 0x62 0x63 (TC) / C5 (fallback) / C9 (cash IC) / E1 (card kind) / E0 (key-in)
    -> [D6 "INS" for IC/FB cards] then D2 / D2 / D5 / D9 / F1 / F0 with the card data below,
       or a 2-byte error code (--error, e.g. 40 = timeout; 01..07 make WelleRex fall back with C5,
       which then gets an "FB" read).
  An inserted IC card stays in the slot until the end-of-transaction reset (C0 yy+' ').
Card data (D2/D5/F0): type2 transNo3 model16 | L1 EncryptInfo(KSN10 + HMAC-SHA256(IPEK, KSN10)[:16]: the
  factory key (KSN FFFF9876543210E0.., X9.24 test IPEK) or the injected one; with --no-key KSN and MAC are
  zeros and the VAN stand-in refuses "카드 복호화오류") | L2 CardNoEnc
  (stand-in: PAN packed BCD, F-padded, NOT encrypted) | L3 EntryMode1 + masked card no
  (MS: "...=<first service-code digit>") | IC/FB/RF: EMV block
  4F aidLen AID 9F36 ATC2 panLen PAN(BCD) trackLen Track2(BCD, D separator) + TLVs 9F02 5F2A 9A 9F26
  | MS: track 2 ASCII "PAN=YYMMsss..." | QR/1D: nothing (the code is the card number).
D9 (cash IC): type2 transNo3 model16 issuer3 issuerName7 encInfo132 1C track3 30 1C icSerial16.

Test card on the command line:  --card IC:9410851234567890:2812   (kinds IC MS FB RF)
                                 --card QR:<code>  or  --card 1D:<barcode>
The structure: a mode object fed with bytes (NormalMode; BootMode after CC "UP" = XModem-1K receiver
for the firmware upload, the new version taken from "firmware NNNN" in the image), a table of command handlers.
"""
import argparse
import base64
import hashlib
import hmac
import os
import re
import signal
import sys
import time

sys.path.insert(0, os.path.dirname(os.path.abspath(__file__)))
from ptydevice import PtyDevice, log, reader_frame, split_reader_frames  # noqa: E402
import hight  # noqa: E402

FACTORY_KSN8 = bytes.fromhex('FFFF9876543210E0')
FACTORY_IPEK = bytes.fromhex('6AC292FAA1315B4D858AB3A3D7D5933A')   # ANSI X9.24 test IPEK

CP949 = 'cp949'


def bcd(digits):
    """'9410D28' -> packed BCD, 'D' kept as 0xD, odd length padded with F."""
    if len(digits) % 2:
        digits += 'F'
    return bytes.fromhex(digits)


class Card:
    def __init__(self, spec, service_code=None, aid='A0000000031010'):
        parts = spec.split(':', 2)
        self.kind = parts[0].upper()
        if self.kind in ('QR', '1D'):
            if len(parts) < 2 or not parts[1]:
                raise SystemExit('--card %s:<code>' % self.kind)
            self.code = parts[1] if len(parts) == 2 else parts[1] + ':' + parts[2]
            self.pan = self.expiry = ''
        elif self.kind in ('IC', 'MS', 'FB', 'RF', 'KI'):
            if len(parts) != 3 or not parts[1].isdigit() or len(parts[2]) != 4:
                raise SystemExit('--card %s:<PAN>:<YYMM>' % self.kind)
            self.pan, self.expiry = parts[1], parts[2]
        else:
            raise SystemExit('card kind must be IC MS FB RF QR 1D')
        self.service = service_code or ('201' if self.kind in ('IC', 'FB', 'RF') else '101')
        self.aid = aid

    def masked(self):
        p = self.pan
        return p[:6] + '*' * max(0, len(p) - 10) + p[-4:]

    @property
    def inserts(self):
        """IC/FB cards go into the slot (D6 INS first); swipes, taps and scans do not."""
        return self.kind in ('IC', 'FB')


class NormalMode:
    """Reader protocol mode: frames in, handler per command. (A boot mode would replace it.)"""

    def __init__(self, reader):
        self.reader = reader
        self.buf = bytearray()

    def feed(self, data):
        self.buf.extend(data)
        frames, _ = split_reader_frames(self.buf)
        for cmd, payload in frames:
            self.reader.command(cmd, payload)

    def idle(self):
        if self.buf:
            log(self.reader.name, 'dropped incomplete input %d B' % len(self.buf))
            self.buf.clear()


class BootMode:
    """Boot mode after CC "UP": an XModem-1K receiver (CRC-16/XMODEM), as XModemNORVERIX / XModemKNF send.
    Calls 'C' every second until the first block, answers each 02 blk ~blk data1024 crcHi crcLo with 06
    (15 on a bad block), EOT with 06; then takes the image (trailing 0xFF padding dropped), reads the new
    version from "firmware NNNN" in it, and goes back to the normal protocol."""

    BLOCK = 1 + 2 + 1024 + 2

    def __init__(self, reader):
        self.reader = reader
        self.buf = bytearray()
        self.image = bytearray()
        self.expect = 1
        self.started = False
        self.calls = 0
        self.done = reader.firmware_loaded         # 받은 내용을 넘길 곳 (S8 이미지 전송은 image_loaded)
        reader.later(0.2, self.call)

    def call(self):
        if self.started or self.reader.mode is not self or self.calls >= 30:
            return
        self.calls += 1
        self.reader.write(b'C')
        self.reader.later(1.0, self.call)

    def feed(self, data):
        self.buf.extend(data)
        while self.buf:
            head = self.buf[0]
            if head == 0x04:                        # EOT
                del self.buf[0]
                self.reader.write(b'\x06')
                self.done(bytes(self.image).rstrip(b'\xff'))
                return
            if head == 0x18:                        # CAN: sender gave up
                log(self.reader.name, 'upload cancelled by the sender')
                self.reader.mode = NormalMode(self.reader)
                return
            if head != 0x02:
                del self.buf[0]
                continue
            if len(self.buf) < self.BLOCK:
                return
            blk = bytes(self.buf[:self.BLOCK])
            del self.buf[:self.BLOCK]
            self.started = True
            payload = blk[3:1027]
            ok = blk[1] == (~blk[2] & 0xFF) and int.from_bytes(blk[1027:], 'big') == crc16_xmodem(payload)
            if ok and blk[1] == self.expect & 0xFF:
                self.image.extend(payload)
                self.expect += 1
            elif not ok:
                self.reader.write(b'\x15')
                continue
            self.reader.write(b'\x06')             # a repeated block is acknowledged again

    def idle(self):
        pass


def crc16_xmodem(data):
    crc = 0
    for b in data:
        crc ^= b << 8
        for _ in range(8):
            crc = ((crc << 1) ^ 0x1021) if crc & 0x8000 else crc << 1
            crc &= 0xFFFF
    return crc


class CardReader(PtyDevice):
    def __init__(self, args):
        super().__init__('reader', args.link)
        self.args = args
        self.card = Card(args.card, args.service_code, args.aid)
        name = args.model.rjust(12, '#')[:12]
        self.model16 = (name + args.version)[:16].ljust(16).encode()
        self.serial13 = args.serial.ljust(13)[:13].encode()
        self.inserted = args.inserted
        self.key = None if args.no_key else (FACTORY_KSN8, FACTORY_IPEK)   # (KSN 8 bytes, IPEK)
        self.inject_random = None   # random key of the last empty C0 (wraps the master key in CB)
        self.trans_no = 0
        self.error = args.error
        self.request_gen = 0        # a new request or C0 cancels the pending one
        self.mode = NormalMode(self)
        self.handlers = {
            0xC0: self.on_init, 0xC6: self.on_status, 0xC4: self.on_integrity, 0xC1: self.on_config,
            0xC7: self.on_share_key, 0xCC: self.on_boot, 0xA9: self.on_image, 0xCA: self.on_delete_key,
            0xCB: self.on_inject_key,
            0xC2: self.on_card_request, 0x5E: self.on_card_request, 0xC5: self.on_card_request,
            0xC9: self.on_card_request, 0xE1: self.on_card_request, 0xE0: self.on_card_request,
            0x62: self.on_card_request, 0x63: self.on_card_request,     # TC 장비 바코드/QR 읽기 (승인/취소)
        }

    # ---- plumbing ----
    def feed(self, data):
        self.mode.feed(data)

    def on_idle(self):
        self.mode.idle()

    def reply(self, cmd, data=b''):
        self.write(reader_frame(cmd, data))

    def command(self, cmd, data):
        h = self.handlers.get(cmd)
        if h is None:
            log(self.name, 'command %02X not served, no reply' % cmd)
            return
        h(cmd, data)

    # ---- synchronous commands ----
    def on_init(self, cmd, data):
        self.request_gen += 1
        if len(data) == 0:      # KeyInject: random key request
            self.inject_random = os.urandom(16)
            self.reply(0xD0, self.inject_random)
            return
        if bytes(data[2:3]) == b' ':
            self.inserted = False   # end-of-transaction reset: the customer takes the card out
        d0 = (self.model16 + self.serial13 + b'384' + b'1' + b'KSN' + b'000000' + b'000000')
        self.reply(0xD0, d0)

    def on_status(self, cmd, data):
        self.reply(0xD6, b'INS' if self.inserted else b'DEL')
        if not self.inserted and self.args.insert_after is not None:
            self.later(self.args.insert_after, self.insert_card, self.request_gen)

    def insert_card(self, gen):
        """--insert-after: the customer inserts the card with no request pending: unsolicited D6 "INS"
        (WelleRex then asks for the card, e.g. C9 for cash IC)."""
        if gen == self.request_gen and not self.inserted:
            self.inserted = True
            self.reply(0xD6, b'INS')

    def on_integrity(self, cmd, data):
        self.reply(0xD4, self.args.integrity.encode())

    def on_config(self, cmd, data):
        self.reply(0xD1, b'00')

    def on_share_key(self, cmd, data):
        key = hashlib.sha256(bytes(data) + self.serial13).digest()[:16]
        self.reply(0xD7, bytes([len(key)]) + key)

    def on_boot(self, cmd, data):
        # boot-mode entry accepted; the firmware comes next by XModem-1K (BootMode)
        self.reply(0xDC, b'00')
        self.mode = BootMode(self)

    def firmware_loaded(self, image):
        m = re.search(rb'firmware (\d{4})', image[:256])
        if m:
            self.args.version = m.group(1).decode()
            self.model16 = (self.model16[:12].decode() + self.args.version).encode()
        log(self.name, 'firmware %d B loaded, version %s' % (len(image), self.args.version))
        self.mode = NormalMode(self)

    def on_image(self, cmd, data):
        if data[:1] == b'\x01':
            n = data[4] if len(data) > 4 else 0
            fname = bytes(data[5:5 + n]).decode(CP949, 'replace')
            m = 5 + n
            self.image_size = int(bytes(data[m + 1:m + 1 + data[m]]).decode('ascii') or 0) if len(data) > m else 0
            log(self.name, 'image upload %s (%d B)' % (fname, self.image_size))
            self.reply(0xB9, b'\x00')
            mode = BootMode(self)                  # 이미지는 XModem-1K 로 온다 (S8ImageUploadDlg)
            mode.done = self.image_loaded
            self.mode = mode
        elif data[:1] == b'\x02' and len(data) >= 6:
            ln = (data[4] << 8) | data[5]
            log(self.name, 'QR shown: %s' % bytes(data[6:6 + ln]).decode(CP949, 'replace'))
            if self.args.qr_cancel is not None:   # 고객이 패드의 취소를 누름: 리더 타임아웃처럼 D2 "40"
                self.request_gen += 1
                gen = self.request_gen
                self.later(self.args.qr_cancel, lambda: gen == self.request_gen and self.reply(0xD2, b'40'))

    def image_loaded(self, image):
        # S8 대기 화면 이미지: 알린 크기만큼 간직하고 --image-out 이 있으면 파일로도 남긴다
        self.image = bytes(self.mode.image)[:self.image_size] if self.image_size else image   # 0xFF 채움 전 크기
        if self.args.image_out:
            with open(self.args.image_out, 'wb') as f:
                f.write(self.image)
        log(self.name, 'idle image kept: %d B%s' % (len(self.image), ' -> ' + self.args.image_out if self.args.image_out else ''))
        self.mode = NormalMode(self)

    def on_delete_key(self, cmd, data):
        if bytes(data) == b'DEL':
            self.key = None
            log(self.name, 'key deleted')
            self.reply(0xDA, b'00')
        else:
            self.reply(0xDA, b'14')

    def on_inject_key(self, cmd, data):
        key = self.open_key_block(bytes(data))
        if key is not None:
            self.key = key
            log(self.name, 'key injected: KSN %s, IPEK check %s'
                % (key[0].hex().upper(), hashlib.sha256(key[1]).hexdigest()[:8].upper()))
        self.reply(0xDB, b'00' if key is not None else b'14')

    def open_key_block(self, data):
        """CB block -> (KSN 8 bytes, IPEK) or None (bad layout, wrong random key, inconsistent copies)."""
        if (len(data) != 916 or self.inject_random is None or data[848:880] != b' ' * 32
                or not data[904:916].isdigit()):
            return None
        try:
            cipher = bytes.fromhex(data[:848].decode('ascii'))
        except ValueError:
            return None
        master = hight.cbc_decrypt(self.inject_random, data[880:904])
        plain = hight.cbc_decrypt(master, cipher) if master is not None and len(master) == 16 else None
        if plain is None or len(plain) != 421 or plain[0] != 0 or not plain[1:5].isdigit():
            return None
        ksns = [plain[5 + 10 * i:15 + 10 * i] for i in range(16)]
        ipeks = [plain[165 + 16 * i:181 + 16 * i] for i in range(16)]
        if any(k[0] & 0x0F != i or k[1:] != ksns[0][1:] for i, k in enumerate(ksns)) or len(set(ipeks)) != 1:
            return None
        return ksns[0][:8], ipeks[0]

    # ---- card requests (asynchronous) ----
    def on_card_request(self, cmd, data):
        self.request_gen += 1
        gen = self.request_gen
        data = bytes(data)
        amount = 0
        if cmd in (0xC2, 0x5E, 0xC9, 0xE0, 0x62, 0x63) and len(data) >= 21 and data[12:21].isdigit():
            amount = int(data[12:21])
        self.amount = amount
        reply_cmd = {0xC2: 0xD2, 0x5E: 0xD2, 0xC5: 0xD5, 0xC9: 0xD9, 0xE1: 0xF1, 0xE0: 0xF0, 0x62: 0xD2, 0x63: 0xD2}[cmd]
        card = self.card
        if cmd == 0xE0:
            card = self.keyin_card(data) or card
        code = None
        if self.error and cmd != 0xC5:
            code = self.error
        fallback = cmd == 0xC5
        self.later(self.args.delay, self.present, gen, cmd, reply_cmd, card, code, fallback)

    def present(self, gen, cmd, reply_cmd, card, code, fallback):
        if gen != self.request_gen:
            return                      # cancelled by C0 or a newer request
        if code is not None:
            self.reply(reply_cmd, code.encode())
            return
        kind = 'FB' if fallback else card.kind
        if (card.inserts or fallback) and cmd not in (0x5E, 0xE0, 0x62, 0x63) and not self.inserted:
            self.inserted = True
            self.reply(0xD6, b'INS')
            time.sleep(0.3)
            if gen != self.request_gen:
                return
        self.trans_no = self.trans_no % 999 + 1
        if reply_cmd == 0xF1:
            self.reply(0xF1, (self.args.card_kind or kind).encode() + bytes(21))
        elif reply_cmd == 0xD9:
            self.reply(0xD9, self.cash_ic_data(card))
        else:
            self.reply(reply_cmd, self.card_data(card, kind))
        if not (card.inserts or fallback):
            self.inserted = False       # swiped / tapped / scanned: nothing stays in the slot

    def keyin_card(self, data):
        if len(data) < 24:
            return None
        n = data[23]
        try:
            plain = base64.b64decode(data[24:24 + n]).decode()
            pan, yymm = plain.split('=')
            return Card('KI:%s:%s' % (pan, yymm[:4]))
        except Exception:
            return None

    def head(self, kind):
        if self.key is None:            # no key: nothing the VAN can open
            enc = bytes(26)
        else:
            ksn = self.key[0] + self.trans_no.to_bytes(2, 'big')
            enc = ksn + hmac.new(self.key[1], ksn, hashlib.sha256).digest()[:16]
        return (kind.encode() + ('%03d' % self.trans_no).encode() + self.model16
                + bytes([len(enc)]) + enc)

    def card_data(self, card, kind):
        out = self.head(kind)
        if kind in ('QR', '1D'):
            code = card.code.encode(CP949)
            return out + b'\x00' + bytes([1 + len(code)]) + b'Q' + code
        pan_bcd = bcd(card.pan)
        out += bytes([16]) + pan_bcd.ljust(16, b'\xff')
        masked = card.masked() + ('=' + card.service[0] if kind == 'MS' else '')
        entry = {'IC': 'I', 'FB': 'F', 'RF': 'R', 'MS': 'S', 'KI': 'K'}[kind]
        out += bytes([1 + len(masked)]) + entry.encode() + masked.encode()
        if kind in ('IC', 'FB', 'RF'):
            aid = b'' if kind == 'FB' else bytes.fromhex(card.aid)
            track = bcd(card.pan + 'D' + card.expiry + card.service + '1234567')
            emv = (b'\x4F' + bytes([len(aid)]) + aid + b'\x9F\x36' + self.trans_no.to_bytes(2, 'big')
                   + bytes([len(pan_bcd)]) + pan_bcd + bytes([len(track)]) + track
                   + b'\x9F\x02\x06' + bytes.fromhex('%012d' % self.amount)
                   + b'\x5F\x2A\x02\x04\x10' + b'\x9A\x03' + bytes.fromhex(time.strftime('%y%m%d'))
                   + b'\x9F\x26\x08' + hashlib.sha256(track + bytes([self.trans_no % 256])).digest()[:8])
            return out + emv
        return out + ('%s=%s%s%s' % (card.pan, card.expiry, card.service, '1234567890'))[:37].encode()

    def cash_ic_data(self, card):
        enc = hashlib.sha512(card.pan.encode()).hexdigest().upper().encode() * 2   # ASCII: WelleRex checks D9 as EUC-KR text (>= 210 chars)
        track3 = ('%s=%s' % (card.pan, card.expiry)).ljust(30)[:30].encode()
        serial = hashlib.md5(card.pan.encode()).hexdigest()[:16].upper().encode()
        return (b'IC' + ('%03d' % self.trans_no).encode() + self.model16 + b'004' + b'KB BANK'
                + enc[:132] + b'\x1c' + track3 + b'\x1c' + serial)


def main():
    ap = argparse.ArgumentParser(description='card reader / multipad stand-in on a pty')
    ap.add_argument('--link', default='/dev/ttyUSB70', help='symlink to create for the pty')
    ap.add_argument('--model', default='KSR-01', help='model name DeviceCategory knows (KSR-01, KSP-S8, KSR-06 ...)')
    ap.add_argument('--version', default='1100', help='4-digit firmware version after the model')
    ap.add_argument('--serial', default='KSR0000000001')
    ap.add_argument('--card', default='IC:9410851234567890:2812', help='KIND:PAN:YYMM or QR:code / 1D:code')
    ap.add_argument('--service-code', default=None)
    ap.add_argument('--aid', default='A0000000031010')
    ap.add_argument('--inserted', action='store_true', help='card already in the slot at start')
    ap.add_argument('--card-kind', default=None, help='E1 card-kind reply (F1) instead of the card kind, e.g. CC = credit + cash IC card')
    ap.add_argument('--insert-after', type=float, default=None,
                    help='seconds after a C6 status "DEL" until the customer inserts the card (unsolicited D6 INS)')
    ap.add_argument('--error', default=None, help='answer card requests with this 2-digit code (40 = timeout)')
    ap.add_argument('--integrity', default='00', help='C4 reply code')
    ap.add_argument('--no-key', action='store_true', help='no key: card data the VAN cannot open ("카드 복호화오류") until CA/CB inject one')
    ap.add_argument('--delay', type=float, default=0.5, help='seconds until the card is presented')
    ap.add_argument('--image-out', default=None, help='file where the S8 idle image uploaded by A9 01 + XModem-1K is kept')
    ap.add_argument('--qr-cancel', type=float, default=None, help='seconds after an A9 QR show until the pad cancels (D2 "40")')
    args = ap.parse_args()
    if args.error is not None and (len(args.error) != 2 or args.error == '00'):
        ap.error('--error takes a 2-character code other than 00')
    dev = CardReader(args)
    signal.signal(signal.SIGTERM, lambda *a: sys.exit(0))
    dev.serve()


if __name__ == '__main__':
    main()

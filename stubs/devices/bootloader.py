"""Stand-in: the bootloader of a controller that FirmwareUpdate (005) loads an Intel HEX file into.

After a reset (its start, or RESET_IDLE seconds without traffic) it sends ':' every half second until the
host talks. It answers 'V' with its version byte and '<' with '>'. It takes ':' and a record in hex (header,
data and checksum, with or without a CR or LF terminator, in blocks), checks the record's checksum and
answers the transact character per block (block=N) or per record, or '!' for a bad record. Each good
record is appended as a line to the file out=PATH, so a run can compare it with the file it sent.

    standin.py bootloader /dev/ttyUSB<n> [version=7] [transact=?] [block=0] [terminator=0] [out=PATH]
                                         [noise=N] [silent=N]

block=N     the host sends each section in blocks of N characters and waits for the transact character
            after each (blockHandshake); 0: one answer per record (recordHandshake).
terminator  1 if the host ends each record with a terminator (recordTerminator).
noise=N     record N (counting from 1) arrives corrupted once, as line noise would leave it.
silent=N    from record N on the bootloader answers nothing.
"""
import time

RESET_IDLE = 3.0
ANNOUNCE = 0.5
HEX = b"0123456789ABCDEFabcdef"


class Bootloader:
    def __init__(self, version, transact, block, terminator, out, noise, silent):
        self.version, self.transact, self.block = version, transact, block
        self.terminator, self.out, self.noise, self.silent = terminator, out, noise, silent
        self.records = 0
        self.dead = False
        self.reset()

    def reset(self):
        self.announcing = True
        self.record = None       # hex characters of the record being received
        self.last = time.monotonic()
        self.announced = 0.0

    def sections(self):
        """The lengths of the parts the host sends one after another, each split into blocks."""
        count = int(bytes(self.record[:2]), 16) if len(self.record) >= 2 else 0
        parts = [8, 2 * count, 2] if self.version < 7 else [10 + 2 * count]
        return [n for n in parts if n] + ([1] if self.terminator else [])

    def answer(self, ok):
        return b"" if self.dead else (self.transact if ok else b"!")

    def finish(self):
        """The whole record is in: check it, keep it, answer it."""
        text = bytes(c for c in self.record if c in HEX)
        self.record = None
        self.records += 1
        data = bytes.fromhex(text.decode())
        if self.records == self.noise:
            data = bytes([data[0] ^ 0x01]) + data[1:]
        ok = len(data) == data[0] + 5 and sum(data) & 0xFF == 0
        if ok and self.out:
            with open(self.out, "a") as f:
                f.write(":" + text.decode().upper() + "\n")
        return ok

    def take(self, ch):
        """One character of a record; returns the answer it earns (may be empty)."""
        self.record.append(ch)
        received, parts = len(self.record), self.sections()
        end, boundary = 0, False
        for n in parts:
            start, end = end, end + n
            if start < received <= end:
                boundary = self.block > 0 and ((received - start) % self.block == 0 or received == end)
                break
        if received < sum(parts):
            return self.answer(True) if boundary else b""
        return self.answer(self.finish())

    def receive(self, data):
        self.last = time.monotonic()
        self.announcing = False
        reply = b""
        for ch in data:
            if ch == ord(":"):
                self.record = bytearray()
                self.dead = self.dead or self.records + 1 >= self.silent > 0
            elif self.record is not None:
                reply += self.take(ch)
            elif self.dead:
                continue
            elif ch == ord("V"):
                reply += bytes([self.version])
            elif ch == ord("<"):
                reply += b">"
        return reply

    def idle(self):
        now = time.monotonic()
        if not self.announcing and now - self.last > RESET_IDLE:
            self.reset()
        if self.announcing and now - self.announced >= ANNOUNCE:
            self.announced = now
            return b":"
        return b""


def make(args):
    opts = dict(a.split("=", 1) if "=" in a else (a, "1") for a in args)
    return Bootloader(int(opts.get("version", 7)), opts.get("transact", "?").encode()[:1],
                      int(opts.get("block", 0)), opts.get("terminator", "0") == "1", opts.get("out"),
                      int(opts.get("noise", 0)), int(opts.get("silent", 0)))

"""Stand-in: MelveNix boiler controllers on a Modbus RTU bus (stands in for the KNSX, FIII and PELTARIA boilers that
MelveNixControlPro, the product libraries and CalvoTra's Modbus tester talk to).

    standin.py boiler /dev/ttyUSB<n> [modem] [ADDRESS:PRODUCT[:OPTION ...] ...]

    ADDRESS  slave address 1-247;  PRODUCT  KNSX or FIII (a master with three members, the KNSX map)
             or PELTARIA (one boiler).
    OPTION   noid: members report product ID 0;  password=XXXXXX: the settings ask for this password.
    Default: 1:KNSX.  Example: standin.py boiler /dev/ttyUSB10 1:KNSX 2:KNSX 3:PELTARIA
    modem    first answer AT commands as a Hayes modem does (echo, OK, CONNECT after ATD, ATE0/1, ATH, +++),
             and pass Modbus only while connected; an AT line after the port was reopened hangs up and
             is answered as a command (a pseudo-terminal shows no DTR drop).

Layouts are those the C# code reads (CRC16, low byte first):
  3 / 4   read holding / input registers of the DataPointInfoList map (017/019): holding 40001-40017
          (setpoints 40001-40009, clock set 40010-40017, set when the last is 1), input 30001-30207
  16      write multiple registers (holding); a write changes later reads; to address 0 all apply, no reply
  0x65 1  ping: [1, address]; to address 0 with a 32-byte address mask the lowest listed address answers
  0x65 2  ID: [2, company 20, product 20, version 10, product ID word]  (014 ReadDataMelveNixID)
  0x65 3  data log: [3, first/next, state 6] -> 42 bytes (019/017/020 ReadDataLog)
  0x65 4  settings: [4, ver, 0, start word, length, 10 reserved] -> [4, ver, slave, start, length, error,
          64 data, 10 reserved] over 512 bytes (8 blocks of 64)  (019 ReadSetting)
  other   exception 01 (illegal function); a register outside the map: exception 02; a frame whose CRC
          never matches is dropped after 0.3 s, and an unknown slave address gets no answer.
"""
import time

PRODUCTS = {
    # product: (company, product, version, product ID, members beside the master)
    "KNSX": ("CYSATOR", "KNSX", "2.05", 0x01, 3),
    "FIII": ("VELDALIX", "FIII", "2.05", 0x03, 3),
    "PELTARIA": ("Daldavan", "PELTARIA", "1.10", 0x02, 0),
}
HOLDING, INPUTS = 17, 207


def crc16(data):
    crc = 0xFFFF
    for b in data:
        crc ^= b
        for _ in range(8):
            crc = (crc >> 1) ^ 0xA001 if crc & 1 else crc >> 1
    return crc


def frame(body):
    crc = crc16(body)
    return bytes(body) + bytes([crc & 0xFF, crc >> 8])


def word(v):
    return [(v >> 8) & 0xFF, v & 0xFF]


def text(s, n):
    return list(s.encode("ascii")[:n].ljust(n, b"\0"))


class Boiler:
    """One controller: its register map, settings memory and data log."""

    def __init__(self, address, product, options=()):
        self.address = address
        self.company, self.product, self.version, self.pid, members = PRODUCTS[product]
        self.clock_offset = 0.0
        # Holding 40001-40009: heat demand, setpoint timer, setpoint F, OAR enable, OAR setpoint F,
        # OAR curve (whole F, as the control forms and settings read and write it): water at high OA, high OA,
        # water at low OA, low OA; 40010-40017 clock set.
        self.holding = [0, 0, 180, 1, 68, 140, 70, 180, 10] + [0] * 8
        inputs = [0] * INPUTS
        count = members + 1
        inputs[0:8] = [count, 4550, 16500, 17000, 15000, 4500, 0, 0]
        major, minor = (int(x) for x in self.version.split("."))
        for n in range(count):
            inputs[15 + 2 * n] = 0x8000 | (0x4000 if n == 0 else 0) | 0x1002  # Status 1: detected, master, pump, blower
            inputs[47 + 2 * n:49 + 2 * n] = [0, 1200 + 100 * n]  # runtime hours: high, low word
            inputs[95 + n] = 17000 + 50 * n                     # supply x0.01 F
            inputs[111 + n] = 15000 + 50 * n                    # return x0.01 F
            inputs[127 + 2 * n:129 + 2 * n] = [0, 340 + 10 * n]  # cycles high, low
            inputs[175 + n] = (major << 8) + minor              # firmware version
            inputs[191 + n] = 0 if n and "noid" in options else self.pid  # product ID
        self.inputs = inputs
        self.settings = bytearray((i * 7) & 0xFF for i in range(512))
        for option in options:
            if option.startswith("password="):
                self.settings[75] &= ~0x08                      # system flags 1: display skips password off
                self.settings[16:22] = option[9:].encode("ascii")[:6].ljust(6, b"\0")
        self.log = [(17, 0x1C), (0, 0x10), (140, 1), (111, 0), (0, 0x30)]  # (entry type, parameters)
        self.log_time = time.time() - 3600 * len(self.log)

    def now(self):
        return time.localtime(time.time() + self.clock_offset)

    def read_inputs(self):
        t = self.now()
        self.inputs[8:15] = [t.tm_mon - 1, t.tm_mday, t.tm_year % 100, t.tm_hour, t.tm_min, t.tm_sec,
                             (t.tm_wday + 1) % 7]
        return self.inputs

    def write_holding(self, start, values):
        self.holding[start:start + len(values)] = values
        if start + len(values) == HOLDING and self.holding[16] == 1:
            mon, day, year, hour, minute, sec = self.holding[9:15]
            when = time.mktime((2000 + year, mon + 1, day, hour, minute, sec, 0, 0, -1))
            self.clock_offset = when - time.time()
            self.holding[16] = 0

    def log_entry(self, index):
        kind, params = self.log[index]
        t = time.localtime(self.log_time + 3600 * index)
        body = [t.tm_mon - 1, t.tm_mday, t.tm_year % 100, t.tm_hour, t.tm_min, t.tm_sec, 0]
        for v in (45, 170, 45, 120, 150, 165, 180):              # OA, supply, modulation, DHW, return, header, setpoint
            body += word(v)
        body += [kind, 0x01, 0x00, 0x00, 0x02, 0x01, params, 0x10] + word(0x0007)
        return body

    def request(self, fn, data):
        """The reply data after [slave, fn], or an exception code (int)."""
        if fn in (3, 4) and len(data) == 4:
            start, count = (data[0] << 8) | data[1], (data[2] << 8) | data[3]
            regs = self.holding if fn == 3 else self.read_inputs()
            if not 1 <= count <= 125:
                return 3
            if start + count > len(regs):
                return 2
            out = [2 * count]
            for v in regs[start:start + count]:
                out += word(v)
            return out
        if fn == 16 and len(data) >= 5:
            start, count = (data[0] << 8) | data[1], (data[2] << 8) | data[3]
            if data[4] != 2 * count or len(data) != 5 + 2 * count:
                return 3
            if start + count > HOLDING:
                return 2
            self.write_holding(start, [(data[5 + 2 * i] << 8) | data[6 + 2 * i] for i in range(count)])
            return list(data[0:4])
        if fn == 0x65 and data:
            sub = data[0]
            if sub == 1:
                return [1, self.address]
            if sub == 2:
                return [2] + text(self.company, 20) + text(self.product, 20) + text(self.version, 10) + word(self.pid)
            if sub == 3 and len(data) == 8:
                index = 0 if data[1] == 0 else (data[2] << 8) | data[3]
                flags = 0 if index < len(self.log) else (1 | (2 if not self.log else 0))
                entry = self.log_entry(index) if flags == 0 else [0] * 31
                return [1, 3, flags] + word(len(self.log)) + entry + word(index + 1) + [0] * 4
            if sub == 4 and len(data) == 16:
                start, length = (data[3] << 8) | data[4], data[5]
                error = 0 if length <= 64 and start + length <= len(self.settings) else 1
                block = list(self.settings[start:start + length]) if error == 0 else []
                return [4, 1, self.address] + word(start) + [length if error == 0 else 0, error] + \
                    (block + [0] * 64)[:64] + [0] * 10
        return 1


class Bus:
    """The RTU line: frames by CRC, hands each to the addressed boiler; optionally behind a modem."""

    def __init__(self, boilers, modem):
        self.boilers = {b.address: b for b in boilers}
        self.buffer = b""
        self.last = time.time()
        self.modem = modem
        self.connected = not modem
        self.echo = True

    def receive(self, data):
        self.last = time.time()
        if self.modem and self.connected and data == b"+++":
            self.connected = False
            return b"\r\nOK\r\n"
        self.buffer += data
        if self.modem and self.buffer.startswith(b"AT"):
            # A command after the program closed and reopened the port: a modem hangs up when DTR
            # drops, which a pseudo-terminal cannot show.
            self.connected = False
        if not self.connected:
            return self.command(data)
        out = b""
        while len(self.buffer) >= 4:
            n = next((n for n in range(4, len(self.buffer) + 1)
                      if crc16(self.buffer[:n - 2]) == self.buffer[n - 2] | (self.buffer[n - 1] << 8)), 0)
            if not n:
                break
            out += self.handle(self.buffer[:n - 2])
            self.buffer = self.buffer[n:]
        return out

    def idle(self):
        # A frame not completed within 0.3 s is line noise (or a bad CRC): drop it as a device does.
        if self.buffer and time.time() - self.last > 0.3:
            self.buffer = b""
        return b""

    def handle(self, body):
        slave, fn, data = body[0], body[1], body[2:]
        if slave == 0:
            if fn == 0x65 and data[:1] == b"\x01" and len(data) == 33:
                listed = [a for a in sorted(self.boilers) if data[1 + a // 8] & (1 << (a % 8))]
                return frame([0, fn, 1, listed[0]]) if listed else b""
            for b in self.boilers.values():
                b.request(fn, data)
            return b""
        boiler = self.boilers.get(slave)
        if boiler is None:
            return b""
        reply = boiler.request(fn, data)
        if isinstance(reply, int):
            return frame([slave, fn | 0x80, reply])
        return frame([slave, fn] + reply)

    def command(self, data):
        out = data if self.echo else b""
        while b"\r" in self.buffer:
            line, self.buffer = self.buffer.split(b"\r", 1)
            line = line.strip().upper()
            if not line:
                continue
            if not line.startswith(b"AT"):
                out += b"\r\nERROR\r\n"
            elif line.startswith(b"ATD"):
                self.connected, self.buffer = True, b""
                return out + b"\r\nCONNECT 19200\r\n"
            else:
                if b"E0" in line or b"E1" in line:
                    self.echo = b"E1" in line
                out += b"\r\nOK\r\n"
        return out


def make(args):
    modem = "modem" in args
    specs = [a for a in args if a != "modem"] or ["1:KNSX"]
    boilers = []
    for spec in specs:
        address, _, product = spec.partition(":")
        product, *options = product.split(":")
        boilers.append(Boiler(int(address), (product or "KNSX").upper(), options))
    return Bus(boilers, modem)

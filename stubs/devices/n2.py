"""Stand-in: a Metasys N2 device (or several on one line) for the N2 tester (025) and LORRIRIA.N2 (023).

    standin.py n2 /dev/ttyUSB<n> [ADDRESS ...] [cos=SECONDS]

Each ADDRESS (default 100) answers with its own point table: objects 1 to 4 of the analog and binary
inputs and outputs and of the float, integer and byte internal parameters. Frames are ASCII as LORRIRIA.N2
writes them: '>' address command ... checksum CR from the master, 'A' ... checksum CR or 'N' code CR back;
the checksum is the low byte of the sum of the characters between the start character and the checksum.
Binary input 1 toggles every cos=SECONDS (default 5); each change of a point whose configuration has COS
enabled is queued and reported by Poll, the next one after a Poll with acknowledge. Warm Start makes the
device answer its next request other than Identify with N00 (device reset), as after a power cycle.
"""
import struct, time

AI, BI, AO, BO, FLOAT, INTEGER, BYTE = 1, 2, 3, 4, 5, 6, 7
OBJECTS = range(1, 5)
DEVICE_CODE = 0x10
# Error codes (N2Error): undefined command, checksum, data field (length), invalid data (unknown point).
UNDEFINED, CHECKSUM, DATA_FIELD, INVALID_DATA, RESET = 0x01, 0x02, 0x05, 0x10, 0x00
# Bits of the status bytes (023 *Status classes).
OVERRIDE, STATE = 0x02, 0x40
# Attribute widths in hex characters, by region: (width, is_float) for each attribute number.
ATTRS = {
    AI: {1: (2, 0), 2: (2, 0), 3: (8, 1), 4: (8, 1), 5: (8, 1), 6: (8, 1), 7: (8, 1), 8: (8, 1), 9: (8, 1),
         10: (8, 1), 11: (8, 1), 12: (8, 1), 13: (8, 0), 14: (8, 1)},
    AO: {1: (2, 0), 2: (2, 0), 3: (8, 1), 4: (8, 1), 5: (8, 1)},
    BI: {1: (2, 0), 2: (2, 0), 3: (4, 0), 4: (8, 0)},
    BO: {1: (2, 0), 2: (2, 0), 3: (4, 0), 4: (4, 0), 5: (4, 0), 6: (4, 0), 7: (4, 0)},
}
INTERNAL_WIDTH = {FLOAT: 8, INTEGER: 4, BYTE: 2}
# Attributes in the Read/Write Attributes (7 8 / 7 7) layouts; Read adds the status (and AO/AI value).
READ_ATTRS = {AI: [1, 2, 3, 4, 5, 6, 7, 8, 9, 11, 10, 12, 13, 14], AO: [1, 2, 3, 4, 5], BI: [1, 2, 3, 4],
              BO: [1, 2, 3, 4, 5, 6, 7]}
WRITE_ATTRS = {AI: [1, 4, 5, 6, 7, 8, 9, 11, 10, 12, 13, 14], AO: [1, 4, 5], BI: [1, 3, 4],
               BO: [1, 3, 4, 5, 6, 7]}


def checksum(text):
    return "%02X" % (sum(text.encode("ascii")) & 0xFF)


def f2h(value):
    return "%08X" % struct.unpack(">I", struct.pack(">f", value))[0]


def h2f(text):
    return struct.unpack(">f", struct.pack(">I", int(text, 16)))[0]


class Point:
    """One object: its attributes as numbers (floats as floats); attribute 2 is the status byte."""

    def __init__(self, region, number):
        self.region = region
        if region in ATTRS:
            self.attrs = {a: 0.0 if isfloat else 0 for a, (w, isfloat) in ATTRS[region].items()}
            self.attrs[1] = 0x01                     # configuration: COS enabled
        if region == AI:
            self.attrs.update({3: 100.0 + 20 * number, 5: 250.0, 8: 40.0, 9: 60.0, 10: 180.0, 11: 200.0, 12: 2.0})
        elif region == AO:
            self.attrs.update({3: 25.0 * number, 5: 100.0})
        elif region == BI:
            self.attrs.update({3: 50})
        elif region == BO:
            self.attrs.update({2: STATE if number == 1 else 0, 3: 30, 4: 30, 5: 6})
        else:
            self.status = 0
            self.value = {FLOAT: 150.0 + number, INTEGER: number, BYTE: number}[region]
        self.own = None                              # the value an override replaced

    # The value the point shows: attribute 3 for analog points, the state bit for binary ones.
    def get(self):
        if self.region in (AI, AO):
            return self.attrs[3]
        if self.region in (BI, BO):
            return 1 if self.attrs[2] & STATE else 0
        return self.value

    def put(self, value):
        if self.region in (AI, AO):
            self.attrs[3] = value
        elif self.region in (BI, BO):
            self.attrs[2] = (self.attrs[2] & ~STATE) | (STATE if value else 0)
        else:
            self.value = value

    @property
    def stat(self):
        return self.attrs[2] if self.region in ATTRS else self.status

    @stat.setter
    def stat(self, value):
        if self.region in ATTRS:
            self.attrs[2] = value
        else:
            self.status = value

    def internal_hex(self):
        width = INTERNAL_WIDTH[self.region]
        return f2h(self.value) if self.region == FLOAT else "%0*X" % (width, self.value & ((1 << 4 * width) - 1))

    def internal_parse(self, text):
        if self.region == FLOAT:
            return h2f(text)
        value = int(text, 16)
        return value - 0x10000 if self.region == INTEGER and value >= 0x8000 else value


def attr_hex(point, attr):
    width, isfloat = ATTRS[point.region][attr]
    value = point.attrs[attr]
    return f2h(value) if isfloat else "%0*X" % (width, value & ((1 << 4 * width) - 1))


def attr_parse(point, attr, text):
    width, isfloat = ATTRS[point.region][attr]
    if isfloat:
        return h2f(text)
    value = int(text, 16)
    return value - (1 << 32) if width == 8 and value >= 1 << 31 else value


class N2Error(Exception):
    def __init__(self, code):
        self.code = code


class Device:
    def __init__(self, address):
        self.address = address
        self.points = {(r, n): Point(r, n) for r in range(AI, BYTE + 1) for n in OBJECTS}
        self.cos = []                                # queued (region, object) changes
        self.reported = False                        # the head of the queue went out in a poll reply
        self.reset = False
        self.time = None

    def point(self, region, number):
        if (region, number) not in self.points:
            raise N2Error(INVALID_DATA)
        return self.points[(region, number)]

    def changed(self, point, number):
        if point.region in ATTRS and point.attrs[1] & 0x01 and (point.region, number) not in self.cos:
            self.cos.append((point.region, number))

    def poll(self, acknowledge):
        if acknowledge and self.reported and self.cos:
            self.cos.pop(0)
        self.reported = bool(self.cos)
        if not self.cos:
            return ""
        region, number = self.cos[0]
        point = self.points[(region, number)]
        body = "%02X%02X%02X" % (region, number, point.stat)
        return body + (f2h(point.attrs[3]) if region in (AI, AO) else "")

    def handle(self, text):
        """text: the characters between '>' and CR. Returns the reply body (None: no reply)."""
        if len(text) < 5 or text[-2:] != checksum(text[:-2]):
            raise N2Error(CHECKSUM)
        data = text[2:-2]
        command = data[0]
        if self.reset and command != "F":
            self.reset = False
            raise N2Error(RESET)
        if command == "F":                           # Identify
            return "%02X" % DEVICE_CODE
        if command == "0":                           # System: time, poll, warm start, status update
            sub = data[1:2]
            if sub == "0" and len(data) == 18:
                self.time = data[2:]
                return ""
            if sub in ("4", "5") and len(data) == 2:
                return self.poll(sub == "5")
            if sub == "8" and len(data) == 2:
                self.reset = True
                return ""
            if sub == "9" and len(data) == 2:
                return ""
            raise N2Error(UNDEFINED)
        if command in ("1", "2"):                    # Read / Write: region nibble, object, attribute
            region, number = int(data[1], 16), int(data[2:4], 16)
            point = self.point(region, number)
            if command == "1":
                return self.read(point, int(data[4:6], 16))
            if point.region not in ATTRS:            # an internal write has no attribute
                return self.write(point, number, 2, data[4:])
            return self.write(point, number, int(data[4:6], 16), data[6:])
        if command == "7":                           # General: override, release, attributes
            sub, region, number = data[1], int(data[2:4], 16), int(data[4:6], 16)
            point = self.point(region, number)
            if sub == "2":
                return self.override(point, number, data[6:])
            if sub == "3" and len(data) == 6:
                if point.stat & OVERRIDE:
                    point.stat &= ~OVERRIDE
                    point.put(point.own)
                    self.changed(point, number)
                return ""
            if sub == "8" and len(data) == 6 and region in READ_ATTRS:
                return "".join(attr_hex(point, a) for a in READ_ATTRS[region])
            if sub == "7" and region in WRITE_ATTRS:
                values, rest = [], data[6:]
                for a in WRITE_ATTRS[region]:
                    width = ATTRS[region][a][0]
                    values.append((a, rest[:width]))
                    rest = rest[width:]
                if rest or len(values[-1][1]) != ATTRS[region][values[-1][0]][0]:
                    raise N2Error(DATA_FIELD)
                for a, value in values:
                    point.attrs[a] = attr_parse(point, a, value)
                return ""
        raise N2Error(UNDEFINED)

    def read(self, point, attr):
        if point.region not in ATTRS:                # internal: status and value
            if attr not in (1, 2):
                raise N2Error(INVALID_DATA)
            return "%02X" % point.stat + point.internal_hex()
        if attr not in ATTRS[point.region]:
            raise N2Error(INVALID_DATA)
        if point.region in (AI, AO) and attr in (2, 3):
            return "%02X" % point.attrs[2] + f2h(point.attrs[3])
        return attr_hex(point, attr)

    def write(self, point, number, attr, value):
        if point.region not in ATTRS:
            if len(value) != INTERNAL_WIDTH[point.region]:
                raise N2Error(DATA_FIELD)
            point.put(point.internal_parse(value))
            return ""
        if attr not in ATTRS[point.region]:
            raise N2Error(INVALID_DATA)
        if not value or len(value) > ATTRS[point.region][attr][0]:
            raise N2Error(DATA_FIELD)
        point.attrs[attr] = attr_parse(point, attr, value.rjust(ATTRS[point.region][attr][0], "0"))
        if attr in (2, 3):
            self.changed(point, number)
        return ""

    def override(self, point, number, value):
        if point.region in (AI, AO):
            new = h2f(value) if len(value) == 8 else None
        elif point.region in (BI, BO):
            new = int(value, 16) if len(value) == 2 else None
        else:
            new = point.internal_parse(value) if len(value) == INTERNAL_WIDTH[point.region] else None
        if new is None:
            raise N2Error(DATA_FIELD)
        if not point.stat & OVERRIDE:
            point.own = point.get()
        point.stat |= OVERRIDE
        point.put(new)
        self.changed(point, number)
        return ""


class N2Line:
    def __init__(self, addresses, cos_period):
        self.devices = {a: Device(a) for a in addresses}
        self.buffer = b""
        self.period = cos_period
        self.next = time.monotonic() + cos_period

    def receive(self, data):
        self.buffer += data
        replies = b""
        while b"\r" in self.buffer:
            frame, self.buffer = self.buffer.split(b"\r", 1)
            start = frame.rfind(b">")
            if start < 0:
                continue
            text = frame[start + 1:].decode("ascii", "replace")
            try:
                device = self.devices.get(int(text[0:2], 16))
            except ValueError:
                continue
            if device is None:                       # another device's address: stay silent
                continue
            try:
                body = device.handle(text)
                reply = "A" + (body + checksum(body) if body else "")
            except N2Error as e:
                reply = "N%02X" % e.code
            except (ValueError, IndexError, struct.error):
                reply = "N%02X" % DATA_FIELD
            replies += (reply + "\r").encode("ascii")
        return replies

    def idle(self):
        if time.monotonic() >= self.next:
            self.next += self.period
            for device in self.devices.values():
                point = device.points[(BI, 1)]
                if not point.stat & OVERRIDE:
                    point.put(1 - point.get())
                    device.changed(point, 1)
        return b""


def make(args):
    addresses = [int(a) for a in args if a.isdigit()] or [100]
    period = float(next((a[4:] for a in args if a.startswith("cos=")), 5))
    return N2Line(addresses, period)

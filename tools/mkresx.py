#!/usr/bin/env python3
"""Writes the .resx that a form or a Properties/Resources class loads, with a blank placeholder for each
image, icon and image list it names (the tree ships no .resx and no images).

    tools/mkresx.py FILE.cs [FILE.cs ...]

For Foo.Designer.cs or Foo.cs it reads each resources.GetObject("name") with the cast before it and writes
Foo.resx beside it; an image list's ImageStream holds as many images as the file's SetKeyName lines name
for it. For Properties/Resources.Designer.cs it reads ResourceManager.GetObject/GetString and writes
Resources.resx. Strings get an empty value: give them their text by hand.
"""
import base64, os, re, struct, sys, zlib

HEAD = '''<?xml version="1.0" encoding="utf-8"?>
<root>
  <resheader name="resmimetype"><value>text/microsoft-resx</value></resheader>
  <resheader name="version"><value>2.0</value></resheader>
  <resheader name="reader"><value>System.Resources.ResXResourceReader, System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089</value></resheader>
  <resheader name="writer"><value>System.Resources.ResXResourceWriter, System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089</value></resheader>
  <assembly alias="System.Drawing" name="System.Drawing, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" />
  <assembly alias="System.Windows.Forms" name="System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" />
'''
BYTES = 'mimetype="application/x-microsoft.net.object.bytearray.base64"'


def png(w=16, h=16):
    def chunk(kind, data):
        return struct.pack(">I", len(data)) + kind + data + struct.pack(">I", zlib.crc32(kind + data) & 0xffffffff)
    raw = b"".join(b"\0" + b"\0\0\0\0" * w for _ in range(h))
    return (b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", struct.pack(">IIBBBBB", w, h, 8, 6, 0, 0, 0))
            + chunk(b"IDAT", zlib.compress(raw)) + chunk(b"IEND", b""))


def ico(w=16, h=16):
    bmp = struct.pack("<IiiHHIIiiII", 40, w, 2 * h, 1, 32, 0, 0, 0, 0, 0, 0)
    bmp += b"\0\0\0\0" * (w * h) + b"\0\0\0\0" * h  # pixels, then the AND mask (4 bytes a row for 16 wide)
    return struct.pack("<HHH", 0, 1, 1) + struct.pack("<BBBBHHII", w, h, 0, 0, 1, 32, len(bmp), 22) + bmp


def bmp_file(w, h):
    pixels = b"\xff\xff\xff" * w * h  # 24 bits, rows of w*3 bytes (w a multiple of 4)
    info = struct.pack("<IiiHHIIiiII", 40, w, h, 1, 24, 0, 0, 0, 0, 0, 0)
    return b"BM" + struct.pack("<IHHI", 14 + 40 + len(pixels), 0, 0, 54) + info + pixels


def image_list_streamer(count, size=16):
    """The BinaryFormatter form of an ImageListStreamer: its 'Data' is 'MSFt' and the run-length coded
    image list (header, then one bitmap holding the images four to a row)."""
    cols = 4
    rows = max(1, (count + cols - 1) // cols)
    plain = b"IL" + struct.pack("<HHHHHHIH4h", 0x101, count, count, cols, size, size, 0xFFFFFFFF, 0x21, -1, -1, -1, -1)
    plain += bmp_file(cols * size, rows * size)
    coded = bytearray()
    i = 0
    while i < len(plain):
        j = i
        while j < len(plain) and plain[j] == plain[i] and j - i < 255:
            j += 1
        coded += bytes([j - i, plain[i]])
        i = j
    data = b"MSFt" + bytes(coded)

    def lps(s):
        b, n, out = s.encode(), len(s.encode()), bytearray()
        while True:
            if n < 0x80:
                out.append(n)
                break
            out.append((n & 0x7f) | 0x80)
            n >>= 7
        return bytes(out) + b
    lib = "System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"
    out = b"\x00" + struct.pack("<iiii", 1, -1, 1, 0)
    out += b"\x0c" + struct.pack("<i", 2) + lps(lib)
    out += b"\x05" + struct.pack("<i", 1) + lps("System.Windows.Forms.ImageListStreamer") + struct.pack("<i", 1)
    out += lps("Data") + b"\x07" + b"\x02" + struct.pack("<i", 2)
    out += b"\x09" + struct.pack("<i", 3)
    out += b"\x0f" + struct.pack("<ii", 3, len(data)) + b"\x02" + data
    out += b"\x0b"
    return out


def entry(name, kind, count=0):
    if kind == "icon":
        return '  <data name="%s" type="System.Drawing.Icon, System.Drawing" %s>\n    <value>%s</value>\n  </data>\n' % (name, BYTES, base64.b64encode(ico()).decode())
    if kind == "image":
        return '  <data name="%s" type="System.Drawing.Bitmap, System.Drawing" %s>\n    <value>%s</value>\n  </data>\n' % (name, BYTES, base64.b64encode(png()).decode())
    if kind == "stream":
        return '  <data name="%s" mimetype="application/x-microsoft.net.object.binary.base64">\n    <value>%s</value>\n  </data>\n' % (name, base64.b64encode(image_list_streamer(count)).decode())
    return '  <data name="%s" xml:space="preserve">\n    <value></value>\n  </data>\n' % name


def kind_of(cast):
    if "Icon" in cast:
        return "icon"
    if "ImageListStreamer" in cast:
        return "stream"
    if "Image" in cast or "Bitmap" in cast:
        return "image"
    return "string"


def main():
    for path in sys.argv[1:]:
        text = open(path, encoding="utf-8-sig", errors="replace").read()
        items = {}
        if os.path.basename(path) == "Resources.Designer.cs":
            for m in re.finditer(r'ResourceManager\.Get(Object|String)\("([^"]+)"', text):
                before = text[max(0, m.start() - 400):m.start()]
                ret = re.findall(r'(?:static|public)\s+([\w.]+)\s+\w+\s*\{[^{}]*$', before)
                kind = "string" if m.group(1) == "String" else kind_of(ret[-1] if ret else "Bitmap")
                items[m.group(2)] = (kind, 0)
            out = os.path.join(os.path.dirname(path), "Resources.resx")
        else:
            for m in re.finditer(r'\(\s*\(?\s*([\w.]+)\s*\)?\s*\(?\s*resources\.GetObject\(\s*"([^"]+)"', text):
                name, kind = m.group(2), kind_of(m.group(1))
                count = 0
                if kind == "stream":
                    owner = name.rsplit(".", 1)[0]
                    count = len(re.findall(re.escape(owner) + r'\.Images\.SetKeyName\(', text)) or 1
                items[name] = (kind, count)
            base = re.sub(r'(\.Designer)?\.cs$', '', path)
            out = base + ".resx"
        with open(out, "w", encoding="utf-8") as f:
            f.write(HEAD)
            for name, (kind, count) in items.items():
                f.write(entry(name, kind, count))
            f.write("</root>\n")
        print(out, len(items))


if __name__ == "__main__":
    main()

#!/usr/bin/env python3
"""Stand-in launcher: puts a device stand-in on one end of a pseudo-terminal pair.

socat makes the pair; the program's end is linked as /dev/ttyUSB<n> (so Mono's SerialPort lists it) and
registered in Mono's registry as Windows lists a serial port (HKLM\\SYSTEM\\CurrentControlSet\\Enum\\...\\
Device Parameters\\PortName), so the project's own port lists find it. The device answers on the other end.

    standin.py DEVICE /dev/ttyUSB<n> [device arguments...]

DEVICE names a module beside this file (echo, boiler, n2, bootloader) with make(args) -> object that has
receive(bytes) -> bytes (the reply, may be empty) and, optionally, idle() -> bytes, called ten times a second.
Runs until killed; removes its link and registry entry on SIGTERM or SIGINT.
"""
import importlib, os, select, shutil, signal, subprocess, sys, termios, time, tty

REGISTRY = "/etc/mono/registry/LocalMachine/system/currentcontrolset/enum/standin"
PORTS_CLASS = "{4d36e978-e325-11ce-bfc1-08002be10318}"


def values(path, items):
    os.makedirs(path, exist_ok=True)
    with open(os.path.join(path, "values.xml"), "w") as f:
        f.write("<values>\n")
        for name, kind, text in items:
            f.write('<value name="%s"\ntype="%s">%s</value>\n' % (name, kind, text))
        f.write("</values>\n")


def register(port, device):
    key = os.path.join(REGISTRY, os.path.basename(port).lower(), "0")
    values(key, [("ClassGUID", "string", PORTS_CLASS), ("Class", "string", "Ports"),
                 ("FriendlyName", "string", "%s stand-in (%s)" % (device, port)),
                 ("Service", "string", "standin"), ("HardwareID", "string-array",
                 "<string>STANDIN\\%s</string>" % device)])
    values(os.path.join(key, "device parameters"), [("PortName", "string", port)])
    return os.path.dirname(key)


def main():
    device, port, args = sys.argv[1], sys.argv[2], sys.argv[3:]
    sys.path.insert(0, os.path.dirname(os.path.abspath(__file__)))
    dev = importlib.import_module(device).make(args)
    inner = "/tmp/standin-" + os.path.basename(port)
    for p in (port, inner):
        if os.path.lexists(p):
            os.remove(p)
    socat = subprocess.Popen(["socat", "pty,raw,echo=0,link=" + port, "pty,raw,echo=0,link=" + inner])
    while not (os.path.exists(port) and os.path.exists(inner)):
        time.sleep(0.02)
    key = register(port, device)

    def stop(*_):
        socat.terminate()
        shutil.rmtree(key, ignore_errors=True)
        sys.exit(0)
    signal.signal(signal.SIGTERM, stop)
    signal.signal(signal.SIGINT, stop)

    fd = os.open(inner, os.O_RDWR | os.O_NOCTTY)
    tty.setraw(fd)
    print("ready", port, flush=True)
    while socat.poll() is None:
        ready, _, _ = select.select([fd], [], [], 0.1)
        reply = dev.receive(os.read(fd, 4096)) if ready else (dev.idle() if hasattr(dev, "idle") else b"")
        if reply:
            os.write(fd, reply)
    stop()


if __name__ == "__main__":
    main()

"""Stand-in: a serial device that echoes every byte it receives (for the serial port and tester jobs)."""


class Echo:
    def receive(self, data):
        return data


def make(args):
    return Echo()

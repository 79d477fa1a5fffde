/* Stand-in: an LD_PRELOAD shim that lets Mono's SerialPort open a pseudo-terminal.
 * A pseudo-terminal has no modem lines, so the modem-line ioctls (TIOCMGET, TIOCMSET, TIOCMBIS,
 * TIOCMBIC) fail there with ENOTTY/EINVAL and Mono's SerialPort.Open throws. On a pseudo-terminal
 * this shim keeps the lines' state per descriptor instead and reports DSR and CTS as the stand-in's
 * side asserting them; on any other descriptor the real ioctl runs. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <stdlib.h>
#include <sys/ioctl.h>
#include <termios.h>
#include <unistd.h>
#include <stdio.h>
#include <string.h>

static int lines[1024];

static int is_pty(int fd)
{
	char name[256];
	ssize_t n;
	char path[64];
	snprintf(path, sizeof path, "/proc/self/fd/%d", fd);
	n = readlink(path, name, sizeof name - 1);
	if (n < 0)
		return 0;
	name[n] = 0;
	return strncmp(name, "/dev/pts/", 9) == 0;
}

int ioctl(int fd, unsigned long request, ...)
{
	static int (*real_ioctl)(int, unsigned long, ...);
	va_list ap;
	void *arg;
	va_start(ap, request);
	arg = va_arg(ap, void *);
	va_end(ap);
	if (!real_ioctl)
		real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
	if (fd >= 0 && fd < 1024 && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC) && is_pty(fd)) {
		int *bits = (int *)arg;
		switch (request) {
		case TIOCMGET: *bits = lines[fd] | TIOCM_DSR | TIOCM_CTS | TIOCM_CD; break;
		case TIOCMSET: lines[fd] = *bits; break;
		case TIOCMBIS: lines[fd] |= *bits; break;
		case TIOCMBIC: lines[fd] &= ~*bits; break;
		}
		return 0;
	}
	return real_ioctl(fd, request, arg);
}

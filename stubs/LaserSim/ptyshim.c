/* Mend for Mono's SerialPort on a Linux pseudo-terminal (loaded with LD_PRELOAD; see the README).
 * Mono's SerialPort.Open sets DTR and RTS through ioctl(TIOCMGET/TIOCMSET) and throws when that
 * fails; a pty has no modem lines and fails with ENOTTY. For those ioctls alone, on ENOTTY, this
 * answers "no lines set" and success. Every other call goes on to the real ioctl unchanged. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
	static int (*real_ioctl)(int, unsigned long, void *);
	va_list ap;
	void *arg;
	int result;
	va_start(ap, request);
	arg = va_arg(ap, void *);
	va_end(ap);
	if (!real_ioctl)
		real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
	result = real_ioctl(fd, request, arg);
	if (result == -1 && errno == ENOTTY && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
	{
		if (request == TIOCMGET)
			*(int *)arg = 0;
		result = 0;
	}
	return result;
}

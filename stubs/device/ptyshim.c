/* Stand-in help for the LORRATIX2 device's serial line: an LD_PRELOAD library that lets Mono's
 * SerialPort open the pseudo-terminal of the device simulator (lorratix2_sim.py). A pty has no
 * modem lines, so the ioctls that read and set them (TIOCMGET, TIOCMSET, TIOCMBIS, TIOCMBIC) fail
 * with ENOTTY or EINVAL and SerialPort.Open throws. Here those four succeed on any descriptor whose
 * own ioctl refused them, keeping the lines each call set; every other ioctl goes to the C library.
 * Build: gcc -shared -fPIC -o libptyshim.so ptyshim.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

static int linee = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*ioctl_vero)(int, unsigned long, void *);
    va_list ap;
    void *arg;
    int r;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!ioctl_vero)
        ioctl_vero = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");

    r = ioctl_vero(fd, request, arg);
    if (r == -1 && (errno == ENOTTY || errno == EINVAL)) {
        switch (request) {
        case TIOCMGET: *(int *)arg = linee; return 0;
        case TIOCMSET: linee = *(int *)arg; return 0;
        case TIOCMBIS: linee |= *(int *)arg; return 0;
        case TIOCMBIC: linee &= ~*(int *)arg; return 0;
        }
    }
    return r;
}

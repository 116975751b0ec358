/*
 * Stand-in for: a real serial port (USB-serial card reader, CAT terminal, sign pad) under Mono.
 *
 * Mono's System.IO.Ports.SerialPort sets DTR/RTS with the modem-line ioctls
 * (TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC). A pseudo-terminal refuses them with ENOTTY,
 * so SerialPort.Open() throws "Inappropriate ioctl for device" on the device stand-ins'
 * ptys. Loaded with LD_PRELOAD, this library lets exactly those ioctls succeed when the
 * fd is a pty (/dev/pts/N or /dev/ptmx) and the kernel said ENOTTY/EINVAL; everything else
 * goes to the real ioctl unchanged.
 *
 * Build:  scripts/setup.sh -> build/native/libptyserial.so  (gcc -shared -fPIC -O2 -o ... ptyserial.c -ldl)
 * Use:    LD_PRELOAD=$PWD/build/native/libptyserial.so mono WelleRex.exe
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>
#include <termios.h>

typedef int (*ioctl_fn)(int, unsigned long, ...);

/* modem lines as the pty "device" reports them; DTR/RTS follow what the program set */
static int pty_lines = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;

static int is_pty(int fd)
{
    struct stat st;
    if (fstat(fd, &st) != 0 || !S_ISCHR(st.st_mode))
        return 0;
    /* Unix98 pty slaves: majors 136-143; /dev/ptmx: 5,2 */
    unsigned int maj = major(st.st_rdev);
    return (maj >= 136 && maj <= 143) || (maj == 5 && minor(st.st_rdev) == 2);
}

int ioctl(int fd, unsigned long request, ...)
{
    static ioctl_fn real_ioctl;
    va_list ap;
    void *arg;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);

    if (!real_ioctl)
        real_ioctl = (ioctl_fn)dlsym(RTLD_NEXT, "ioctl");

    int rc = real_ioctl(fd, request, arg);
    if (rc != -1 || (errno != ENOTTY && errno != EINVAL))
        return rc;

    switch (request) {
    case TIOCMGET:
    case TIOCMSET:
    case TIOCMBIS:
    case TIOCMBIC:
        if (!is_pty(fd))
            return rc;
        break;
    default:
        return rc;
    }

    int *bits = (int *)arg;
    switch (request) {
    case TIOCMGET:
        if (bits) *bits = pty_lines;
        break;
    case TIOCMSET:
        if (bits) pty_lines = *bits | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
        break;
    case TIOCMBIS:
        if (bits) pty_lines |= *bits;
        break;
    case TIOCMBIC:
        if (bits) pty_lines &= ~*bits;
        break;
    }
    errno = 0;
    return 0;
}

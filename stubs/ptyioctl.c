/*
 * Stand-in support, not part of the program: used only with the device stand-in (device.py).
 * Mono's SerialPort.Open sets DTR and RTS with ioctl(TIOCMGET/TIOCMSET), which a pseudo-terminal
 * refuses. Preloaded with LD_PRELOAD into the Mono process, this library answers those two calls
 * itself when the real call fails with ENOTTY or EINVAL: TIOCMGET gives back what TIOCMSET last set.
 * Build: gcc -shared -fPIC -o stubs/ptyioctl.so stubs/ptyioctl.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

static int modemLines;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*realIoctl)(int, unsigned long, ...);
    va_list args;
    void *arg;
    int result;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);

    if (!realIoctl)
        realIoctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    result = realIoctl(fd, request, arg);
    if (result == -1 && (errno == ENOTTY || errno == EINVAL))
    {
        if (request == TIOCMGET)
        {
            *(int *)arg = modemLines;
            return 0;
        }
        if (request == TIOCMSET)
        {
            modemLines = *(int *)arg;
            return 0;
        }
    }
    return result;
}

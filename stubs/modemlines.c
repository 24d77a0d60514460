/* Stand-in for a serial driver's modem lines, preloaded into Mono (LD_PRELOAD), not part of the program.
 * Mono's SerialPort.Open() sets DTR and RTS with ioctl TIOCMGET/TIOCMSET, which the stand-in meter's
 * pseudo-terminal refuses with ENOTTY. Where the real call fails so, the lines are kept in a variable.
 * Build: gcc -shared -fPIC -o modemlines.so modemlines.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

static int linhas;

int ioctl(int fd, unsigned long pedido, ...)
{
    static int (*real)(int, unsigned long, void *);
    va_list args;
    va_start(args, pedido);
    void *arg = va_arg(args, void *);
    va_end(args);
    if (!real)
        real = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    int r = real(fd, pedido, arg);
    if (r == -1 && errno == ENOTTY && (pedido == TIOCMGET || pedido == TIOCMSET)) {
        if (pedido == TIOCMGET)
            *(int *)arg = linhas;
        else
            linhas = *(int *)arg;
        return 0;
    }
    return r;
}

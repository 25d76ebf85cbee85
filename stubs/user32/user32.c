/* Stand-in for Windows' user32.dll: the two calls that Localizator makes. Built with cc as
   user32.dll.so, the name under which .NET finds DllImport("user32.dll") on Linux. The program has
   one window, and setting its title prints the title on standard output. */
#include <stdint.h>
#include <stdio.h>

void *FindWindow(const uint16_t *className, const uint16_t *windowName)
{
    (void)className;
    (void)windowName;
    return (void *)1;
}

static void putUtf8(uint32_t c)
{
    if (c < 0x80) {
        putchar(c);
    } else if (c < 0x800) {
        putchar(0xC0 | c >> 6);
        putchar(0x80 | (c & 0x3F));
    } else if (c < 0x10000) {
        putchar(0xE0 | c >> 12);
        putchar(0x80 | (c >> 6 & 0x3F));
        putchar(0x80 | (c & 0x3F));
    } else {
        putchar(0xF0 | c >> 18);
        putchar(0x80 | (c >> 12 & 0x3F));
        putchar(0x80 | (c >> 6 & 0x3F));
        putchar(0x80 | (c & 0x3F));
    }
}

/* The title comes as UTF-16, as CharSet.Unicode passes it. */
int SetWindowText(void *window, const uint16_t *text)
{
    fputs("window title: ", stdout);
    for (; text != NULL && *text != 0; text++) {
        uint32_t c = *text;
        if (c >= 0xD800 && c < 0xDC00 && text[1] >= 0xDC00 && text[1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (*++text - 0xDC00);
        putUtf8(c);
    }
    putchar('\n');
    fflush(stdout);
    return window != NULL;
}

/* Stand-in for the Windows user32 functions that the configuration utility calls. No other Win32
 * windows exist here: PostMessage and SetForegroundWindow only report success. RegisterWindowMessage
 * gives the same id for the same text, from 0xC000 up. Built into libuser32.so beside the program. */
#include <stdlib.h>
#include <string.h>

static char *names[0x4000];
static unsigned int count;

unsigned int RegisterWindowMessage(const char *text)
{
    unsigned int i;
    if (text == NULL)
        return 0;
    for (i = 0; i < count; i++)
        if (strcmp(names[i], text) == 0)
            return 0xC000 + i;
    if (count == 0x4000)
        return 0;
    names[count] = strdup(text);
    return 0xC000 + count++;
}

int PostMessage(int hwnd, unsigned int msg, void *wparam, void *lparam)
{
    return 1;
}

int SetForegroundWindow(int hwnd)
{
    return 1;
}

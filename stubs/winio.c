/* Stand-in for the WinIo driver DLL (WinIo64.dll), for tests and tries on Linux only.
 * It reaches no hardware: SetPhysLong keeps each 32-bit word by its address in this
 * process's memory, and GetPhysLong gives it back (0 for a word never written). */
#include <stdint.h>
#include <stdlib.h>

struct word { uintptr_t address; uint32_t value; struct word *next; };

static struct word *words = NULL;

static struct word *find(uintptr_t address)
{
    struct word *w;
    for (w = words; w != NULL; w = w->next)
        if (w->address == address)
            return w;
    return NULL;
}

int InitializeWinIo(void)
{
    return 1;
}

int ShutdownWinIo(void)
{
    return 1;
}

int GetPhysLong(uintptr_t address, uint32_t *value)
{
    struct word *w = find(address);
    *value = w != NULL ? w->value : 0;
    return 1;
}

int SetPhysLong(uintptr_t address, uint32_t value)
{
    struct word *w = find(address);
    if (w == NULL)
    {
        w = malloc(sizeof *w);
        if (w == NULL)
            return 0;
        w->address = address;
        w->next = words;
        words = w;
    }
    w->value = value;
    return 1;
}

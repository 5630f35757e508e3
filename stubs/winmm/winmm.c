/* Stand-in for Windows' winmm.dll: only timeGetTime, which CData.GetTickCount calls.
   Milliseconds from a monotonic clock, wrapping as the real one does. */
#include <time.h>

unsigned int timeGetTime(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return (unsigned int)(ts.tv_sec * 1000ULL + ts.tv_nsec / 1000000);
}

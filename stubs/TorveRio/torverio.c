/* Stand-in for the TorveRio desktop program: a process named "torverio" that the add-in can see
   running (ThisAddIn.XEIsRunning) and nothing more. It lives until it is stopped. */
#include <unistd.h>

int main(void)
{
    for (;;)
        pause();
}

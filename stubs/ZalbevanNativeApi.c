/* Stand-in for the Zalbevan service's native library, which only exists on macOS beside the
 * running service. Its execute function prints the command it gets as one line on standard output
 * and returns 0 as the service's result. */
#include <stdio.h>

int execute(int argc, const char **argv)
{
    printf("service:");
    for (int i = 0; i < argc; i++)
        printf(" %s", argv[i]);
    printf("\n");
    fflush(stdout);
    return 0;
}

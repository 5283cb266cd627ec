/*
 * Stand-in for the Windows shell's ShellExecute (shell32.dll), built as libshell32.so beside
 * Shotoku22.exe, where mono finds it for DllImport("shell32.dll").
 * When the file exists it is started (an .exe through mono) and a value above 32 is returned;
 * otherwise 2 (file not found), as the Windows shell answers.
 */
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <strings.h>
#include <unistd.h>
#include <sys/stat.h>
#include <sys/wait.h>

intptr_t ShellExecute(void *hwnd, const char *verb, const char *file, const char *params,
                      const char *dir, int show)
{
    char path[4096];
    struct stat st;
    size_t len;
    pid_t pid;

    if (file == NULL)
        return 2;
    if (dir != NULL && *dir != '\0' && file[0] != '/')
        snprintf(path, sizeof path, "%s/%s", dir, file);
    else
        snprintf(path, sizeof path, "%s", file);
    if (stat(path, &st) != 0)
        return 2;

    pid = fork();
    if (pid < 0)
        return 2;
    if (pid == 0) {
        /* 孫プロセスで起動し、子はすぐ終わるので待ち合わせは要りません。 */
        if (fork() == 0) {
            len = strlen(path);
            if (len > 4 && strcasecmp(path + len - 4, ".exe") == 0)
                execlp("mono", "mono", path, params, (char *)NULL);
            else
                execl(path, path, params, (char *)NULL);
            _exit(127);
        }
        _exit(0);
    }
    waitpid(pid, NULL, 0);
    return 42;
}

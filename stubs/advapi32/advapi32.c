/*
 * Stand-in for the three registry calls of advapi32 (the Windows API) that SyreZa.RegistryMonitor
 * makes, working on Mono's registry folders: HKEY_CURRENT_USER is ~/.mono/registry/CurrentUser,
 * HKEY_LOCAL_MACHINE is /etc/mono/registry/LocalMachine, and a key is the lower-cased folder below.
 * RegNotifyChangeKeyValue arms a one-shot inotify watch of the key (and its subtree when asked)
 * that sets the given managed event once a change has settled; RegCloseKey ends it.
 * The event is set through Mono's embedding API, looked up in the running process.
 * Built by the library's build as libadvapi32.so.
 */
#include <ctype.h>
#include <dirent.h>
#include <dlfcn.h>
#include <limits.h>
#include <poll.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/inotify.h>
#include <sys/stat.h>
#include <unistd.h>

#define ERROR_SUCCESS 0
#define ERROR_FILE_NOT_FOUND 2
#define ERROR_KEY_DELETED 0x3FA

#define WATCH_MASK (IN_CLOSE_WRITE | IN_CREATE | IN_DELETE | IN_MOVED_FROM | IN_MOVED_TO | IN_DELETE_SELF)
#define QUIET_MS 300

struct watch;

typedef struct key {
    char path[PATH_MAX];
    struct watch *watch;
} key;

typedef struct watch {
    int fd;
    void *event;
    int cancelled;
    key *owner;
} watch;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static int is_dir(const char *path)
{
    struct stat st;
    return stat(path, &st) == 0 && S_ISDIR(st.st_mode);
}

static int hive_folder(void *hive, char *path)
{
    uint32_t id = (uint32_t)(uintptr_t)hive;
    if (id == 0x80000001u) {
        const char *home = getenv("HOME");
        snprintf(path, PATH_MAX, "%s/.mono/registry/CurrentUser", home ? home : "");
        return 1;
    }
    if (id == 0x80000002u) {
        snprintf(path, PATH_MAX, "/etc/mono/registry/LocalMachine");
        return 1;
    }
    return 0;
}

int RegOpenKeyEx(void *hKey, const char *subKey, int options, int samDesired, void **phkResult)
{
    char path[PATH_MAX];
    size_t length;
    key *k;

    *phkResult = NULL;
    if (!hive_folder(hKey, path))
        return ERROR_FILE_NOT_FOUND;
    length = strlen(path);
    if (subKey && *subKey && length + 1 + strlen(subKey) < PATH_MAX) {
        path[length++] = '/';
        for (; *subKey; subKey++)
            path[length++] = *subKey == '\\' ? '/' : (char)tolower((unsigned char)*subKey);
        path[length] = '\0';
    }
    if (!is_dir(path))
        return ERROR_FILE_NOT_FOUND;

    k = calloc(1, sizeof(key));
    strcpy(k->path, path);
    *phkResult = k;
    return ERROR_SUCCESS;
}

static void add_watches(int fd, const char *path, int subtree)
{
    DIR *dir;
    struct dirent *entry;
    char child[PATH_MAX];

    inotify_add_watch(fd, path, WATCH_MASK);
    if (!subtree || !(dir = opendir(path)))
        return;
    while ((entry = readdir(dir))) {
        if (strcmp(entry->d_name, ".") && strcmp(entry->d_name, "..")) {
            snprintf(child, PATH_MAX, "%s/%s", path, entry->d_name);
            if (is_dir(child))
                add_watches(fd, child, 1);
        }
    }
    closedir(dir);
}

/* Calls System.Threading.NativeEventCalls.SetEvent_internal(handle) in the running Mono. */
static void set_event(void *handle)
{
    void *(*get_root_domain)(void) = dlsym(RTLD_DEFAULT, "mono_get_root_domain");
    void *(*thread_attach)(void *) = dlsym(RTLD_DEFAULT, "mono_thread_attach");
    void (*thread_detach)(void *) = dlsym(RTLD_DEFAULT, "mono_thread_detach");
    void *(*get_corlib)(void) = dlsym(RTLD_DEFAULT, "mono_get_corlib");
    void *(*class_from_name)(void *, const char *, const char *) = dlsym(RTLD_DEFAULT, "mono_class_from_name");
    void *(*method_from_name)(void *, const char *, int) = dlsym(RTLD_DEFAULT, "mono_class_get_method_from_name");
    void *(*runtime_invoke)(void *, void *, void **, void **) = dlsym(RTLD_DEFAULT, "mono_runtime_invoke");
    void *thread, *klass, *method, *args[1], *exception = NULL;

    if (!get_root_domain || !thread_attach || !get_corlib || !class_from_name || !method_from_name || !runtime_invoke)
        return;
    thread = thread_attach(get_root_domain());
    klass = class_from_name(get_corlib(), "System.Threading", "NativeEventCalls");
    method = klass ? method_from_name(klass, "SetEvent_internal", 1) : NULL;
    if (method) {
        args[0] = &handle;
        runtime_invoke(method, NULL, args, &exception);
    }
    if (thread_detach)
        thread_detach(thread);
}

/* Waits for a change, then for a quiet spell, since one save makes several events. */
static void *watch_thread(void *arg)
{
    watch *w = arg;
    char buffer[4096];
    struct pollfd pfd = { w->fd, POLLIN, 0 };
    int changed = 0, cancelled;

    for (;;) {
        int ready = poll(&pfd, 1, changed ? QUIET_MS : 200);
        pthread_mutex_lock(&lock);
        cancelled = w->cancelled;
        pthread_mutex_unlock(&lock);
        if (cancelled)
            break;
        if (ready > 0) {
            if (read(w->fd, buffer, sizeof(buffer)) > 0)
                changed = 1;
        } else if (ready == 0 && changed) {
            break;
        }
    }
    close(w->fd);

    pthread_mutex_lock(&lock);
    cancelled = w->cancelled;
    if (w->owner)
        w->owner->watch = NULL;
    pthread_mutex_unlock(&lock);
    if (!cancelled)
        set_event(w->event);
    free(w);
    return NULL;
}

static void cancel_watch(key *k)
{
    if (k->watch) {
        k->watch->cancelled = 1;
        k->watch->owner = NULL;
        k->watch = NULL;
    }
}

int RegNotifyChangeKeyValue(void *hKey, int bWatchSubtree, int dwNotifyFilter, void *hEvent, int fAsynchronous)
{
    key *k = hKey;
    watch *w;
    pthread_t thread;

    if (!is_dir(k->path))
        return ERROR_KEY_DELETED;

    w = calloc(1, sizeof(watch));
    w->fd = inotify_init1(IN_CLOEXEC);
    w->event = hEvent;
    w->owner = k;
    add_watches(w->fd, k->path, bWatchSubtree);

    pthread_mutex_lock(&lock);
    cancel_watch(k);
    k->watch = w;
    pthread_mutex_unlock(&lock);

    pthread_create(&thread, NULL, watch_thread, w);
    pthread_detach(thread);
    return ERROR_SUCCESS;
}

int RegCloseKey(void *hKey)
{
    key *k = hKey;
    if (!k)
        return ERROR_SUCCESS;
    pthread_mutex_lock(&lock);
    cancel_watch(k);
    pthread_mutex_unlock(&lock);
    free(k);
    return ERROR_SUCCESS;
}

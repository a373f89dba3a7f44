/* Stand-in for the VR SDK's native plug-in Plugin_20: the phone's orientation is whatever the host
   last set with set_q, and with no renderer the warp thread and textures do nothing real. */
#include <sys/syscall.h>
#include <unistd.h>

static float s_q[4] = { 0.0f, 0.0f, 0.0f, 1.0f };
static void (*s_callback)(void);
static int s_texName;

void Plugin20RegisterPlugin(void) {}
void init(void) {}
void StartVRWarpThread(void) {}
void ShutDownVRWarpThread(void) {}

/* The phone's sensor, set by the host. */
void set_q(float x, float y, float z, float w)
{
    s_q[0] = x; s_q[1] = y; s_q[2] = z; s_q[3] = w;
}

void get_q(float *x, float *y, float *z, float *w)
{
    *x = s_q[0]; *y = s_q[1]; *z = s_q[2]; *w = s_q[3];
}

void SetRenderThreadCallback(void (*callback)(void)) { s_callback = callback; }

/* What GL.IssuePluginEvent calls: runs the kept callback. */
void UnityRenderEvent(int eventID)
{
    (void)eventID;
    if (s_callback) s_callback();
}

int get_tid(void) { return (int)syscall(SYS_gettid); }
int get_pid(void) { return (int)getpid(); }
int GenGLTexName(void) { return ++s_texName; }

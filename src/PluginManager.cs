/*
 * Bridges to the native Plugin_20 library and runs queued delegates from a callback handed to it.
 * The first RunOnRenderThread call records the script thread id, passes RenderCallback to
 * SetRenderThreadCallback, and starts a coroutine on a new object that issues plug-in event 0 at
 * the end of each frame. Every call then adds its delegate to callback_lst. RenderCallback runs
 * and clears that queue under the same lock, and attaches to the Android JNI when it runs on a
 * thread other than the script thread.
 */
using UnityEngine;
using System.Collections;
using System.Runtime.InteropServices;
using System.Collections.Generic;

public class PluginManager 
{
	#region dll函数声明
    [DllImport("Plugin_20")]
    public static extern void Plugin20RegisterPlugin();
    
    //线程thread_thread_callback函数注册
    [DllImport("Plugin_20")]
    protected static extern void SetRenderThreadCallback(thread_thread_callback callback);
    [DllImport("Plugin_20")]
    public static extern int get_tid();
    [DllImport("Plugin_20")]
    public static extern int get_pid();
    [DllImport("Plugin_20")]
    public static extern int GenGLTexName();
    
    [DllImport("Plugin_20")]
    public static extern void StartVRWarpThread();
    [DllImport("Plugin_20")]
    public static extern void ShutDownVRWarpThread();
    [DllImport("Plugin_20")]
    public static extern void init();
    
    [DllImport("Plugin_20")]
    public static extern void get_q(ref float x, ref float y, ref float z, ref float w);
    #endregion
    public delegate void thread_thread_callback();
    protected static List<thread_thread_callback> callback_lst = new List<thread_thread_callback>();
    
    protected static bool bInited = false;
    // The plug-in keeps this delegate, so a field holds it for the collector to leave alone.
    protected static thread_thread_callback s_renderCallback = RenderCallback;
    
    //TID号
    protected static int script_tid = 0;
    protected static int render_tid = 0;
    /// <summary>
    /// Setup runs once, on the first call, and later calls only queue the delegate.
    /// </summary>
    public static void RunOnRenderThread(thread_thread_callback call)
    {
        if (!bInited)
        {
            script_tid = PluginManager.get_tid();
            Debug.Log("script thread tid = " + script_tid);
            
            SetRenderThreadCallback(s_renderCallback);
            
            GameObject go = new GameObject("PluginManager");
            MonoBehaviour mb = go.AddComponent<PluginEventer>();
            mb.StartCoroutine(LoopEventer());
            bInited = true;
        }
        lock (callback_lst)
        {
            callback_lst.Add(call);            
        }
    }
    // The engine adds no bare MonoBehaviour, so the coroutine runs on this empty script.
    protected class PluginEventer : MonoBehaviour { }
    /// <summary>
    /// Loops for as long as the PluginManager object and its PluginEventer live, issuing event 0
    /// once per frame after the frame ends.
    /// </summary>
    protected static IEnumerator LoopEventer()
    {
        while (true)
        {
            yield return new WaitForEndOfFrame();
            GL.IssuePluginEvent(0);
        }
    }
    protected static void RenderCallback()
    {
        // An empty queue returns before taking the lock.
        if (callback_lst.Count <= 0)
        {
            return;
        }
        lock (callback_lst)
        {
            render_tid = get_tid();
            // Attach and detach are paired around the whole batch, and both depend on the same
            // thread-id comparison.
            if (PluginManager.render_tid != PluginManager.script_tid)
            {
                AndroidJNI.AttachCurrentThread();   //很重要很重要：非unity主线程的所有线程，都需要调用【AndroidJNI.AttachCurrentThread()】来注册，否者运行几次就会crash
            }
            foreach (thread_thread_callback call in callback_lst)
            {
                call();
            }
            // Clearing after the run makes each queued delegate run once.
            callback_lst.Clear();
            if (PluginManager.render_tid != PluginManager.script_tid)
            {
                AndroidJNI.DetachCurrentThread();
            }
        }
    }
}

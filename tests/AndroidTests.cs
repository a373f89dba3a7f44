using UnityEngine;
using Xunit;

public class AndroidTests : SceneTest
{
    [Fact]
    public void GyroOnThePhoneTurnsTheHead()
    {
        Application.platform = RuntimePlatform.Android;
        Engine.Load(1);
        // The sensor's x and y are swapped into the engine's frame, then turned 90 degrees about X.
        Program.set_q(0.7071f, 0.0f, 0.0f, 0.7071f);
        Play(2 / 60.0f);
        VFGyro gyro = VFGyro.Find();
        // Quaternions are given as (x, y, z, w), so 0.7071 in x and w is a 90-degree turn about X.
        // After the axis swap and the extra turn, the head looks along -X.
        Near(new Vector3(-1.0f, 0.0f, 0.0f), gyro.transform.forward);

        gyro._y = 30.0f;
        // This is a 90-degree turn about -Y. With _y set to 30, the expected forward (-0.5, 0,
        // 0.866) is (−sin 30, 0, cos 30): 30 degrees off +Z toward -X.
        Program.set_q(0.0f, -0.7071f, 0.0f, 0.7071f);
        Play(1 / 60.0f);
        Near(new Vector3(-0.5f, 0.0f, 0.866f), gyro.transform.forward);
        // The neck looks the same way as the gyro after the same frame.
        Near(gyro.transform.forward, GameObject.Find("neck").transform.forward);
    }

    [Fact]
    public void PhoneWindowIsSetAtStartAndAfterPause()
    {
        Application.platform = RuntimePlatform.Android;
        string start = Log(() => Engine.Load(0));
        Assert.Contains("full screen on", start);
        Assert.Contains("screen lock off", start);

        string paused = Log(() => Engine.Send("OnApplicationPause", true));
        Assert.Contains("full screen off", paused);
        // A pause only turns full screen off and must not switch it back on in the same call.
        Assert.DoesNotContain("full screen on", paused);

        string resumed = Log(() => Engine.Send("OnApplicationPause", false));
        Assert.Contains("full screen on", resumed);
        Assert.Contains("screen lock off", resumed);
    }

    [Theory]
    [InlineData(RuntimePlatform.Android, true)]
    [InlineData(RuntimePlatform.LinuxPlayer, false)]
    public void BackKeyInTheMenuQuitsOnThePhoneOnly(RuntimePlatform platform, bool quits)
    {
        Application.platform = platform;
        Engine.Load(0);
        Play(1 / 60.0f);
        // Escape is the key Unity reports for the Android back button.
        Engine.Keys.Add(KeyCode.Escape);
        Play(1 / 60.0f);
        Assert.Equal(quits, Engine.Quitting);
    }

    [Fact]
    public void RenderThreadQueueRunsEachCallbackOnceAfterTheFrame()
    {
        int runs = 0;
        PluginManager.RunOnRenderThread(() => runs++);
        // Queuing does not run the callback at once. It runs after the first frame and is then
        // gone, so a second frame leaves the count at 1.
        Assert.Equal(0, runs);
        Play(1 / 60.0f);
        Assert.Equal(1, runs);
        Play(1 / 60.0f);
        Assert.Equal(1, runs);
    }
}

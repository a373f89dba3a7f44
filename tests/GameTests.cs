/*
 * Plays the menu and game scenes frame by frame and checks the gameplay. This covers the gaze
 * button, scene changes through a loading scene, mouse head control, and the enemy's chase,
 * charge, death and revival. It also covers drops on a hit, freezing, and the coin, rotator, FPS
 * counter and waypoints. Input goes in through Engine.Axes and time through Play, which always
 * counts seconds × 60 frames, or through single Engine.Frame calls. Engine.DeltaTime sets how much
 * game time each frame stands for. Drops is a helper shared by the hurt test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : SceneTest
{
    [Fact]
    public void MenuStartsVisibleInLandscapeAndNeverSleeps()
    {
        Engine.Load(0);
        Play(1 / 60.0f);
        Near(Vector3.zero, GameObject.Find("MenuPage").transform.localPosition);
        Assert.True(Find<MeshRenderer>("target_off").enabled);
        Assert.False(Find<MeshRenderer>("target_on").enabled);
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
    }

    [Fact]
    public void GazeOnTheButtonStartsTheGame()
    {
        Engine.Load(0);
        Play(2 / 60.0f);
        ParticleSystem particles = Find<ParticleSystem>("button_Particle");
        // -27 on Mouse X turns the head onto the start button. The opposite amount turns it back
        // off.
        Engine.Axes["Mouse X"] = -27.0f;
        Play(1.0f);
        Assert.True(Find<MeshRenderer>("target_on").enabled);

        // Looking off onto nothing resets the gaze timer.
        Engine.Axes["Mouse X"] = 27.0f;
        Play(2 / 60.0f);
        Assert.True(Find<MeshRenderer>("target_off").enabled);
        Engine.Axes["Mouse X"] = -27.0f;
        Play(1.4f);
        Assert.False(particles.isPlaying);
        // The gaze must hold about 1.5 s. The particles are not playing after 84 frames but are
        // after 96. The Player appears only 12 frames later, with the game scene.
        Play(0.2f);
        Assert.True(particles.isPlaying);
        Assert.Null(GameObject.Find("Player"));
        Play(0.2f);
        Assert.NotNull(GameObject.Find("Player"));
    }

    [Fact]
    public void SceneUtilsLoadsTheLoadingSceneThenTheNext()
    {
        Engine.Load(1);
        // Game is the target and Menu stands in as the loading scene. The menu's start button
        // shows first, with no player, and ChangeNextScene then brings up the game.
        SceneUtils.GetInstance().ChangeSceneWithLoading((int)SceneConst.SceneIndex.Game, (int)SceneConst.SceneIndex.Menu);
        Play(1 / 60.0f);
        Assert.NotNull(GameObject.Find("molButton_StartGame"));
        Assert.Null(GameObject.Find("Player"));

        SceneUtils.GetInstance().ChangeNextScene();
        Play(1 / 60.0f);
        Assert.NotNull(GameObject.Find("Player"));
    }

    [Fact]
    public void MouseTurnsTheHeadOffThePhone()
    {
        Engine.Load(1);
        Play(2 / 60.0f);
        Engine.Axes["Mouse X"] = 30.0f;
        Play(1 / 60.0f);
        VFGyro gyro = VFGyro.Find();
        // 30 on Mouse X in one frame turns the head 30 degrees right, so forward becomes (sin 30,
        // 0, cos 30) = (0.5, 0, 0.866).
        Near(new Vector3(0.5f, 0.0f, 0.866f), gyro.transform.forward);
        Near(gyro.transform.forward, GameObject.Find("neck").transform.forward);
        gyro.CurrentAsPivot();
        // After CurrentAsPivot, _y holds the 30-degree yaw, to three decimals.
        Assert.Equal(30.0f, gyro._y, 3);

        int calls = 0;
        VFGyro.OnGyroChanged callback = state => calls++;
        VFGyro.RegisterCallback(callback);
        // The same delegate is registered twice, yet the count of 4 below shows it is called only
        // once per point.
        VFGyro.RegisterCallback(callback);
        Play(1 / 60.0f);
        // Once in each of FixedUpdate, Update, LateUpdate and the frame's end.
        Assert.Equal(4, calls);
        VFGyro.UnRegisterCallback(callback);
        Play(1 / 60.0f);
        Assert.Equal(4, calls);
    }

    [Fact]
    public void EnemyChargesThePlayerForHealthAndGold()
    {
        // At a low frame rate, as on a slow phone.
        Engine.DeltaTime = 1 / 30.0f;
        Engine.Load(1);
        Play(1 / 60.0f);
        Yblack enemy = Find<Yblack>("Yblack");
        Vector3 spawn = enemy.transform.position;
        // Turning the enemy 90 degrees about Y makes it face +X, so its run can be checked against
        // transform.forward.
        enemy.transform.rotation = Quaternion.Euler(0.0f, 90.0f, 0.0f);
        enemy.StartMove();
        Assert.True(enemy.IsVisible);
        Play(1 / 60.0f);
        // It runs the way it faces, 5 units a second.
        Near(spawn + enemy.transform.forward * (5.0f / 30.0f), enemy.transform.position);

        // A charge comes at random, about once in 200 frames.
        for (int frame = 0; frame < 10000 && enemy.m_manager.GetCurrentState() != 2; frame++)
        {
            Engine.Frame();
        }
        Vector3 start = enemy.transform.position;
        // The charge runs 60 units a second.
        Engine.Frame();
        // At 1/30 s a frame and 60 units a second, one charge frame covers 60 / 30 = 2 units.
        Assert.Equal(2.0f, Vector3.Distance(start, enemy.transform.position), 3);
        // The frame rate drops further while it charges and comes back.
        Engine.DeltaTime = 1 / 15.0f;
        Player player = InstanceManager.GetInstance().m_player;
        string log = Log(() =>
        {
            // At most 600 frames, 40 s at 1/15 s each, wait for the charge to end.
            for (int frame = 0; frame < 600 && enemy.m_manager.GetCurrentState() == 2; frame++)
            {
                Engine.Frame();
            }
        });
        Assert.Equal(0, enemy.m_manager.GetCurrentState());
        Assert.True(Vector3.Distance(start, enemy.transform.position) <= 1.0f);
        Assert.InRange(player.m_hp, 90.0f, 98.0f);
        Assert.InRange(InstanceManager.GetInstance().m_gold, 90, 98);
        // Which hit sound plays depends on the damage: more than 95 health left means the light
        // hit.
        Assert.Contains(player.m_hp > 95.0f ? "plays player_hit_light" : "plays player_hit_heavy", log);
        Assert.True(Find<ParticleSystem>("Parti_PlayerHurt").isPlaying);
    }

    [Fact]
    public void EnemyDiesAndRisesAgain()
    {
        Engine.Load(1);
        Play(1 / 60.0f);
        Yblack enemy = Find<Yblack>("Yblack");
        enemy.StartMove();
        // Hurting by the full HP switches to state 1 at once. One frame later it is state 3, with
        // the collider off and the coin particles playing.
        enemy.Hurt(enemy.HP);
        Assert.Equal(1, enemy.m_manager.GetCurrentState());
        Play(1 / 60.0f);
        Assert.Equal(3, enemy.m_manager.GetCurrentState());
        Assert.False(enemy.Y_collider.enabled);
        Assert.True(enemy.ParticleCoin.isPlaying);

        // A hit while dead leaves the state unchanged and HP at 0.
        enemy.Hurt(10.0f);
        Assert.Equal(3, enemy.m_manager.GetCurrentState());
        Assert.Equal(0.0f, enemy.HP);

        // One second of fall, then ten on the ground.
        Play(10.9f);
        Assert.Equal(3, enemy.m_manager.GetCurrentState());
        // After 666 frames, 11.1 s in all, the enemy is in state 4 and rising, with its collider
        // back on and the coins stopped.
        Play(0.2f);
        Assert.Equal(4, enemy.m_manager.GetCurrentState());
        Assert.True(enemy.Y_collider.enabled);
        Assert.False(enemy.ParticleCoin.isPlaying);
        // Two seconds of the fall played backwards at half speed.
        Play(1.7f);
        Assert.Equal(4, enemy.m_manager.GetCurrentState());
        // After 1.7 s of rising, the rise must end within 30 more frames. It returns to state 0
        // with HP reset to 500.
        for (int frame = 0; frame < 30 && enemy.m_manager.GetCurrentState() == 4; frame++)
        {
            Engine.Frame();
        }
        Assert.Equal(0, enemy.m_manager.GetCurrentState());
        Assert.Equal(500.0f, enemy.HP);
    }

    // Hurts the enemy until the hit drops something, and gives the names of what lies in the scene.
    static string[] Drops(Yblack enemy)
    {
        // Stops after 100 hits, or as soon as any object carries the "(Clone)" suffix that
        // Instantiate adds to every clone's name.
        for (int hit = 0; hit < 100 && !Engine.Objects.Any(o => o.name.EndsWith("(Clone)")); hit++)
        {
            enemy.Hurt(1.0f);
            Engine.Frame();
        }
        return Engine.Objects.Select(o => o.name).Where(n => n.EndsWith("(Clone)")).ToArray();
    }

    [Fact]
    public void HurtDropsByDistanceAndFreezeRunsOut()
    {
        Engine.Load(1);
        Play(1 / 60.0f);
        Yblack enemy = Find<Yblack>("Yblack");
        // At the spawn point, one hit drops exactly one item: a coin or one of three guns.
        string drop = Assert.Single(Drops(enemy));
        Assert.Contains(drop, new[] { "Coin(Clone)", "Gun1(Clone)", "Gun2(Clone)", "Gun3(Clone)" });

        Engine.Load(1);
        enemy = Find<Yblack>("Yblack");
        // Placed 10 units along Z, the drop is a coin pile instead. It lies at y = -3, within 2
        // units of x = 0.
        enemy.transform.position = new Vector3(0.0f, 0.0f, 10.0f);
        Assert.Equal("Coins(Clone)", Assert.Single(Drops(enemy)));
        Vector3 pile = GameObject.Find("Coins(Clone)").transform.position;
        Assert.Equal(-3.0f, pile.y);
        Assert.InRange(pile.x, -2.0f, 2.0f);

        // Freezing for 0.5 s: the enemy is still frozen at 0.25 s, and free at 0.55 s with the
        // timer back at 0.
        enemy.Fraze(0.5f);
        Play(0.25f);
        Assert.True(enemy.m_fraze);
        Play(0.3f);
        Assert.False(enemy.m_fraze);
        Assert.Equal(0.0f, enemy.m_frazeTime);
    }

    [Fact]
    public void CoinsRotatorFpsAndWayPointsRun()
    {
        Engine.Load(1);
        Play(1 / 60.0f);
        // Copies the hurt state's coin object, which is removed about 10 s later.
        GameObject coin = (GameObject)Object.Instantiate(Find<YBlackFSMHurtState>("Yblack").m_coin, Vector3.zero, Quaternion.identity);
        Transform rotator = GameObject.Find("Rotator").transform;
        Quaternion turn = rotator.rotation;
        Play(2.9f);
        Assert.NotEqual(turn, rotator.rotation);
        Assert.False(coin == null);
        // At 60 frames a second, the FPS text reads 60.00.
        Assert.Equal("60.00", Find<TextMesh>("FPS").text);
        Play(7.2f);
        // After 10.1 s in all, the coin has been destroyed and compares equal to null.
        Assert.True(coin == null);

        string log = Log(() => Engine.Send("OnDrawGizmos"));
        // Counts DrawLine entries in the log: exactly two are drawn when OnDrawGizmos is sent.
        Assert.Equal(2, log.Split("Gizmos.DrawLine").Length - 1);
    }
}

using UnityEngine;
using Xunit;

public class FsmTests : SceneTest
{
    [Fact]
    public void ChangeStateEndsTheOldStateAndStartsTheNewOne()
    {
        Engine.Load(0);
        Play(1 / 60.0f);
        PageManager pages = Find<PageManager>("MenuSceneController");
        Transform root = GameObject.Find("MenuPage").transform;
        // MenuPage.StartState selects its own page again, and that change does nothing.
        Assert.Equal(0, pages.GetCurrentState());

        pages.ChangeState(1);
        Assert.Equal(1, pages.GetCurrentState());
        // Leaving page 0 moves the menu page up to y = 10000, out of view. Changing back puts it
        // at the origin again.
        Assert.Equal(10000.0f, root.localPosition.y);

        pages.ChangeState(0);
        Near(Vector3.zero, root.localPosition);
    }

    [Fact]
    public void EnemyStartsAvailableAndPauseStopsItsStates()
    {
        Engine.Load(1);
        Play(1 / 60.0f);
        Yblack enemy = Find<Yblack>("Yblack");
        Assert.True(enemy.IsAvaviable());

        enemy.StartMove();
        Assert.False(enemy.IsAvaviable());
        enemy.PauseFSM();
        Vector3 position = enemy.transform.position;
        // Thirty frames with the state machine paused leave the position exactly as it was.
        Play(0.5f);
        Assert.Equal(position, enemy.transform.position);

        enemy.ResumeFSM();
        Play(1 / 60.0f);
        Assert.NotEqual(position, enemy.transform.position);
    }
}

using UnityEngine;
using Xunit;

public class SmokeTests
{
    [Fact]
    public void StartLoadsToTheMainScreen()
    {
        Play.Start();
        Assert.True(GameObject.Find("BtnTouchStart") != null);
        Assert.Null(EngineLoop.LastException);
        Play.Type("click BtnTouchStart");
        Assert.Equal(GAMESTATE.WorldMap, GameManager.Instance.m_CrruntUI.m_GameState);
    }
}

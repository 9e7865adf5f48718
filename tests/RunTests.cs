/*
 * Plays runs after StartGame using typed commands: mouse drags, touches of named objects, falls
 * and waits. It checks stage spawning, crystals, ball speed, the death and fall endings, the
 * NewGame reload and the moving obstacles. The checks read object positions, saved values and the
 * printed screen.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RunTests : GameTest
{
    [Fact]
    public void StartGameSpawnsStagesAheadWithoutRepeats()
    {
        Run("click GameManager StartGame", "wait 5");
        Assert.True(Shown("GameUI"));
        Assert.False(Shown("MenuUI"));
        Assert.True(int.Parse(The<Text>("Score").text) > 0);
        var stages = Engine.Find("GameManager")[0].GetComponentsInChildren<Stage>();
        // After five seconds there are 25 Stage children, and the last one is more than 100 units
        // ahead of the ball. No stage name equals either of the two stages before it.
        Assert.Equal(25, stages.Length);
        Assert.True(stages.Last().transform.position.z > The<Transform>("Player").position.z + 100f);
        for (int i = 2; i < stages.Length; i++)
        {
            Assert.NotEqual(stages[i - 1].name, stages[i].name);
            Assert.NotEqual(stages[i - 2].name, stages[i].name);
        }
    }

    [Fact]
    public void StartedGameHasCrystalsOnSomeBlocksOnly()
    {
        Run("click GameManager StartGame");
        GameObject[] crystals = Engine.Find("Crystal(Clone)");
        Assert.NotEmpty(crystals);
        Assert.All(crystals, c => Assert.NotNull(c.transform.parent.GetComponent<CrystalSpawner>()));
        // Each crystal sits one unit above its parent block. Since only some blocks get one, the
        // test expects fewer crystals than blocks.
        Assert.All(crystals, c => Assert.Equal(c.transform.parent.position + Vector3.up, c.transform.position));
        Assert.True(crystals.Length < Engine.Find("Block").Length);
    }

    [Fact]
    public void BallSpeedsUpToTenFollowsTheDragAndSpeedPadsBoostIt()
    {
        Run("click GameManager StartGame", "mouse 100");
        float x = The<Transform>("Player").position.x;
        Run("mouse 600", "release");
        // Dragging from x 100 to 600 covers 500 pixels. Scaled by 6/720, the ball moves about
        // 4.167 units sideways, checked to three decimals.
        Assert.Equal(x + 6f * 500f / 720f, The<Transform>("Player").position.x, 3);
        Run("touch SpeedPad");
        // Right after the pad the speed lies between 9.6 and 9.61. Twenty more seconds bring it up
        // to the cap of 10.
        Assert.InRange(The<Player>("Player").speed, 9.6f, 9.61f);
        Run("wait 20");
        Assert.InRange(The<Player>("Player").speed, 10f, 10.0005f);
    }

    [Fact]
    public void CrystalPickedUpCountsAndSpawnsItsEffect()
    {
        Run("click GameManager StartGame");
        int before = Engine.Find("Crystal(Clone)").Length;
        Assert.Contains("CrystalsInGame: 1", Run("touch Crystal(Clone)"));
        Assert.Equal(before - 1, Engine.Find("Crystal(Clone)").Length);
        Assert.Single(Engine.Find("CrystalEffect(Clone)"));
    }

    [Fact]
    public void DeathObstacleEndsTheRunBanksCrystalsAndKeepsTheHighScore()
    {
        Run("click GameManager StartGame", "touch Crystal(Clone)", "wait 3");
        float z = The<Transform>("Player").position.z;
        Run("touch Spike");
        Assert.False(Shown("Player"));
        Assert.Contains(The<Text>("Slogan").text, Engine.Find("GameManager")[0].GetComponent<GameManager>().gameoverStrings);
        Assert.Equal(1, Crystals);
        int high = PlayerPrefs.GetInt(Main._highScore);
        // The high score is half the z the ball reached, within one, since it is kept as an int.
        // After NewGame the record marker stands at twice that value, and a run that dies at once
        // leaves it unchanged.
        Assert.Equal((int)z / 2, high, 1.0);
        Assert.Single(Engine.Find("DeathParticle(Clone)"));

        Run("click GameManager NewGame");
        Assert.Contains("HighScore: " + high, Program.ScreenText());
        Assert.Equal(high * 2f, The<Transform>("RecordMesh").position.z);
        Run("click GameManager StartGame", "touch Spike");
        Assert.Equal(high, PlayerPrefs.GetInt(Main._highScore));
    }

    [Fact]
    public void FallEndsTheRun()
    {
        Run("click GameManager StartGame", "fall", "wait 3");
        Assert.False(Shown("Player"));
        Assert.True(Shown("GameOverUI"));
    }

    [Fact]
    public void NewGameReloadsWhileScoreManagerAndMusicCarryOver()
    {
        GameObject music = Engine.Find("Music")[0];
        // The flag is set on the live instance, so it survives only if the same ScoreManager
        // carries over through NewGame. The trailing empty command runs one more frame after the
        // reload.
        ScoreManager._instance.rewardShown = true;
        Run("click GameManager StartGame", "wait 1", "click GameManager NewGame", string.Empty);
        Assert.True(Shown("MenuUI"));
        Assert.False(Shown("GameUI"));
        Assert.Same(music, Engine.Find("Music").Single());
        Assert.Single(Engine.Find("ScoreManager"));
        Assert.True(ScoreManager._instance.rewardShown);
        Assert.Equal(0f, The<Transform>("Player").position.z);
    }

    [Fact]
    public void ObstaclesMoveTurnFallAndTakeDistinctLanes()
    {
        Run("click GameManager StartGame");
        Vector3 spike = The<Transform>("MovingSpike").position;
        Vector3 spinner = The<Transform>("Spinner").eulerAngles;
        Run("leave FallingBlock", "wait 1");
        Assert.NotEqual(spike, The<Transform>("MovingSpike").position);
        Assert.NotEqual(spinner, The<Transform>("Spinner").eulerAngles);
        Assert.True(The<Transform>("FallingBlock").position.y < -1f);

        GameObject stage3 = Engine.Find("GameManager")[0].GetComponent<GameManager>().stages[2];
        // One hundred copies of the third stage give many lane sets. After 0.1 seconds, every
        // Lanes object must have its three children at distinct x positions.
        for (int i = 0; i < 100; i++) Object.Instantiate(stage3);
        Run("wait 0.1");
        foreach (GameObject lanes in Engine.Find("Lanes"))
        {
            float[] xs = Enumerable.Range(0, 3).Select(i => lanes.transform.GetChild(i).localPosition.x).ToArray();
            Assert.Equal(3, xs.Distinct().Count());
        }
    }
}

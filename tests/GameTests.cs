using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests
{
    readonly SCORE score;

    public GameTests()
    {
        Engine.build = Program.Build;
        SceneManager.LoadScene(1);
        score = GameObject.Find("Image").GetComponent<SCORE>();
    }

    /// <summary>
    /// Takes the first T on each object in Engine.scene, in scene order, so the removed prompt
    /// prefab is never counted.
    /// </summary>
    static T[] All<T>() => Engine.scene.Select(o => o.GetComponent<T>()).Where(c => c != null).ToArray();

    /// <summary>
    /// Clones the spawners' shared prefab at a named object's position; the clone joins the scene
    /// and gets Start on the next frame.
    /// </summary>
    static GameObject Prompt(string at) =>
        Component.Instantiate(All<Spawner>()[0].spawn, GameObject.Find(at).transform.position, Quaternion.identity);

    /// <summary>
    /// The first frame starts any new objects. Morale is then forced and the bar colour reset to
    /// default, whose name is null, so any colour asserted afterwards must have been written during
    /// the second frame.
    /// </summary>
    void FrameAt(float morale)
    {
        Engine.Frame("");
        score.morale = morale;
        score.bar.color = default;
        Engine.Frame("");
    }

    [Fact]
    public void StartButtonOpensTheParade()
    {
        SceneManager.LoadScene(0);
        GameObject.Find("Menu").GetComponent<Buttons>().StartGame();
        Assert.Equal(1, Engine.loaded);
    }

    [Theory, InlineData(0, 4), InlineData(100, 3), InlineData(500, 2), InlineData(2500, 1)]
    public void SpawnersDropPromptsAtTheirFootThenWait(int points, int seconds)
    {
        foreach (var spawner in All<Spawner>()) spawner.spawnrate = 1000;
        score.score = points;
        // At 50 frames a second, 100 points means 150 frames; by then there should be only one
        // prompt per spawner, and one more frame should add a second at each spawner's position.
        for (int frame = 0; frame < seconds * 50; frame++) Engine.Frame("");
        Assert.Equal(4, All<SoundPromptScript>().Length);
        Engine.Frame("");
        Assert.Equal(All<Spawner>().Select(s => s.transform.position), All<SoundPromptScript>().Skip(4).Select(p => p.transform.position));
    }

    [Fact]
    public void PromptRisesAtTenPlusScoreOverFifty()
    {
        score.score = 120;
        var prompt = Prompt("Spawner");
        Engine.Frame("");
        // 120 points expects a speed of 12 (10 plus 120/50 with the remainder dropped), times 0.02
        // per frame, giving 0.24.
        Assert.Equal(new Vector3(0, 0.24f), prompt.transform.position);
    }

    [Theory, InlineData("Bagpipes", "Q", "W"), InlineData("Horn", "W", "E"), InlineData("Cymbals", "E", "R"), InlineData("Drum", "R", "Q")]
    public void MatchingKeyOnItsInstrumentHits(string instrument, string key, string otherKey)
    {
        var prompt = Prompt(instrument);
        Engine.Frame(otherKey);
        // The other lane's key changes nothing; the lane's own key adds 10 points and 5 morale and
        // removes the prompt.
        Assert.Equal((0, 50f), (score.score, score.morale));
        Engine.Frame(key);
        Assert.Equal((10, 55f), (score.score, score.morale));
        Assert.DoesNotContain(prompt, Engine.scene);
    }

    [Fact]
    public void PromptReachingFinishCostsMorale()
    {
        var prompt = Prompt("Finish");
        Engine.Frame("");
        Assert.InRange(score.morale, 36, 45);
        Assert.DoesNotContain(prompt, Engine.scene);
    }

    /// <summary>
    /// The colour bounds are 24 red, 25 and 75 yellow, and 76 green; morale 150 still fills the bar
    /// only to 1.
    /// </summary>
    [Theory, InlineData(24, "red", 0.24f), InlineData(25, "yellow", 0.25f), InlineData(75, "yellow", 0.75f),
        InlineData(76, "green", 0.76f), InlineData(150, "green", 1f)]
    public void HudShowsScoreAndMoraleBar(float morale, string colour, float fill)
    {
        score.score = 30;
        FrameAt(morale);
        Assert.Equal(("30", colour, fill), (score.txt.text, score.bar.color.name, score.bar.fillAmount));
    }

    [Fact]
    public void NoMoraleGoesBackToTheMenu()
    {
        FrameAt(0);
        Assert.Equal(0, Engine.loaded);
    }

    [Fact]
    public void SoldierShowsMoraleBelowTwentyFive()
    {
        var animator = GameObject.Find("Soldier").GetComponent<Animator>();
        FrameAt(24);
        Assert.True(animator.GetBool("moraleLow"));
        FrameAt(25);
        Assert.False(animator.GetBool("moraleLow"));
    }
}

/*
 * Loads the office environment in escape mode before each test, since xUnit builds a new instance
 * per test, and checks its puzzle objects by name: the breakable wall, the flush moved by the
 * wrench, the doors after the conversation resumes, and the typed conversation text.
 */
using UnityEngine;
using Xunit;

public class EscapePuzzleTests : SceneTest
{
    public EscapePuzzleTests()
    {
        Scenes.DevLevel = 1;
        Constants.SelectedGameMode = Constants.GAME_MODE.ESCAPE;
        Host.Load(Scenes.OfficeEnvironment);
        Host.Step();
    }

    static GameObject Find(string name) { return GameObject.Find(name); }

    [Fact]
    public void WallCountsHitsDownAndTheContactAfterTheLastFreesIt()
    {
        Host.Trigger(Find("Wall"), Find("Player"));
        Assert.True(Find("Tutorial").GetComponent<tutorialScripts>().hammerPrompt.activeSelf);
        // Three tool hits bring Wall_Strenght to 0 and play three break sounds, but the wall stays
        // kinematic until the next contact.
        foreach (string tool in new[] { "Hammer(Clone)", "Rod", "Hammer(Clone)" }) Host.Collide(Find("Wall"), Find(tool));
        Assert.True(Find("Wall").GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(0, Find("Wall").GetComponent<Wallbreak>().Wall_Strenght);
        Assert.Equal(3, Find("WallBreakSound").GetComponent<AudioSource>().playCount);

        Host.Collide(Find("Wall"), Find("Player"));
        Assert.False(Find("Wall").GetComponent<Rigidbody>().isKinematic);
        Assert.False(Find("Wall").GetComponent<Wallbreak>().enabled);
        Assert.False(Find("Tutorial").GetComponent<tutorialScripts>().hammerPrompt.activeSelf);
    }

    [Fact]
    public void OnlyTheFirstWrenchHitMovesTheFlush()
    {
        Host.Collide(Find("Flush"), Find("Wrench"));
        // A second wrench hit plays no second sound.
        Host.Collide(Find("Flush"), Find("Wrench"));
        Assert.Equal(1, Find("SpannerSound").GetComponent<AudioSource>().playCount);
        Host.Run(1.9f);
        // After 1.9 seconds the flush is at (-3, 0, 3) in world space; 1.2 seconds later it sits
        // at local (0, 0.5, 0.5).
        Assert.Equal(new Vector3(-3, 0, 3), Find("Flush").transform.position);
        Host.Run(1.2f);
        Assert.Equal(new Vector3(0, 0.5f, 0.5f), Find("Flush").transform.localPosition);
    }

    [Fact]
    public void ResumeGameHidesOnlyTheNearLockedDoorAndMovesTheHintOn()
    {
        Find("Conversation").SendMessage("ResumeGame");
        Host.Step();
        // GameObject.Find also misses inactive objects, so this shows only that NearDoor is no
        // longer active, while FarDoor still is.
        Assert.False(Find("NearDoor") != null);
        Assert.True(Find("FarDoor").activeSelf);
        Assert.True(Find("Soldier").GetComponent<EnemyPetrol>().enabled);
        Assert.Equal(1, Find("Hints").GetComponent<HintsSerialActivation>().currentHintnumber);
    }

    [Fact]
    public void MessageIsTypedOverFiveSecondsAndAnEmptyOneClearsTheText()
    {
        Find("Soldier").SetActive(false);
        conversationscript talk = Find("Conversation").GetComponent<conversationscript>();
        talk.Message = "Go now";
        talk.StartCoroutine(talk.AnimateConversation());
        Assert.Equal("G", talk.textmesh.text);
        Host.Run(2.6f);
        // Six characters are typed over five seconds: the first shows at once, four by 2.6 seconds
        // and all six by 5.1.
        Assert.Equal("Go n", talk.textmesh.text);
        Host.Run(2.5f);
        Assert.Equal("Go now", talk.textmesh.text);

        talk.Message = "";
        talk.StartCoroutine(talk.AnimateConversation());
        Assert.Equal("", talk.textmesh.text);
    }
}

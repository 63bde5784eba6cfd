/*
 * Tests drive a scripted engine through whole scenes and then check the loaded scene, saved prefs,
 * object positions and the engine's log. Open registers the scenes, resets, loads one scene and
 * steps once so its scripts start. Click holds the mouse button for 0.04 s at a point. Seen adds
 * up the counts of log entries that contain a piece of text. Every test shares the static Engine,
 * PlayerPrefs and level-manager state, so test parallelization is turned off.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test opens one of the example's scenes afresh and plays it as a player would.
public class JobTests
{
    static void Open(string scene)
    {
        Scenes.Register();
        Engine.Reset();
        Engine.Load(scene);
        Engine.Step(0.02f);
    }

    /// <summary>
    /// Sums each matching entry's count, not the number of entries, so repeated identical messages
    /// all count.
    /// </summary>
    static int Seen(string text) => Engine.Log.Where(l => l.text.Contains(text)).Sum(l => l.count);

    static void Click(float x, float y)
    {
        Engine.Mouse = new Vector3(x, y, 0);
        Engine.Button = true;
        Engine.Run(0.04f);
        Engine.Button = false;
    }

    [Fact]
    public void PlayOpensTheTutorialFirstThenLevelSelection()
    {
        Open("Main_Menu");
        var play = GameObject.Find("Play").GetComponent<GUITexture>();
        // Hovering alone must swap the Play texture to its highlight before any press.
        Engine.Mouse = new Vector3(500, 540, 0);
        Engine.Run(0.5f);
        Assert.Equal("play_1", play.texture.name);
        Engine.Button = true;
        Engine.Step(0.02f);
        Assert.Equal("Tutorial_mode", Engine.Scene);
        Assert.Equal(1, PlayerPrefs.GetInt("Tutorial_level_already_loaded"));
        // Engine is not reset here, so the mouse still rests on Play with the button held; with
        // the tutorial flag now 1, the menu goes to level selection.
        Engine.Load("Main_Menu");
        Engine.Step(0.02f);
        Assert.Equal("Level_selection", Engine.Scene);
    }

    // The animated menu button and a level button: a click loads at once; a finger held on the
    // button loads 1 s later, and not before.
    [Theory]
    [InlineData("Main_Menu", 500, 420, "Instructions")]
    [InlineData("Level_selection", 200, 590, "Level1")]
    public void ButtonLoadsItsSceneOnClickOrOneFingerTouch(string scene, float x, float y, string target)
    {
        Open(scene);
        Click(x, y);
        Assert.Equal(target, Engine.Scene);
        Open(scene);
        Engine.Touch = new Vector2(x, y);
        // Holding the touch for 0.9 s is under the 1 s delay, so the scene must not change yet;
        // 0.2 s more brings the total to 1.1 s.
        Engine.Run(0.9f);
        Assert.Equal(scene, Engine.Scene);
        Engine.Run(0.2f);
        Assert.Equal(target, Engine.Scene);
    }

    [Fact]
    public void AnimatedButtonWithNoSuchSceneFailsAndTheMenuStays()
    {
        Open("Main_Menu");
        GameObject.Find("Instructions").GetComponent<GARVILIO_animated_gui_script>().st_lvl_name = "Nowhere";
        Click(500, 420);
        Assert.Equal("Main_Menu", Engine.Scene);
        // The 0.04 s click yields two failed load attempts, and none of them changes the scene.
        Assert.Equal(2, Seen("LoadLevel Nowhere failed"));
    }

    [Fact]
    public void QuitOnlyForATouchOnItsButton()
    {
        Open("Main_Menu");
        Engine.Touch = new Vector2(100, 100);
        Engine.Step(0.02f);
        // A touch away from the Quit button must not quit.
        Assert.False(Engine.Quit);
        Engine.Touch = new Vector2(500, 300);
        Engine.Step(0.02f);
        Assert.True(Engine.Quit);
    }

    [Fact]
    public void InstructionsPagesSlideAndHomeGoesBackToTheMenu()
    {
        Open("Instructions");
        var pages = GameObject.Find("Instructions_screen").GetComponent<GARVILIO_Instructions_screen_Gui_naviagtion_script>();
        Click(880, 60);
        Assert.Equal(2, pages.in_page_number);
        Assert.True(pages.gui_back.enabled);
        Engine.Run(1.2f);
        // After 1.2 s the slide to page 2 has finished, with the pages at x 7.7 and 10.
        Assert.Equal(7.7f, GameObject.Find("How_to_play").transform.position.x, 3);
        Assert.Equal(10f, GameObject.Find("Controls").transform.position.x, 3);
        Click(120, 60);
        Assert.Equal(1, pages.in_page_number);
        Click(120, 740);
        Assert.Equal("Main_Menu", Engine.Scene);
        // Next, back and home each play the navigation sound once, giving 3.
        Assert.Equal(3, Seen("PlayOneShot navigation"));
    }

    [Fact]
    public void LevelStaysLockedUntilItsSavedIntIsOne()
    {
        Open("Level_selection");
        var button = GameObject.Find("Level3");
        var label = button.transform.Cast<Transform>().Single().GetComponent<GUIText>();
        Assert.False(button.GetComponent<GARVILIO_gui_button_scene_choice>().enabled);
        Assert.Equal(new Color32(60, 57, 57, 57), (Color)label.color);
        // While the level's saved int is not 1, its button script is disabled, so the click
        // changes nothing.
        Click(800, 590);
        Assert.Equal("Level_selection", Engine.Scene);
        PlayerPrefs.SetInt("Level3", 1);
        // A single step after saving the int is enough to unlock the button and turn its label
        // white.
        Engine.Step(0.02f);
        Assert.Equal(Color.white, label.color);
        Click(800, 590);
        Assert.Equal("Level3", Engine.Scene);
    }

    [Fact]
    public void TutorialHintIsDrawnOnceForNineSeconds()
    {
        Open("Tutorial_mode");
        Engine.Run(1);
        // No hint is drawn until the player moves into a hint spot.
        Assert.Equal(0, Seen("DrawTexture"));
        GameObject.Find("PC").transform.position = new Vector3(7, 0, 0);
        Engine.Run(8.8f);
        // 440 draws in 8.8 s is one draw per 0.02 s.
        Assert.Equal(440, Seen("DrawTexture hint_key (100.0, 120.0, 850.0, 200.0)"));
        Engine.Run(0.3f);
        // The log is cleared after the nine seconds have passed, so any draw seen later would mean
        // the hint was shown again.
        Engine.Log.Clear();
        Engine.Run(2);
        Assert.Equal(0, Seen("DrawTexture"));
        // A later hint gets its own full 9 seconds.
        GameObject.Find("PC").transform.position = new Vector3(0, 0, 7);
        Engine.Run(8.8f);
        Assert.Equal(440, Seen("DrawTexture hint_locker"));
    }

    [Fact]
    public void GuardPatrolsThenSpotsChasesAndShootsThePlayer()
    {
        Open("Level1");
        var guard = GameObject.Find("Guard").transform;
        Engine.Run(5);
        // After 5 s of patrolling, the guard is between x 4 and 7, heading for waypoint 1, whose
        // marker is highlighted while waypoint 0's is not.
        Assert.InRange(guard.position.x, 4, 7);
        Assert.Equal("waypoint_highlight", GameObject.Find("Waypoint1_marker").GetComponent<Renderer>().material.name);
        Assert.Equal("waypoint_default", GameObject.Find("Waypoint0_marker").GetComponent<Renderer>().material.name);
        var pc = GameObject.Find("PC").transform;
        // Placing the player 15 units straight ahead of the guard puts it in his view.
        pc.position = guard.position + guard.forward * 15;
        Engine.Run(3);
        Assert.True(Seen("SetDestination " + pc.position) > 0);
        Assert.Equal(3, Seen("Instantiate bullet"));
        Engine.Run(4);
        // The chase stops 1.8 to 2 units from the player, and the guard then plays his shooting
        // idle animation.
        Assert.InRange(Vector3.Distance(pc.position, guard.position), 1.8f, 2);
        Assert.True(Seen("CrossFade NPC_shooting_idle") > 0);
    }

    [Fact]
    public void GuardStandsStillWhilePaused()
    {
        Open("Level1");
        var guard = GameObject.Find("Guard").transform;
        Vector3 start = guard.position;
        GARVILIO_Level_Manager.bl_pause = true;
        try
        {
            Engine.Run(1);
            Assert.Equal(start, guard.position);
        }
        finally { GARVILIO_Level_Manager.bl_pause = false; }
    }

    [Fact]
    public void BulletHitsWithFortyOrIsGoneAfterItsRange()
    {
        Open("Level1");
        var bullet = GameObject.Find("Guard").GetComponent<GARVILIO_NPC_script>().go_bullet;
        Object.Instantiate(bullet, new Vector3(0, 1, -70), Quaternion.Euler(0, 180, 0));
        Engine.Run(0.5f);
        // A bullet that reaches the player sends damage 40 and is destroyed.
        Assert.Equal(1, Seen("SendMessage Hit2 40 to PC"));
        Assert.Null(GameObject.Find("bullet(Clone)"));
        Object.Instantiate(bullet, new Vector3(0, 30, 0), Quaternion.identity);
        // A bullet that hits nothing is still present at 3.2 s and gone by 3.4 s; each of the two
        // bullets plays the shot sound once.
        Engine.Run(3.2f);
        Assert.NotNull(GameObject.Find("bullet(Clone)"));
        Assert.Equal(2, Seen("PlayOneShot bullet_shot"));
        Engine.Run(0.2f);
        Assert.Null(GameObject.Find("bullet(Clone)"));
    }
}

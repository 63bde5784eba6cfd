// Unity's part: the scenes' objects laid out in code as the editor would wire them, with blank
// placeholder art (textures, clips and materials named after what they show). Screen: 1000 x 800.
using System.Linq;
using UnityEngine;

/// <summary>
/// Each method lays out one scene, and the GameObject constructor adds every new object to
/// Engine.objects, so making an object is what puts it in the current scene.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.Scenes["Main_Menu"] = MainMenu;
        Engine.Scenes["Instructions"] = Instructions;
        Engine.Scenes["Level_selection"] = LevelSelection;
        Engine.Scenes["Tutorial_mode"] = TutorialMode;
        // Level1 to Level9 all map to the same layout, so they differ only by name.
        for (int i = 1; i <= 9; i++) Engine.Scenes["Level" + i] = Level;
    }

    /// <summary>
    /// The parent is set while the object still stands at the origin, and the world position is set
    /// after it, so x, y and z are world coordinates even under a parent.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, float z = 0, Transform parent = null)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    /// <summary>
    /// The asset holds only a name, and Object.ToString gives that name, which is what log lines
    /// and the show command print.
    /// </summary>
    static T Asset<T>(string name) where T : Object, new() => new T { name = name };

    /// <summary>
    /// This gives four textures named name_0 to name_3, for example play_0 to play_3.
    /// </summary>
    static Texture2D[] Frames(string name) => Enumerable.Range(0, 4).Select(i => Asset<Texture2D>(name + "_" + i)).ToArray();

    // A 200 x 80 button with its lower left corner at (x, y).
    static GUITexture Button(string name, float x, float y)
    {
        var button = Make(name).AddComponent<GUITexture>();
        button.pixelInset = new Rect(x, y, 200, 80);
        button.texture = Asset<Texture2D>(name);
        return button;
    }

    static void MainMenu()
    {
        var play = Button("Play", 400, 500);
        var navigate = play.gameObject.AddComponent<GARVILIO_Level_selection_script_to_navigate>();
        navigate.gui_texture = play;
        // The first frame replaces the texture Button gave, so the button starts on play_0.
        play.texture = (navigate.frames = Frames("play"))[0];

        var help = Button("Instructions", 400, 380);
        var animated = help.gameObject.AddComponent<GARVILIO_animated_gui_script>();
        animated.gui_texture = help;
        animated.st_lvl_name = "Instructions";
        help.texture = (animated.frames = Frames("instructions"))[0];

        var quit = Button("Quit", 400, 260);
        quit.gameObject.AddComponent<GARVILIO_Quit_application>().tx_for_gui = quit;
    }

    static void Instructions()
    {
        var screen = Make("Instructions_screen");
        screen.AddComponent<AudioSource>();
        var pages = screen.AddComponent<GARVILIO_Instructions_screen_Gui_naviagtion_script>();
        pages.gui_next = Button("Next", 780, 20);
        pages.gui_back = Button("Back", 20, 20);
        pages.gui_return_home_button = Button("Home", 20, 700);
        pages.go_controls_GUI = Make("Controls", 7.7f, -0.08f, 27);
        pages.go_how_to_play_GUI = Make("How_to_play", 10, -0.08f, 27);
        pages.sound_for_navigation = Asset<AudioClip>("navigation");
    }

    // Level1 to Level9 in three rows; the manager locks 2 to 9.
    static void LevelSelection()
    {
        var locks = Make("Level_unlock_manager").AddComponent<GARVILIO_level_unlock_manager>();
        for (int i = 1; i <= 9; i++)
        {
            // The buttons form three columns at x 100, 400 and 700 and three rows at y 550, 350
            // and 150; for Level5, (5-1)%3 = 1 and (5-1)/3 = 1, so it sits at (400, 350).
            var button = Button("Level" + i, 100 + (i - 1) % 3 * 300, 550 - (i - 1) / 3 * 200);
            var choice = button.gameObject.AddComponent<GARVILIO_gui_button_scene_choice>();
            choice.gui_texture = button;
            choice.st_lvl_name = "Level" + i;
            Make("GUI Text", parent: button.transform).AddComponent<GUIText>();
            // For each i from 2 to 9 the manager must have a public field level_i_btn, or GetField
            // gives null and SetValue throws; Level1 is given to no field.
            if (i > 1) locks.GetType().GetField($"level_{i}_btn").SetValue(locks, button);
        }
    }

    static void Player(float z)
    {
        var pc = Make("PC", 0, 0, z);
        // Engine reports a contact only when one of the two colliders has a Rigidbody, so the
        // guard never touches the player, while a bullet does within 1.3 units (1.2 + 0.1).
        pc.AddComponent<Collider>().radius = 1.2f;
        pc.AddComponent<GARVILIO_Movement_Script>();
    }

    static void TutorialMode()
    {
        Player(0);
        var tutorial = Make("Tutorial").AddComponent<GARVILIO_Tutorial_mode_script>();
        tutorial.go_key = Make("Key", 10, 0, 0);
        tutorial.go_locker = Make("Locker", 0, 0, 10);
        tutorial.go_for_NPC_observation = Make("Guard_watch_spot", -10, 0, 0);
        tutorial.go_for_tutorial_end = Make("Exit", 0, 0, -10);
        tutorial.gui_for_key_collection = Asset<Texture2D>("hint_key");
        tutorial.gui_for_locker = Asset<Texture2D>("hint_locker");
        tutorial.gui_for_npc = Asset<Texture2D>("hint_guard");
        tutorial.gui_for_exit = Asset<Texture2D>("hint_exit");
    }

    // One guard patrolling between x 8 and x -8; the player starts far out of its sight.
    static void Level()
    {
        Make("Level_Manager").AddComponent<GARVILIO_Level_Manager>();
        // At z -80 the player starts 80 units from the guard at the origin.
        Player(-80);

        var guard = Make("Guard");
        guard.AddComponent<CharacterController>();
        guard.AddComponent<NavMeshAgent>();
        Make("go_for_raycast", 0, 1, 0, guard.transform);
        var npc = guard.AddComponent<GARVILIO_NPC_script>();
        npc.go_gun = Make("Gun", 0, 1, 0.8f, guard.transform);
        npc.go_npc_mesh = Make("Guard_mesh", parent: guard.transform);
        npc.go_npc_mesh.AddComponent<Animation>();
        // Both materials are set before the waypoints are made, since Waypoint gives each marker
        // npc.Mt_waypoint_deafult_colour as it is at that moment.
        npc.Mt_waypoint_deafult_colour = Asset<Material>("waypoint_default");
        npc.Mt_new_waypoint_colour = Asset<Material>("waypoint_highlight");
        npc.waypoint = new[] { Waypoint("Waypoint0", 8, npc), Waypoint("Waypoint1", -8, npc) };

        var bullet = Make("bullet");
        bullet.AddComponent<Rigidbody>();
        bullet.AddComponent<Collider>().radius = 0.1f;
        bullet.AddComponent<AudioSource>();
        bullet.AddComponent<GARVILIO_NPC_bullet>().bullet_sound = Asset<AudioClip>("bullet_shot");
        // Taken out of Engine.objects, the bullet neither runs nor collides, but its copies from
        // Instantiate do, since the GameObject constructor adds them.
        Engine.Prefab(bullet);
        npc.go_bullet = bullet;
    }

    static Transform Waypoint(string name, float x, GARVILIO_NPC_script npc)
    {
        var waypoint = Make(name, x, 0, 0);
        // The marker is a child 0.1 above the waypoint and carries the Renderer, while the
        // returned transform is the waypoint, not the marker.
        Make(name + "_marker", x, 0.1f, 0, waypoint.transform).AddComponent<Renderer>().material = npc.Mt_waypoint_deafult_colour;
        return waypoint.transform;
    }
}

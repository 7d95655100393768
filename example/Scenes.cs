// The scenes of level 0 and 1, built in code from the names the scripts look up (no engine scene
// files): textures, styles, skins and sound clips are blank placeholders named after their field.
using System;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Each builder runs inside Engine.LoadLevel while building is set, so nothing added here wakes at
/// once; LoadLevel wakes the active behaviours after the scene is done, so the fields set after
/// each Add are in place for their Awake.
/// </summary>
public static class Scenes
{
    public static void Menu()
    {
        GameObject music = new GameObject("BackgroundSound", typeof(AudioSource));
        Add<MainMenue>(new GameObject("Menu")).backgroundMusic = music;
    }

    public static void Level()
    {
        // Host finds this object by the name Player: its Collider goes with enter, its
        // InputControl feeds show.
        GameObject player = new GameObject("Player", typeof(Collider), typeof(InputControl)) { tag = "Player" };
        GameObject camera = new GameObject("Main Camera");
        camera.transform.rotation = Quaternion.Euler(20, 0, 0);
        Add<SmoothLookAt>(camera).target = player.transform;
        GameObject follower = new GameObject("Follower");
        follower.transform.position = new Vector3(0, 2, -3);
        Add<StaticFollower>(follower).target = player.transform;
        Add<SimpleRotate>(new GameObject("Spinner"));
        Add<ShowFps>(new GameObject("FPS"));

        // Made first so the same inactive object is ui.FinishedInstance and every trigger's
        // finished.
        GameObject finished = Inactive("Finished", typeof(GameController));
        ui_buttonsInGame ui = Add<ui_buttonsInGame>(new GameObject("UI"));
        ui.player = player.transform;
        ui.levelLoadFadeObj = new GameObject("LevelLoadFade", typeof(LevelLoadFade));
        ui.FinishedInstance = finished;
        ui.OverInstance = Inactive("GameOver", typeof(GameController));
        Add<FireButton>(new GameObject("FireButton"));
        new GameObject("BreathAnim", typeof(Animation));

        // Each GateObject gets a child named Gate; a path such as GateObject2/Gate tells them
        // apart in Find.
        for (int i = 1; i <= 3; i++) Child(new GameObject("GateObject" + i), "Gate");
        for (int i = 1; i <= 4; i++)
        {
            GameObject door = new GameObject("DoorObj" + i);
            Child(door, "Gate 1");
            Child(door, "Gate 2");
        }
        // One array of seven inactive enemies is shared by all nine triggers.
        GameObject[] enemies = new GameObject[7];
        for (int i = 0; i < 7; i++) enemies[i] = Inactive("Enemy" + (i + 1));
        for (int i = 1; i <= 9; i++)
        {
            DoorTrigger trigger = Add<DoorTrigger>(new GameObject("DoorTrigger" + i));
            trigger.enemyActive = enemies;
            trigger.finished = finished;
        }
        for (int i = 1; i <= 2; i++) Add<RepeatTrigger>(new GameObject("RepeatTrigger" + i));
        Type[] walls = { typeof(SycthwallFirst), typeof(SycthwallSecond), typeof(SycthwallThird) };
        for (int i = 1; i <= 3; i++)
        {
            GameObject wall = new GameObject("ScythWall" + i);
            for (int axe = 3; axe <= 6; axe++) Child(wall, "axe0" + axe);
            Fill(wall.AddComponent(walls[i - 1]));
        }
        Add<PlaySoundOnTrigger>(new GameObject("SoundTrigger"));
    }

    static T Add<T>(GameObject o) where T : Component => (T)Fill(o.AddComponent<T>());

    /// <summary>
    /// Components added after SetActive(false) stay unwoken even when LoadLevel wakes the scene,
    /// since only active objects' behaviours are woken.
    /// </summary>
    static GameObject Inactive(string name, params Type[] components)
    {
        GameObject o = new GameObject(name);
        o.SetActive(false);
        foreach (Type t in components) Fill(o.AddComponent(t));
        return o;
    }

    static void Child(GameObject parent, string name) =>
        new GameObject(name, typeof(Animation)).transform.parent = parent.transform;

    // Placeholders for the unset assets of a component and of its AudioSource.
    static Component Fill(Component c)
    {
        // For an AudioSource, audio is the component itself, and the check stops Fill calling
        // itself forever; for other components the object's AudioSource is filled too.
        if (c.audio && c.audio != c) Fill(c.audio);
        foreach (FieldInfo f in c.GetType().GetFields())
        {
            // Value fields such as bool or float are never null and fields already set are kept,
            // so only unset references go on.
            if (f.GetValue(c) != null) continue;
            if (f.FieldType == typeof(GUIStyle)) f.SetValue(c, new GUIStyle { name = f.Name });
            else if (typeof(Object).IsAssignableFrom(f.FieldType) && !typeof(Component).IsAssignableFrom(f.FieldType) && f.FieldType != typeof(GameObject))
            {
                Object asset = (Object)Activator.CreateInstance(f.FieldType);
                asset.name = f.Name;
                // Clips get a length of 1.5 seconds rather than 0.
                if (asset is AudioClip clip) clip.length = 1.5f;
                f.SetValue(c, asset);
            }
        }
        return c;
    }
}

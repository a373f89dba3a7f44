// Does Unity's part for the game: builds the Menu and Game scenes as the Unity scenes would hold
// them (art and sound are blank placeholders), loads scene 0 and plays frames from typed commands.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using UnityEngine;

public static class Program
{
    // In build order, as SceneConst.SceneIndex.
    public static readonly Action[] Scenes = { BuildMenu, BuildGame };

    // The phone's sensor, handed to the native plug-in.
    [DllImport("Plugin_20")]
    public static extern void set_q(float x, float y, float z, float w);

    public static void Main(string[] args)
    {
        if (args.Contains("--android"))
        {
            Application.platform = RuntimePlatform.Android;
        }
        Engine.Scenes = Scenes;
        Engine.Load((int)SceneConst.SceneIndex.Menu);
        string line;
        while (!Engine.Quitting && (line = Console.ReadLine()) != null)
        {
            string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            float[] value = word.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : 0.0f).ToArray();
            switch (word.FirstOrDefault())
            {
                case "wait":
                    for (int frame = (int)Math.Round(value[0] / Engine.DeltaTime); frame > 0 && !Engine.Quitting; frame--)
                    {
                        Engine.Frame();
                    }
                    break;
                case "mouse":
                    Engine.Axes["Mouse X"] = value[0];
                    Engine.Axes["Mouse Y"] = value[1];
                    break;
                case "key":
                    Engine.Keys.Add(Enum.Parse<KeyCode>(word[1], true));
                    break;
                case "gyro":
                    set_q(value[0], value[1], value[2], value[3]);
                    break;
                case "pause":
                case "resume":
                    Engine.Send("OnApplicationPause", word[0] == "pause");
                    break;
                case "show":
                    Show();
                    break;
            }
        }
    }

    // Prints the scene as an inspector would, then draws the gizmos as the editor's scene view does.
    static void Show()
    {
        foreach (GameObject go in Engine.Objects)
        {
            Console.WriteLine(go.name + " " + go.transform.position + " " + go.transform.eulerAngles + (go.activeInHierarchy ? "" : " inactive"));
            foreach (Component component in go.GetComponents<Component>().Where(c => !(c is Transform)))
            {
                string fields = "";
                foreach (MemberInfo member in component.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
                {
                    FieldInfo field = member as FieldInfo;
                    PropertyInfo property = member as PropertyInfo;
                    Type type = field?.FieldType ?? property?.PropertyType;
                    if (type != null && member.DeclaringType != typeof(Component) && member.DeclaringType != typeof(UnityEngine.Object)
                        && (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(Vector3)))
                    {
                        fields += " " + member.Name + "=" + (field != null ? field.GetValue(component) : property.GetValue(component));
                    }
                }
                Console.WriteLine("  " + component.GetType().Name + fields);
            }
        }
        Engine.Send("OnDrawGizmos");
    }

    static GameObject Child(string name, GameObject parent, Vector3 localPosition)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        child.transform.localPosition = localPosition;
        return child;
    }

    static Camera NewCamera()
    {
        GameObject camera = new GameObject("VRCamera");
        camera.AddComponent<VRFPSCamera>();
        return camera.AddComponent<Camera>();
    }

    static AudioClip[] Clips(params string[] names)
    {
        return names.Select(n => new AudioClip { name = n }).ToArray();
    }

    static GameObject Prefab(string name, bool carriesGold)
    {
        GameObject prefab = new GameObject(name);
        prefab.AddComponent<MeshRenderer>();
        if (carriesGold)
        {
            prefab.AddComponent<gold>();
        }
        Engine.Prefab(prefab);
        return prefab;
    }

    // Links each public field that has one of the values' types, as the prefab's inspector does.
    static void Link(Component target, params object[] values)
    {
        foreach (FieldInfo field in target.GetType().GetFields())
        {
            foreach (object value in values.Where(v => field.FieldType.IsInstanceOfType(v)))
            {
                field.SetValue(target, value);
            }
        }
    }

    // The start button stands 10 ahead of the camera, off the gaze ray while the head looks straight
    // ahead, since the ray leaves from three quarters of the screen's width.
    public static void BuildMenu()
    {
        new GameObject("VRManager").AddComponent<VRManager>();
        Camera camera = NewCamera();
        GameObject controller = new GameObject("MenuSceneController");
        PageManager pages = controller.AddComponent<PageManager>();
        controller.AddComponent<MenuSeneController>().m_mgrPage = pages;
        GameObject root = new GameObject("MenuPage");
        MenuPage page = root.AddComponent<MenuPage>();
        pages.m_listPage.Add(page);
        GameObject button = Child("molButton_StartGame", root, new Vector3(0.0f, 0.0f, 10.0f));
        button.AddComponent<SphereCollider>().radius = 1.0f;
        page.m_objRoot = root;
        page.m_mgrPage = pages;
        page.target_on = Child("target_on", button, Vector3.zero).AddComponent<MeshRenderer>();
        page.target_off = Child("target_off", button, Vector3.zero).AddComponent<MeshRenderer>();
        page.button_ParticleSystem = Child("button_Particle", button, Vector3.zero).AddComponent<ParticleSystem>();
        page.CameraToRay = camera;
    }

    public static void BuildGame()
    {
        NewCamera();
        GameObject playerObject = new GameObject("Player") { tag = "Player" };
        Player player = playerObject.AddComponent<Player>();
        player.m_PlayerAudioSource = playerObject.AddComponent<AudioSource>();
        player.m_AudioClips = Clips("player_hit_light", "player_hit_heavy");
        InstanceManager instances = new GameObject("InstanceManager").AddComponent<InstanceManager>();
        instances.m_player = player;
        instances.m_gold = 100;
        new GameObject("Parti_PlayerHurt").AddComponent<ParticleSystem>();
        GameObject fps = new GameObject("FPS");
        fps.AddComponent<TextMesh>();
        fps.AddComponent<fpsShow>().mFps = fps.AddComponent<MeshRenderer>();
        new GameObject("Rotator").AddComponent<RotationSelf>().yy = 2.0f;
        GameObject path = new GameObject("WayPoints");
        path.AddComponent<WayPoints>().waypoints = new[] { -20.0f, 0.0f, 20.0f }.Select((x, i) => Child("WayPoint" + i, path, new Vector3(x, 0.0f, 40.0f - x)).transform).ToArray();

        // The enemy as its prefab holds it: the states on its own GameObject.
        GameObject enemy = new GameObject("Yblack");
        enemy.transform.position = new Vector3(0.0f, 0.0f, 30.0f);
        Yblack yblack = enemy.AddComponent<Yblack>();
        YBlackFSMManager fsm = enemy.AddComponent<YBlackFSMManager>();
        FSMState[] states = { enemy.AddComponent<YBlackFSMMoveState>(), enemy.AddComponent<YBlackFSMHurtState>(), enemy.AddComponent<YBlackFSMAttackState>(),
            enemy.AddComponent<YBlackFSMDieState>(), enemy.AddComponent<YBlackFSMResurgence>(), enemy.AddComponent<YBlackFSMAvaliableState>() };
        Link(fsm, states);
        object[] parts = { fsm, yblack, enemy.AddComponent<Animation>(), enemy.AddComponent<TrailRenderer>() };
        foreach (FSMState state in states)
        {
            Link(state, parts);
        }
        enemy.AddComponent<AudioSource>();
        yblack.m_manager = fsm;
        yblack.m_AudioClips = Clips("Y_run", "Y_charge", "Y_die", "Y_coin");
        SphereCollider collider = enemy.AddComponent<SphereCollider>();
        collider.radius = 1.5f;
        yblack.Y_collider = collider;
        yblack.ParticleEnemyHurt = Child("ParticleEnemyHurt", enemy, Vector3.zero).AddComponent<ParticleSystem>();
        yblack.ParticleCoin = Child("ParticleCoin", enemy, Vector3.zero).AddComponent<ParticleSystem>();
        YBlackFSMHurtState hurt = enemy.GetComponent<YBlackFSMHurtState>();
        hurt.m_coin = Prefab("Coin", true);
        hurt.m_coins = Prefab("Coins", true);
        hurt.m_gun = new[] { Prefab("Gun1", false), Prefab("Gun2", false), Prefab("Gun3", false) };
    }
}

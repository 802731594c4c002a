/*
 * Builds, in code, the camera, the city, the game view with its defeat and result views, the
 * loading view and the menu. It wires each script's fields to the objects they need and registers
 * the runner and figure prefabs under Resources paths. Build clears the host first, so each call
 * starts from an empty scene and clock. It ends with one frame so the Starts run. Program advances
 * time through Run, or Host.Frame with Step.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the scene's part: builds the objects the game's scene and prefabs would hold, with the
/// inspector fields set as the scene sets them, and drives the engine stand-in's frames.
/// </summary>
public class Scene
{
    /// <summary>
    /// One frame is 0.05 seconds, so a simulated second is 20 frames.
    /// </summary>
    public const float Step = 0.05f;

    public MainMenu menu;
    public MainGame game;
    public CityView city;
    public Transform camera;
    public Transform players;
    public Transform figures;
    public Transform building;
    public InputField nameField;
    public FailView fail;
    public WinView result;
    public LoadingView loading;
    public GameObject killTip;
    public GameObject lastTime;

    /// <summary>Runs frames of Step seconds for the given time.</summary>
    public static void Run(float seconds)
    {
        // The 1e-4 margin absorbs float drift in t: Run(1) stops after 20 frames even if 20
        // additions of Step land a hair under 1.
        for (float t = 0; t < seconds - 1e-4f; t += Step)
            Host.Frame(Step);
    }

    public static Scene Build()
    {
        // Clearing first lets Build be called again and still start from an empty scene, clock,
        // input and prefab list.
        Host.Clear();
        // The prefabs go in before the first frame, so any Start that loads them finds them.
        RegisterPrefabs();
        Scene s = new Scene();
        Vector3 userStart = new Vector3(0, 0, -10);

        Transform rig = Node("CameraRig", null, userStart + new Vector3(0, 20, 0));
        s.camera = Node("Main Camera", rig, Vector3.zero);
        s.camera.tag = "MainCamera";
        s.camera.gameObject.AddComponent<Camera>();
        CameraFlow flow = s.camera.gameObject.AddComponent<CameraFlow>();
        s.camera.gameObject.AddComponent<CameraView>();
        s.camera.gameObject.AddComponent<Rigidbody>();
        // Host reports trigger overlaps only where one side has a Rigidbody, so the camera's body
        // lets this box meet the buildings, which have none. The box spans from the camera's
        // height down 20 units (centre -10, height 20), is 2 wide and sits 2 ahead on z.
        BoxCollider view = s.camera.gameObject.AddComponent<BoxCollider>();
        view.isTrigger = true;
        view.center = new Vector3(0, -10, 2);
        view.size = new Vector3(2, 20, 2);

        // The city: buildings, border walls and start points, inside AppConst's map.
        s.city = Node("City", null, Vector3.zero).gameObject.AddComponent<CityView>();
        // A centre block and four around it, each 6 x 4 x 6 at y = 2, so each stands from 0 to 4
        // in height.
        Vector3[] blocks = { new Vector3(0, 2, 0), new Vector3(-16, 2, 14), new Vector3(16, 2, 14), new Vector3(-16, 2, -18), new Vector3(16, 2, -18) };
        foreach (Vector3 p in blocks)
        {
            Transform b = Node("Building", s.city.transform, p, "Building", new Vector3(6, 4, 6));
            // A named material is set here, so the first read of material does not hand back a
            // blank one.
            b.gameObject.AddComponent<MeshRenderer>().material = new Material { name = "building" };
            // s.building keeps the first block, the centre one at the origin.
            s.building = s.building ?? b;
        }
        Vector3[] walls = { new Vector3(0, 2, -31), new Vector3(0, 2, 31), new Vector3(-31, 2, 0), new Vector3(31, 2, 0) };
        for (int i = 0; i < walls.Length; i++)
        {
            // The first two walls lie along x at z = -31 and 31, the other two along z at x = -31
            // and 31. Each is 62 long, just outside AppConst's 60 x 60 map from -30 to 30.
            Vector3 scale = i < 2 ? new Vector3(62, 4, 1) : new Vector3(1, 4, 62);
            Node("Wall", s.city.transform, walls[i], "Wall", scale).gameObject.AddComponent<MeshRenderer>();
        }
        s.city.m_userInitPos = Node("UserStart", s.city.transform, userStart);
        s.city.m_cupmInitPos = new Transform[8];
        for (int i = 0; i < 8; i++)
            s.city.m_cupmInitPos[i] = Node("ComStart" + i, s.city.transform, new Vector3(-21 + 6 * i, 0, i % 2 == 0 ? 22 : -24));
        s.players = Node("Players", null, Vector3.zero);
        s.figures = Node("Figures", null, Vector3.zero);

        // The game view, hidden until a round starts.
        Transform gameView = Node("GameView", null, Vector3.zero);
        s.game = gameView.gameObject.AddComponent<MainGame>();
        MainGame g = s.game;
        g.m_playerBg = s.players;
        g.m_compBg = s.figures;
        g.m_cityBg = s.city.transform;
        g.m_cameraflow = flow;
        g.m_CityView = s.city;
        g.m_Canvas = gameView.gameObject.AddComponent<Canvas>();
        g.m_timeTxt = Ui<Text>("Time", gameView);
        g.m_killNumTxt = Ui<Text>("KillNum", gameView);
        g.m_KillTipBg = Node("KillTip", gameView, Vector3.zero, active: false);
        g.m_KillNameTxt = Ui<Text>("KillName", g.m_KillTipBg);
        g.m_lastViewBg = Node("LastTime", gameView, Vector3.zero, active: false);
        g.m_lastTimeTxt = Ui<Text>("LastTimeText", g.m_lastViewBg);
        g.m_topNameBg1 = Node("Top1", gameView, Vector3.zero);
        g.m_topNameBg2 = Node("Top2", gameView, Vector3.zero);
        g.m_topNameBg3 = Node("Top3", gameView, Vector3.zero);
        g.m_topName1 = Ui<Text>("Name", g.m_topNameBg1);
        g.m_topName2 = Ui<Text>("Name", g.m_topNameBg2);
        g.m_topName3 = Ui<Text>("Name", g.m_topNameBg3);
        g.m_topNum1 = Ui<Text>("Num", g.m_topNameBg1);
        g.m_topNum2 = Ui<Text>("Num", g.m_topNameBg2);
        g.m_topNum3 = Ui<Text>("Num", g.m_topNameBg3);
        g.m_topLogo1 = Ui<Image>("Logo", g.m_topNameBg1);
        g.m_topLogo2 = Ui<Image>("Logo", g.m_topNameBg2);
        g.m_topLogo3 = Ui<Image>("Logo", g.m_topNameBg3);
        g.m_comPlayerLogoView = new List<ComPlayerLogoView>();
        for (int i = 0; i < 8; i++)
        {
            ComPlayerLogoView logo = Node("Logo" + i, gameView, Vector3.zero).gameObject.AddComponent<ComPlayerLogoView>();
            logo.m_bg = Ui<Image>("Bg", logo.transform);
            logo.m_jt = Ui<Image>("Arrow", logo.transform);
            logo.m_rota = logo.m_jt.transform;
            logo.m_num = Ui<Text>("Num", logo.transform);
            g.m_comPlayerLogoView.Add(logo);
        }
        g.m_sizeSPos = Node("SizeStart", gameView, Vector3.zero);
        // SizeStart and SizeEnd mark the screen's two corners, (0, 0) and (width, height).
        g.m_sizeEPos = Node("SizeEnd", gameView, new Vector3(Screen.width, Screen.height, 0));

        Transform failView = Node("FailView", gameView, Vector3.zero, active: false);
        // One FailView serves both the game, through m_fialView, and Show, through s.fail; the
        // result view below is shared the same way.
        s.fail = g.m_fialView = failView.gameObject.AddComponent<FailView>();
        s.fail.m_tips = Node("Tips", failView, Vector3.zero);
        s.fail.m_mainBg = Node("Main", failView, Vector3.zero);
        s.fail.m_showInd = Ui<Text>("Rank", s.fail.m_mainBg);
        s.fail.m_KillName = Ui<Text>("Killer", s.fail.m_mainBg);
        s.result = g.m_resultView = Node("ResultView", gameView, Vector3.zero, active: false).gameObject.AddComponent<WinView>();
        s.killTip = g.m_KillTipBg.gameObject;
        s.lastTime = g.m_lastViewBg.gameObject;

        // Loading sits outside GameView and the menu, so it can show over whichever of them is up.
        s.loading = Node("Loading", null, Vector3.zero, active: false).gameObject.AddComponent<LoadingView>();

        // The menu.
        Transform menu = Node("Menu", null, Vector3.zero);
        s.menu = menu.gameObject.AddComponent<MainMenu>();
        s.menu.m_gameView = g;
        s.menu.m_loadView = s.loading;
        s.menu.m_sysView = Node("SysView", menu, Vector3.zero, active: false);
        s.menu.m_titleTxt = Ui<Image>("Title", menu);
        s.menu.m_nameTxt = Ui<Text>("Name", menu);
        s.menu.m_bestScore = Ui<Text>("BestScore", menu);
        // The menu's field and the one Program types into are the same InputField.
        s.nameField = s.menu.m_InputField = Ui<InputField>("NameField", menu);
        s.nameField.gameObject.AddComponent<InputCallBack>();

        // One frame runs the Starts of everything built above before the first Show.
        Host.Frame(Step);
        return s;
    }

    /// <summary>The runner and figure prefabs the game loads, and the grid markers.</summary>
    public static void RegisterPrefabs()
    {
        Transform player = Node("playerobj", null, Vector3.zero, "Player");
        PlayerView view = player.gameObject.AddComponent<PlayerView>();
        Body(player);
        view.m_Animation = player.gameObject.AddComponent<Animation>();
        view.m_viewObj = Node("model", player, Vector3.zero);
        view.m_viewObj.gameObject.AddComponent<SkinnedMeshRenderer>();
        view.m_showTxt = Node("num", player, new Vector3(0, 2, 0));
        view.m_numtext = view.m_showTxt.gameObject.AddComponent<TextMesh>();
        view.m_numBg1 = Node("bg1", view.m_showTxt, Vector3.zero).gameObject.AddComponent<SpriteRenderer>();
        view.m_numBg2 = Node("bg2", view.m_showTxt, Vector3.zero).gameObject.AddComponent<SpriteRenderer>();
        // The player's detector starts active and knows its PlayerView; the figure's below starts
        // inactive, with no owner.
        view.m_leida = Detector(player, view, true);
        // When cloned, fields wired here such as m_leida are pointed at the clone's own children
        // rather than the prefab's.
        Resources.Register("Prefab/playerobj", player.gameObject);

        Transform figure = Node("computerobj", null, Vector3.zero, "Computer");
        ComputerView com = figure.gameObject.AddComponent<ComputerView>();
        com.m_body = Body(figure);
        com.m_Animation = figure.gameObject.AddComponent<Animation>();
        com.m_viewObj = Node("model", figure, Vector3.zero);
        com.m_viewObj.gameObject.AddComponent<SkinnedMeshRenderer>();
        com.m_jiance = Detector(figure, null, false);
        com.m_effect = Node("effect", figure, Vector3.zero, active: false);
        Resources.Register("Prefab/computerobj", figure.gameObject);

        // The grid markers are empty objects with no components.
        Resources.Register("Prefab/flog0", new GameObject("flog0"));
        Resources.Register("Prefab/flog1", new GameObject("flog1"));
    }

    private static Rigidbody Body(Transform root)
    {
        // A 1 x 2 x 1 box on the root plus a Rigidbody make the runner a body that Host moves by
        // velocity and tests for triggers.
        root.gameObject.AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);
        return root.gameObject.AddComponent<Rigidbody>();
    }

    private static Transform Detector(Transform root, PlayerView owner, bool active)
    {
        // The detector is a child with its own trigger box. Host finds a collider's body by
        // walking up parents, so this box shares the root's Rigidbody and never triggers against
        // the root's own box.
        Transform t = Node("jiance", root, Vector3.zero, active: active);
        BoxCollider box = t.gameObject.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = new Vector3(3, 2, 3);
        PlayerViewJiance jiance = t.gameObject.AddComponent<PlayerViewJiance>();
        jiance.m_mainObj = root;
        jiance.m_player = owner;
        return t;
    }

    private static T Ui<T>(string name, Transform parent) where T : Component
    {
        return Node(name, parent, Vector3.zero).gameObject.AddComponent<T>();
    }

    /// <summary>
    /// Defaults are Untagged, active and scale one; the parent is set before the position is
    /// written.
    /// </summary>
    private static Transform Node(string name, Transform parent, Vector3 position, string tag = "Untagged", Vector3? scale = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.tag = tag;
        go.SetActive(active);
        go.transform.SetParent(parent);
        go.transform.position = position;
        go.transform.localScale = scale ?? Vector3.one;
        return go.transform;
    }
}

// The host's part: builds the scenes "MainMenu" and "SampleScene" and their prefabs in code, as
// shared/SCENES.md lists them, fills the scripts' serialized fields and wires the buttons and
// input fields to the public methods the scripts offer for that.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Names of the scene being built, mapped to their objects; a later object with the same name
    /// replaces the earlier entry.
    /// </summary>
    static readonly Dictionary<string, GameObject> _named = new();
    /// <summary>
    /// True only while a scene function is running. Prefabs and their later copies are built while
    /// it is false, so their parts never enter _named.
    /// </summary>
    static bool _naming;

    public static void Register()
    {
        // Only the build functions are stored here; a scene is built when LoadScene's frame ends.
        SceneManager.AddScene("MainMenu", MainMenu);
        SceneManager.AddScene("SampleScene", SampleScene);
    }

    /// <summary>An object of the loaded scene by the name it was built with.</summary>
    public static GameObject Get(string name) => _named[name];

    /// <summary>An object under a root (a prefab copy, say) by name, active or not.</summary>
    public static GameObject Child(GameObject root, string name)
    {
        // Searches depth first through the transform hierarchy, whether or not an object is
        // active, and returns the first match. The root itself is never matched, and null comes
        // back when nothing matches.
        foreach (Transform t in root.transform)
        {
            GameObject found = t.gameObject.name == name ? t.gameObject : Child(t.gameObject, name);
            if (found != null) return found;
        }
        return null;
    }

    static void MainMenu()
    {
        // Must run before the first Obj of the scene, so that the previous scene's names are
        // cleared and the new ones are recorded.
        BeginScene();
        MainCamera();
        var window = Obj("New project window");
        var name = Field("Project name", window);
        var password = Field("Password", window);
        Add<OpenDirButton>(Btn("Folder", window));
        Add<CreateProjectButton>(Btn("Create", window), ("_inputField_PROJECT_NAME", name), ("_inputField_PASSWORD", password));
        Add<CloseNPWindowButton>(Btn("Close", window), ("_window", window));
        // The window is switched off only after its fields and buttons are set up. Wake stops at
        // an inactive object, so the window's scripts get no Awake or OnEnable when the scene
        // loads.
        window.SetActive(false);
        Add<NewProjectButton>(Btn("New project"), ("_newProjectWindow", window));
        Add<OpenProjectButton>(Btn("Open project"));
        // Naming is turned off so that objects built after this scene, such as prefab copies,
        // cannot replace its entries.
        _naming = false;
    }

    static void SampleScene()
    {
        // Prefabs are made first because the Block and Switcher builders capture the row prefab.
        // Engine.Prefab keeps their objects out of the scene, and each Instantiate runs the
        // builder again.
        var row = Engine.Prefab(QueueRowPrefab);
        var block = Engine.Prefab(() => LogicalPrefab("Block", "B", ToggleLogicalElement.Type.Block, row));
        var switcher = Engine.Prefab(() => LogicalPrefab("Switcher", "Q", ToggleLogicalElement.Type.Switcher, row));
        var bus = Engine.Prefab(BusPrefab);
        var connection = Engine.Prefab(ConnectionPrefab);
        var common = Engine.Prefab(CommonPrefab);
        BeginScene();

        var camera = MainCamera();
        Add<CameraDrag>(camera);
        Add<CameraZoom>(camera);
        var settings = Obj("Settings");
        Add<EditPreferences>(settings);
        Add<OrderArray>(settings);
        Add<DataPersistenceManager>(settings);
        // One pair per LevelData.type, giving the prefab OnLoadInstantiator uses for that type.
        Add<OnLoadInstantiator>(settings, ("Prefabs", new[] { Pair(LevelData.type.block, block), Pair(LevelData.type.switcher, switcher),
            Pair(LevelData.type.bus, bus), Pair(LevelData.type.connection, connection), Pair(LevelData.type.nonLogical, common) }));

        var surface = Obj("Drawing surface");
        var surfaceCollider = Add<BoxCollider2D>(surface);
        // The camera has orthographicSize 5 on a 1920 x 1080 screen, so the view is 10 units high
        // and about 17.8 wide (10 x 1920 / 1080). An 18 by 10 collider covers it.
        surfaceCollider.size = new Vector2(18f, 10f);
        var preview = Add<LineRenderer>(surface);
        // Three points, the same count as the Connection prefab's line and dots.
        preview.positionCount = 3;
        Add<DrawConnections>(surface, ("_prefab", connection), ("_lineRenderer", preview));
        Add<DC_SnapToCamera>(surface, ("_collider", surfaceCollider));

        var description = Obj("Description panel");
        Add<Description>(description, ("_inputField", Field("Description", description)));

        var toolbar = Obj("Toolbar");
        Add<ToggleModeUI>(toolbar);
        Add<spawnElement>(toolbar, ("_blockPrefab", block), ("_switchPrefab", switcher), ("_chainBarPrefab", bus), ("_commonElementPrefab", common));
        Card("Block card", toolbar, LevelData.type.block);
        Card("Switcher card", toolbar, LevelData.type.switcher);
        Card("Bus card", toolbar, LevelData.type.bus);
        // Every sprite selector except toBeContiniued gets its own card. Block, Switcher and Bus
        // cards keep the enum's default selector.
        foreach (var selector in Enum.GetValues<LevelData.nonLogicalSpriteSelector>().Where(s => s != LevelData.nonLogicalSpriteSelector.toBeContiniued))
            Card(selector + " card", toolbar, LevelData.type.nonLogical, selector);
        var queuePanel = Obj("Queue panel", toolbar);
        // The text that UpdateGUIQueue writes is the one Program reads from "Queue panel".
        Add<UpdateGUIQueue>(queuePanel, ("_tmPro", Add<TextMeshProUGUI>(queuePanel)));
        var showQueue = Add<ButtonUpdateGUIQueue>(Btn("Show queue", toolbar));
        OnClick(showQueue.gameObject, showQueue.OnClick);

        var passwordWindow = Obj("Password window");
        var passwordPanel = Obj("Password panel", passwordWindow);
        // The panel goes in as _checkPasswordWindow, while the script itself sits on the outer
        // window object.
        var checkPassword = Add<CheckPasswordWindow>(passwordWindow, ("_checkPasswordWindow", passwordPanel),
            ("_inputFieldPassword", Field("Password field", passwordPanel)), ("_button", Btn("Password OK", passwordPanel).GetComponent<Button>()));
        var changeWindow = Obj("Change-password window");
        Add<ChangePasswordWindow>(changeWindow, ("_inputFieldOldPassword", Field("Old password", changeWindow)),
            ("_inputFieldNewPassword", Field("New password", changeWindow)), ("_button", Btn("Change OK", changeWindow).GetComponent<Button>()));

        var topBar = Obj("Top bar");
        Add<Button_ToMainMenu>(Btn("Main menu", topBar));
        Add<Button_SaveManually>(Btn("Save", topBar));
        // Mode gets no script of its own; its click is wired to ToggleSandbox.Toggle once that
        // exists.
        var mode = Btn("Mode", topBar);
        Add<ForceSaveButton>(Btn("Force save", topBar));
        var change = Btn("Change password", topBar);
        Add<ChangePasswordButton>(change, ("_window", changeWindow), ("_button", change.GetComponent<Button>()));
        var retry = Btn("Retry", topBar);
        Add<ForceRetryButton>(retry, ("_button", retry.GetComponent<Button>()));

        var results = Obj("Results panel");
        var c_results = Add<C_Results>(results, ("_projectNameText", Add<TextMeshProUGUI>(Obj("Result project name", results))),
            ("_resultText", Add<TextMeshProUGUI>(Obj("Result", results))));
        // CountToggles gets a maximum mark of 100 and hands results to C_Results.
        var countToggles = Add<CountToggles>(Obj("CountToggles"), ("_maxMark", 100), ("_resultsCanvas", c_results));
        var tryAgain = Add<OnTryAgain>(Btn("Try again", results), ("_c_results", c_results), ("_countToggles", countToggles));
        OnClick(tryAgain.gameObject, tryAgain.OnClick);

        var notice = Obj("Wrong-toggle notice");
        var canvas = Add<Canvas>(notice);
        // The notice starts hidden; its OK button calls DisableCanvas.
        canvas.enabled = false;
        var incorrect = Add<IncorrectToggleCanvas>(notice, ("_canvas", canvas));
        OnClick(Btn("Notice OK", notice), incorrect.DisableCanvas);

        var toggleSandbox = Add<ToggleSandbox>(Obj("ToggleSandbox"));
        // A plain field assignment, not Set, because ToggleSandbox exposes checkPasswordWindow
        // publicly.
        toggleSandbox.checkPasswordWindow = checkPassword;
        OnClick(mode, toggleSandbox.Toggle);
        _naming = false;
    }

    /// <summary>
    /// Builds one draggable logical element: a sprite, a name label and a context menu with a queue
    /// editor. It runs once for the prefab asset and again for each copy.
    /// </summary>
    static GameObject LogicalPrefab(string name, string letter, ToggleLogicalElement.Type type, GameObject row)
    {
        var root = Obj(name);
        // A z of -1 puts the element nearer to the camera at z -10 than the drawing surface at z
        // 0.
        root.transform.position = new Vector3(0f, 0f, -1f);
        var sprite = Obj("Sprite", root);
        var spriteRenderer = Add<SpriteRenderer>(sprite);
        spriteRenderer.sprite = new Sprite { name = name };
        var rotate = Add<RotateElement>(sprite);
        var label = Obj("Label", root);
        label.transform.localPosition = new Vector3(0f, 0.7f, 0f);

        var element = Add<ArrayElement>(root, ("_elementName", letter));
        var toggle = Add<ToggleLogicalElement>(root, ("_type", type), ("_arrayElement", element));
        // Blocks show their state by colour, green or red. Switchers show it by swapping between
        // two named blank sprites.
        if (type == ToggleLogicalElement.Type.Block)
            Set(toggle, "_toggleColor", Add<ToggleColor>(root, ("_sprite", spriteRenderer),
                ("_ColorENABLED", new Color(0f, 0.8f, 0f)), ("_ColorDISABLED", new Color(0.8f, 0f, 0f))));
        else
        {
            // The renderer's own sprite becomes the "on" sprite, so a fresh switcher starts out
            // looking switched on.
            spriteRenderer.sprite.name = "Switcher on";
            Set(toggle, "_toggleSwitcher", Add<ToggleSwitcher>(root, ("_sprite", spriteRenderer),
                ("_spriteENABLED", spriteRenderer.sprite), ("_spriteDISABLED", new Sprite { name = "Switcher off" })));
        }
        Add<DragElement>(root);
        var display = Add<DisplayName>(label, ("_displayNameText", Add<TextMeshPro>(label)), ("_element", element));

        // The close script comes back through an out parameter, so that its _queueContainer can be
        // set at the next step once the queue exists.
        var menu = ContextMenuOf(root, rotate, out var close);
        var nameField = Field("Name", menu);
        var setName = Add<SetName>(nameField.gameObject, ("inputField", nameField), ("_Element", element));
        // UnityEvent listeners run in the order they were added: SetName.OnEndEdit first, then
        // DisplayName.SetName.
        nameField.onEndEdit.AddListener(_ => setName.OnEndEdit());
        nameField.onEndEdit.AddListener(_ => display.SetName());
        var queue = Obj("Queue", menu);
        // New queue rows are copies of the row prefab, placed under the "Rows" child.
        var container = Add<QueueContainer>(queue, ("_inputField", nameField), ("_arrayElement", element),
            ("_placeInQueuePrefab", row), ("_containerTransform", Obj("Rows", queue).transform));
        var refresh = Add<RefreshQueuePositions>(queue, ("_element", element));
        OnClick(Btn("Add", queue), container.AddToQueue);
        OnClick(Btn("Apply", queue), refresh.Refresh);
        Set(close, "_queueContainer", queue);
        Add<OpenContextMenu>(root, ("_canvas", menu), ("_queueContainer", queue));
        Add<BoxCollider2D>(root);
        return root;
    }

    /// <summary>
    /// Builds the non-logical element, which has one named blank sprite for each selector,
    /// toBeContiniued included, but no toggle and no queue.
    /// </summary>
    static GameObject CommonPrefab()
    {
        var root = Obj("Common element");
        root.transform.position = new Vector3(0f, 0f, -1f);
        var sprite = Obj("Sprite", root);
        var spriteRenderer = Add<SpriteRenderer>(sprite);
        var rotate = Add<RotateElement>(sprite);
        var label = Obj("Label", root);
        label.transform.localPosition = new Vector3(0f, 0.7f, 0f);
        var sprites = Enum.GetValues<LevelData.nonLogicalSpriteSelector>()
            .Select(s => new CommonElement.EnumCommonSpritePair { nonLogicalSpriteSelector = s, sprite = new Sprite { name = s.ToString() } }).ToArray();
        var element = Add<CommonElement>(root, ("CommonSprites", sprites), ("spriteRenderer", spriteRenderer));
        Add<DragElement>(root);
        var display = Add<DisplayNameNonLogical>(label, ("_displayNameText", Add<TextMeshPro>(label)), ("_element", element));

        var menu = ContextMenuOf(root, rotate, out _);
        var nameField = Field("Name", menu);
        var setName = Add<SetNameNonLogical>(nameField.gameObject, ("inputField", nameField), ("_Element", element));
        nameField.onEndEdit.AddListener(_ => setName.OnEndEdit());
        nameField.onEndEdit.AddListener(_ => display.SetName());
        Add<OpenContextMenu>(root, ("_canvas", menu));
        Add<BoxCollider2D>(root);
        return root;
    }

    /// <summary>A context menu with its Rotate, Delete and Close buttons.</summary>
    static GameObject ContextMenuOf(GameObject root, RotateElement rotate, out CloseContextMenu close)
    {
        var menu = Obj("Context menu", root);
        Add<ContextMenu>(menu);
        // The close script goes both to the caller through close and to the local closer, which
        // the Close button is wired to.
        var closer = close = Add<CloseContextMenu>(menu, ("_canvas", menu));
        OnClick(Btn("Rotate", menu), rotate.Rotate);
        // Delete receives the whole element root, not the menu.
        var delete = Add<DeleteElement>(Btn("Delete", menu), ("_element", root));
        OnClick(delete.gameObject, delete.OnClick);
        OnClick(Btn("Close", menu), closer.Close);
        return menu;
    }

    static GameObject QueueRowPrefab()
    {
        var row = Obj("Queue row");
        Add<QueueInputField>(row);
        // Each queue row has its own Delete button, wired to the row's DeleteQueuePositionPrefab.
        var delete = Add<DeleteQueuePositionPrefab>(row);
        Field("Place", row);
        OnClick(Btn("Delete", row), delete.Delete);
        return row;
    }

    static GameObject BusPrefab()
    {
        var root = Obj("Bus");
        var line = Add<LineRenderer>(root);
        line.SetPosition(0, new Vector3(-1f, 0f, 0f));
        line.SetPosition(1, new Vector3(1f, 0f, 0f));
        var bus = Add<Bus>(root, ("_lineRenderer", line));
        var collider = Add<BoxCollider2D>(root);
        // A thin 1.6 by 0.2 collider along the line, which runs from x = -1 to x = 1.
        collider.size = new Vector2(1.6f, 0.2f);
        var dots = new GameObject[2];
        for (int i = 0; i < dots.Length; i++)
        {
            dots[i] = Obj("End " + i, root);
            // End 0 sits at (-1, 0, 0) and End 1 at (1, 0, 0), the line's two points. Each end
            // gets the index of the point it belongs to.
            dots[i].transform.localPosition = line.GetPosition(i);
            Add<SpriteRenderer>(dots[i]);
            Add<ChainBarDot>(dots[i], ("_collider", collider), ("_lineRenderer", line), ("_dotNumber", i));
        }
        Set(bus, "_dots", dots);
        return root;
    }

    static GameObject ConnectionPrefab()
    {
        var root = Obj("Connection");
        var line = Add<LineRenderer>(root);
        line.positionCount = 3;
        var connection = Add<Connection>(root, ("_lineRenderer", line));
        var dots = new GameObject[3];
        for (int i = 0; i < dots.Length; i++)
        {
            dots[i] = Obj("Dot " + i, root);
            // All three dots start at the root's origin with z -0.2, in front of the line.
            dots[i].transform.localPosition = new Vector3(0f, 0f, -0.2f);
            Add<SpriteRenderer>(dots[i]);
            Add<BoxCollider2D>(dots[i]);
            Add<ConnectionDot>(dots[i], ("_lineRenderer", line), ("_dotNumber", i));
        }
        Set(connection, "_dots", dots);
        return root;
    }

    static void BeginScene()
    {
        _named.Clear();
        _naming = true;
    }

    static GameObject MainCamera()
    {
        var camera = Obj("Main camera");
        camera.transform.position = new Vector3(0f, 0f, -10f);
        // With the camera at z -10 and orthographicSize 5, it sees 10 world units vertically.
        camera.AddComponent<Camera>().orthographicSize = 5f;
        return camera;
    }

    static void Card(string name, GameObject toolbar, LevelData.type type, LevelData.nonLogicalSpriteSelector selector = default)
    {
        var card = Obj(name, toolbar);
        var image = Add<Image>(card);
        // The card's image texture is a blank one named after the card.
        image.mainTexture = new Texture2D { name = name };
        Add<Toolbar_Card>(card, ("cardImage", image), ("type", type), ("spriteSelector", selector));
    }

    static OnLoadInstantiator.EnumGameObjectPair Pair(LevelData.type type, GameObject prefab) =>
        new() { type = type, gameObject = prefab };

    static GameObject Obj(string name, GameObject parent = null)
    {
        var go = new GameObject(name);
        // worldPositionStays is false, so positions set later stay relative to the parent.
        if (parent != null) go.transform.SetParent(parent.transform, false);
        if (_naming) _named[name] = go;
        return go;
    }

    static GameObject Btn(string name, GameObject parent = null)
    {
        var go = Obj(name, parent);
        go.AddComponent<Button>();
        return go;
    }

    /// <summary>An input field with a placeholder text as its child.</summary>
    static TMP_InputField Field(string name, GameObject parent)
    {
        var field = Obj(name, parent).AddComponent<TMP_InputField>();
        // The placeholder is a child named after the field plus " placeholder", and it is recorded
        // in _named too while naming is on.
        field.placeholder = Add<TextMeshProUGUI>(Obj(name + " placeholder", field.gameObject));
        return field;
    }

    static void OnClick(GameObject button, UnityAction call) => button.GetComponent<Button>().onClick.AddListener(call);

    static T Add<T>(GameObject go, params (string field, object value)[] fields) where T : Component
    {
        // Scene and prefab objects go live only after their build function returns, so these field
        // values are in place before Awake.
        var component = go.AddComponent<T>();
        foreach (var (field, value) in fields) Set(component, field, value);
        return component;
    }

    /// <summary>Fills a serialized field, as the engine does from a scene file.</summary>
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
}

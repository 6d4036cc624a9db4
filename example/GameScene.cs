/*
 * Builds the game's Unity side in code. RegisterAssets creates every prefab, sprite list and
 * texture with the components the game's scripts touch, and registers each one under its Resources
 * path through Host. Build then assembles the Game scene's objects directly. Prefab, Sprites,
 * Buttons and Weapon are small factories over Host.Asset and Host.Register, while Child, TextChild
 * and Marker create objects in the scene. RegisterAssets has to run before any scene is built so
 * that loads by path find their assets, and Build adds the GameController last, after everything
 * around it exists.
 */
using System;
using Com.LuisPedroFonseca.ProCamera2D;
using Destructible2D;
using Tanq.Models;
using UIWidgets;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Unity's part: the Game scene and the assets it loads, built in code with blank placeholder art.
    /// </summary>
    public static class GameScene
    {
        /// <summary>
        /// Seven barrel colors. RegisterAssets makes one barrel prefab for each color of each of
        /// the five bodies, which gives 5 × 7 = 35 barrel prefabs.
        /// </summary>
        public static readonly string[] Colors = { "red", "blue", "green", "yellow", "orange", "black", "purple" };

        /// <summary>
        /// Parents with worldPositionStays false, so the child keeps a zero local position under
        /// the parent instead of being offset to stay in place in the world. The tag is applied
        /// only when one is given, so untagged children keep their default tag.
        /// </summary>
        public static GameObject Child(GameObject parent, string name, string tag = null)
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent.transform, false);
            if (tag != null) go.tag = tag;
            return go;
        }

        /// <summary>
        /// Asks Host.Asset for an object named after the path's last segment, lets build add
        /// components, then registers it under the full path. With no slash, LastIndexOf returns −1
        /// and the whole path is the name, so "Explosion" stays "Explosion" and
        /// "Barrels/Tank2/blue" becomes "blue".
        /// </summary>
        static GameObject Prefab(string path, Action<GameObject> build = null)
        {
            var go = Host.Asset(path.Substring(path.LastIndexOf('/') + 1));
            build?.Invoke(go);
            Host.Register(path, go);
            return go;
        }

        /// <summary>
        /// Registers an array of count sprites under one path. A single sprite takes the bare last
        /// segment as its name, while several get "_0", "_1"… suffixes. For example, count 2 on
        /// "UI/button_choose_weapon_background" yields "button_choose_weapon_background_0" and
        /// "_1". A count of 0 registers an empty array.
        /// </summary>
        static void Sprites(string path, int count = 1)
        {
            var sprites = new UnityEngine.Object[count];
            for (var i = 0; i < count; i++) sprites[i] = new Sprite { name = path.Substring(path.LastIndexOf('/') + 1) + (count > 1 ? "_" + i : "") };
            Host.Register(path, sprites);
        }

        static Text TextChild(GameObject parent, string name, string tag = null)
        {
            return Child(parent, name, tag).AddComponent<Text>();
        }

        /// <summary>
        /// A RectTransform root with one child per name, each child carrying an Image and a Button,
        /// in the order the names are given.
        /// </summary>
        static GameObject Buttons(string path, params string[] names)
        {
            return Prefab(path, go =>
            {
                go.AddComponent<RectTransform>();
                foreach (var name in names) { var b = Child(go, name); b.AddComponent<Image>(); b.AddComponent<Button>(); }
            });
        }

        /// <summary>
        /// Every weapon gets a 0.2 × 0.2 box collider, a Rigidbody2D and a CollisionReporter.
        /// dynamic decides whether physics moves the body: false makes it kinematic.
        /// </summary>
        static void Weapon(string path, bool dynamic)
        {
            Prefab(path, go =>
            {
                go.AddComponent<SpriteRenderer>();
                go.AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.2f);
                go.AddComponent<Rigidbody2D>().isKinematic = !dynamic;
                go.AddComponent<CollisionReporter>();
            });
        }

        /// <summary>
        /// Registers every prefab, sprite and texture the game loads from Resources.
        /// </summary>
        public static void RegisterAssets()
        {
            // The layer is declared before the tank prefabs below assign layer 8, which is the
            // number given here.
            Host.DeclareLayer("Tanks", 8);
            // Runs for bodies 1 through 5. Each pass registers the tank prefab "Tanks/TankN", its
            // seven colored barrels and the UI sprite "UI/Tanks/tank_N".
            for (var body = 1; body <= 5; body++)
            {
                Prefab("Tanks/Tank" + body, go =>
                {
                    go.tag = "Tank";
                    go.layer = 8;
                    go.AddComponent<SpriteRenderer>();
                    // The tank's collider is 1 unit wide and 0.5 tall.
                    go.AddComponent<BoxCollider2D>().size = new Vector2(1f, 0.5f);
                    go.AddComponent<Rigidbody2D>();
                    go.AddComponent<Animator>();
                });
                foreach (var color in Colors)
                {
                    // Paths look like "Barrels/Tank3/red". The object name is only the color, so
                    // the same color shares a name across bodies, and only the path tells them
                    // apart.
                    Prefab("Barrels/Tank" + body + "/" + color, go => { go.AddComponent<SpriteRenderer>(); go.AddComponent<Animator>(); });
                }
                Sprites("UI/Tanks/tank_" + body);
            }
            // The name label sits 0.7 units below its parent's origin.
            Prefab("HUD/TankName", go => { go.transform.localPosition = new Vector3(0, -0.7f, 0); go.AddComponent<TextMesh>(); });
            Prefab("HUD/Aimer", go => go.AddComponent<SpriteRenderer>());
            Prefab("HUD/ShotPower", go =>
            {
                go.AddComponent<RectTransform>();
                // The mask child carries the "ShotPowerMask" tag. Its height starts at 0 while its
                // width is 20.
                var mask = Child(go, "Mask", "ShotPowerMask");
                mask.AddComponent<RectTransform>().sizeDelta = new Vector2(20, 0);
                // The bar inside the mask is a fixed 20 × 100, so only the mask's height changes
                // between the two sizes.
                Child(mask, "Bar").AddComponent<Image>().rectTransform.sizeDelta = new Vector2(20, 100);
            });
            Prefab("HUD/CurrentTurn", go => { go.AddComponent<Image>(); TextChild(go, "Text"); });
            Prefab("HUD/CurrentTime", go => go.AddComponent<Text>());
            Prefab("HUD/TurnIndicator", go => go.AddComponent<SpriteRenderer>());
            Prefab("HUD/Inventory", go =>
            {
                go.AddComponent<RectTransform>();
                // These children are tagged, unlike most others in the prefab, so each can be told
                // apart by tag once the prefab is in a scene.
                Child(go, "Weapons", "Inventory_WeaponsContainer").AddComponent<GUIAnim>();
                var primary = Child(go, "Primary", "Inventory_PrimaryButton");
                primary.AddComponent<Image>();
                primary.AddComponent<Button>();
                primary.AddComponent<GUIAnim>();
                Child(primary, "Icon").AddComponent<Image>();
            });
            Prefab("HUD/InventoryItem", go =>
            {
                go.AddComponent<Image>();
                go.AddComponent<Button>();
                Child(go, "Icon").AddComponent<Image>();
                TextChild(go, "Qty");
            });
            Prefab("UI/TankView", go =>
            {
                go.AddComponent<RectTransform>();
                Child(go, "View").AddComponent<RectTransform>();
                TextChild(go, "Name");
                Child(go, "Color").AddComponent<Image>();
                var stars = Child(go, "Stars");
                // Creates the children Star1, Star2 and Star3, each with an Image, under a Stars
                // container.
                for (var i = 0; i < 3; i++) Child(stars, "Star" + (i + 1)).AddComponent<Image>();
            });
            // Builds two button-row prefabs, one with children Exit and Next and one with Exit,
            // Restart and Map.
            Buttons("UI/NextRoundActions", "Exit", "Next");
            Buttons("UI/GameEndActions", "Exit", "Restart", "Map");
            // These prefabs all get only a SpriteRenderer. "Explosion" and "cloud" have no folder,
            // so Prefab names each of them after its whole path.
            foreach (var path in new[] { "FX/UI/StarGained", "FX/UI/Winner", "Explosions/ExplosionAlt", "Explosions/NukeExplosion", "Explosions/ExplosionNuke", "Explosion", "cloud", "Decor/WaterAnimated", "Decor/WaterStatic" })
            {
                Prefab(path, go => go.AddComponent<SpriteRenderer>());
            }
            Weapon("Weapons/Bullet", false);
            Weapon("Weapons/Driller", false);
            // The grenade is the only dynamic weapon. Bullet, Driller and Nuke are kinematic.
            Weapon("Weapons/Granade", true);
            Weapon("Weapons/Nuke", false);
            // Registers two sprites under one path, suffixed _0 and _1.
            Sprites("UI/button_choose_weapon_background", 2);
            // One single-sprite path per weapon icon, under "UI/Weapons/".
            foreach (var icon in new[] { "weapon_01_basic", "weapon_03_rocket", "weapon_05_drill", "weapon_09_green_grenade", "weapon_12_nuke" })
            {
                Sprites("UI/Weapons/" + icon);
            }
            Sprites("UI/window_summary_star");
            // A 1 × 1 texture registered straight through Host.Register rather than through
            // Prefab, so it has no GameObject.
            Host.Register("Weapons/Circle 3 (Stamp)", new Texture2D(1, 1) { name = "Circle 3 (Stamp)" });
        }

        /// <summary>
        /// Creates a root object with no parent, sets its tag in the initializer, and places it at
        /// world (x, y, 0).
        /// </summary>
        static GameObject Marker(string name, string tag, float x, float y)
        {
            var go = new GameObject(name) { tag = tag };
            go.transform.position = new Vector3(x, y, 0);
            return go;
        }

        /// <summary>
        /// Creates a clip that carries only a name.
        /// </summary>
        static AudioClip Clip(string name)
        {
            return new AudioClip { name = name };
        }

        /// <summary>
        /// The Game scene: camera, GUI, sounds, terrain, bounds, spawn points, water and the controller.
        /// </summary>
        public static void Build()
        {
            var cam = Marker("Main Camera", "MainCamera", 0, 0);
            // Replaces the z of 0 that Marker set with −10, so the camera sits in front of the z =
            // 0 plane where everything else is placed. With orthographic size 5, the view is 10
            // units tall.
            cam.transform.position = new Vector3(0, 0, -10);
            var camera = cam.AddComponent<Camera>();
            camera.orthographic = true;
            camera.orthographicSize = 5;
            cam.AddComponent<ProCamera2D>();
            cam.AddComponent<ProCamera2DPanAndZoom>();

            new GameObject("EventSystem").AddComponent<EventSystem>();

            // Root of the UI objects. Children are created with Child, so their tags mark the
            // panels and titles.
            var gui = new GameObject("GUI") { tag = "GUI" };
            gui.AddComponent<RectTransform>();
            var roundPanel = Child(gui, "RoundPanel", "RoundPanel");
            roundPanel.AddComponent<RectTransform>();
            TextChild(roundPanel, "RoundPanel_Title", "RoundPanel_Title");
            Child(roundPanel, "RoundPanel_Content", "RoundPanel_Content").AddComponent<RectTransform>();
            var pause = Child(gui, "PauseBtn", "PauseBtn");
            pause.AddComponent<Image>();
            pause.AddComponent<Button>();
            var shop = Child(gui, "ShopPanel", "ShopPanel");
            shop.AddComponent<RectTransform>();
            TextChild(shop, "ShopPanel_Title").text = "Shop";
            // The shop list uses a template row. The row is built with its Name, Icon and Price
            // fields filled, deactivated, and handed over as DefaultItem before the data arrives.
            var shopView = Child(shop, "ShopView").AddComponent<ShopView>();
            var row = Child(shopView.gameObject, "ShopRow");
            var item = row.AddComponent<ShopItemController>();
            item.Name = TextChild(row, "Name");
            item.Icon = Child(row, "Icon").AddComponent<Image>();
            item.Price = TextChild(row, "Price");
            // The row is deactivated here because it serves as the template for the other rows
            // rather than being shown itself.
            row.SetActive(false);
            shopView.DefaultItem = item;
            // Two entries. Each Icon string matches one of the sprite paths registered in
            // RegisterAssets.
            shopView.DataSource = new[]
            {
                new ShopItem { Name = "Drill", Icon = "UI/Weapons/weapon_05_drill", Price = "20" },
                new ShopItem { Name = "Nuke", Icon = "UI/Weapons/weapon_12_nuke", Price = "50" },
            }.ToObservableList();
            // The scene's shop button calls GameController.OpenShop, bound below as the inspector would.
            var shopButton = Child(gui, "ShopBtn");
            shopButton.AddComponent<Image>();

            var sfx = new GameObject("SfxPlayer") { tag = "SfxPlayer" };
            // The AudioSource must come first. Unity runs Awake as soon as AddComponent attaches a
            // component to an active object, and GameSfxController's Awake fetches the AudioSource
            // at that moment.
            sfx.AddComponent<AudioSource>();
            var game = sfx.AddComponent<GameSfxController>();
            game.shoot = Clip("shoot");
            game.explosion = Clip("explosion");
            game.bigExplosion = Clip("big_explosion");
            game.turn = Clip("turn");
            game.endTurn = Clip("end_turn");
            game.winner = Clip("winner");
            // The UI sounds share the same object, and therefore the same AudioSource, as the game
            // sounds.
            var ui = sfx.AddComponent<UISfxController>();
            ui.tap = Clip("tap");
            ui.panelMove = Clip("panel_move");

            new GameObject("LocalizationController").AddComponent<LocalizationController>();

            // Scaled by 30 × 4 around (0, −3), the unit box collider spans x from −15 to 15 and y
            // from −5 to −1.
            var terrain = Marker("Terrain", "Terrain", 0, -3);
            terrain.transform.localScale = new Vector3(30, 4, 1);
            terrain.AddComponent<BoxCollider2D>();
            terrain.AddComponent<D2dDestructible>();

            Marker("Trajectory", "Trajectory", 0, 0).AddComponent<LineRenderer>();
            // The side bounds at x = ±16 lie just outside the terrain's ±15 edges. The bottom
            // bound is at y = −8.
            Marker("LeftBound", "LeftBound", -16, 0);
            Marker("RightBound", "RightBound", 16, 0);
            Marker("BottomBound", "BottomBound", 0, -8);
            Marker("PanBounds", "PanBounds", 0, 0).transform.localScale = new Vector3(30, 10, 1);
            // Seven spawn points at x = −12 + 4i, that is −12, −8, −4, 0, 4, 8 and 12, all on y =
            // 0 and all inside the ±16 bounds.
            for (var i = 0; i < 7; i++)
            {
                Marker("Spawn" + (i + 1), "Spawn", -12 + i * 4, 0);
            }

            // The tag is set to "Untagged" explicitly because Marker always assigns one.
            var water = Marker("Water", "Untagged", 0, -6);
            water.transform.localScale = new Vector3(6, 2, 1);
            water.AddComponent<WaterController>();

            // Added last, so every object built above already exists when its Awake runs during
            // AddComponent.
            var controller = new GameObject("GameController").AddComponent<GameController>();
            // The Button is added only now, because its listener needs the GameController instance
            // created on the line above.
            shopButton.AddComponent<Button>().onClick.AddListener(controller.OpenShop);
        }
    }
}

/*
 * Builds the match's tanks at startup: one human tank from stored preferences and a stored number
 * of AI opponents with random body, barrel, color and bot name. All tanks share the component set
 * from CreateBaseTank. Colors and bot names are drawn without repeats by recording each pick in a
 * used list, and the player's stored color is reserved first so no opponent can take it. After
 * creation each tank is placed on a shuffled spawn point, and the same placement runs again
 * whenever a RoundStart component is added. Initialize also creates the round entity, which
 * carries the FirstTurn flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entitas;
using Tanq.Models;
using Tanq.Models.Inventory;
using Tanq.Utils;
using UnityEngine;
using Random = UnityEngine.Random;

public class TankSpawnerSystem :
    ISetPool, IInitializeSystem, IReactiveSystem {
    Pool _pool;
    private Group _tanks;
    /// <summary>
    /// Colors and bot names each have two lists, the full set and the ones already handed out,
    /// which GetRandomColor and RandomBotName filter against.
    /// </summary>
    private List<string> _availableColors;
    private List<string> _usedColors;
    private List<string> _avaiableBotNames;
    private List<string> _usedBotNames;

    public TriggerOnEvent trigger {
        get { return CoreMatcher.RoundStart.OnEntityAdded(); }
    }

    public void SetPool(Pool pool) {
        _pool = pool;
        _tanks = pool.GetGroup(CoreMatcher.Tank);
    }

    public void Initialize() {
        // The color lists must exist before the player is created, because LoadTankSelection
        // reserves the player's color in _usedColors.
        InitializeColors();
        InitializeBotNames();
        // The player tank always gets id 0, and opponents get ids 1 to enemyCount.
        CreateTankPlayer(0, "3",
            new TankColor {
                ColorName = "red", 
                ColorValue = Color.red
            },
            "Player");

        var enemyCount = LoadEnemyCount();
        
        // A stored count of 0 still yields one opponent; for example, 0 becomes 1 while 3 stays 3.
        if (enemyCount == 0) {
            enemyCount = 1;
        }

        for (var i = 0; i < enemyCount; i++) {
            CreateTankOpponent(i + 1);
        }

        // Placement runs after every tank exists because it walks the Tank group.
        AddSpawnPositions();
        _pool.CreateEntity()
             .AddRound(10, 0, false)
             .IsFirstTurn(true);
    }

    private void InitializeColors() {
        _availableColors = new List<string>();
        _usedColors = new List<string>();
        _availableColors.Add("RED");
        _availableColors.Add("BLUE");
        _availableColors.Add("GREEN");
        _availableColors.Add("YELLOW");
        _availableColors.Add("ORANGE");
        _availableColors.Add("BLACK");
        _availableColors.Add("PURPLE");
    }
    
    private void InitializeBotNames() {
        _avaiableBotNames = new List<string>();
        _usedBotNames = new List<string>();
        _avaiableBotNames.Add("Carl");
        _avaiableBotNames.Add("John");
        _avaiableBotNames.Add("Steve");
        _avaiableBotNames.Add("Monica");
        _avaiableBotNames.Add("Joey");
        _avaiableBotNames.Add("Cecil");
        _avaiableBotNames.Add("Adam");
        _avaiableBotNames.Add("Rachel");
        _avaiableBotNames.Add("Ana");
        _avaiableBotNames.Add("David");
        _avaiableBotNames.Add("Maria");
        _avaiableBotNames.Add("Pete");
        _avaiableBotNames.Add("Carl");
        _avaiableBotNames.Add("Jean");
        _avaiableBotNames.Add("Jurgen");
        _avaiableBotNames.Add("Vladimir");
        _avaiableBotNames.Add("Pepe");
        _avaiableBotNames.Add("Ignacio");
        _avaiableBotNames.Add("Juan");
        _avaiableBotNames.Add("Sam");
        _avaiableBotNames.Add("Mike");
        _avaiableBotNames.Add("Claude");
        _avaiableBotNames.Add("Pele");
        _avaiableBotNames.Add("Diego");
        _avaiableBotNames.Add("Jerry");
        _avaiableBotNames.Add("George");
    }

    /// <summary>
    /// Picks uniformly among the colors not yet used and records the pick. Seven colors cover the
    /// player plus six opponents; with more, the filtered list is empty and the index lookup
    /// throws.
    /// </summary>
    private string GetRandomColor() {
        var availableColors = _availableColors.FindAll(c => !_usedColors.Contains(c));
        var index = UnityEngine.Random.Range(0, availableColors.Count);
        var selectedColor = availableColors[index];
        _usedColors.Add(selectedColor);
        return selectedColor;
    }

    private void CreateTankPlayer(int id, string type, TankColor color, string name) {
        var config = LoadTankSelection();
        // AddPlayer uses the id as text, so the player's playerId is "0", which the inventory UI
        // later receives.
        CreateBaseTank(id, config.body, config)
            .AddPlayer(id.ToString())
            .IsAI(false);
    }

    private void CreateTankOpponent(int id) {
        // Opponent barrels use the raw random digit 1 to 3, whereas the player's stored barrel
        // goes through MapBarrelType.
        var bodyType = RandomBodyType();
        // Bot names come out as "BOT " plus the picked name, so no opponent is named "Player", the
        // name TurnsSystem searches for.
        var botName = RandomBotName();
        var botConfig = new TankConfig {
            body = bodyType,
            barrel = RandomBarrelType(),
            Color = MapColorName(GetRandomColor()),
            IsBot = true,
            Name = botName
        };

        CreateBaseTank(id, bodyType, botConfig)
            .IsAI(true);
    }

    /// <summary>
    /// Gives every tank the same starting components: a prefab path built from the body (body "3"
    /// gives "Tanks/Tank3"), health 1.0, zero wins, no turn, aiming off, and a new Inventory(50)
    /// whose money, active weapon and weapon list are copied into the Inventory component.
    /// </summary>
    private Entity CreateBaseTank(int id, string type, TankConfig config) {
        var inventory = new Inventory(50);
        var inventoryJson = JsonUtility.ToJson(inventory);
        return _pool.CreateEntity()
                    .AddResource("Tanks/Tank" + config.body)
                    .AddTank(id.ToString(), type, config.Color.ColorName, config)
                    .AddTurn(false)
                    .AddName(config.Name, null)
                    .AddTankColor(config.Color)
                    .AddAim(false, false, Vector3.zero, Vector3.zero, 0.0f, 0.0f, null)
                    .AddHealth(1.0f, false)
                    .AddWin(0)
                    .AddInventory(inventory.money, inventory.GetActiveWeapon(), inventory.weapons);

    }

    private void AddSpawnPositions() {
        // Spawn entities from the info pool are sorted on random keys, so each call produces a new
        // random order.
        var rng = new System.Random();
        var spawnPositions = Pools.info.GetGroup(InfoMatcher.Spawn).GetEntities()
                                                             .OrderBy(x => rng.Next())
                                                             .ToArray();
        var i = 0;
        // The i-th tank takes the i-th shuffled spawn, so there must be at least as many spawn
        // entities as tanks or the lookup throws; each spawn used is marked busy.
        foreach (var tank in _tanks.GetEntities()) {
            tank.ReplacePosition(spawnPositions[i].spawn.position);
            spawnPositions[i].spawn.busy = true;
            i++;
        }
    }

    /// <summary>
    /// Reruns placement on each new round so tanks start from freshly shuffled spawns.
    /// </summary>
    public void Execute(List<Entity> entities) {
        AddSpawnPositions();
    }

    /// <summary>
    /// Stored values use names such as "tank_2" and "tanks_barrel_1", which the Map methods turn
    /// into the digit strings used elsewhere. An empty body becomes a random "tank_1" to "tank_4",
    /// and an empty barrel a random "tanks_barrel_1" to "tanks_barrel_3".
    /// </summary>
    private TankConfig LoadTankSelection() {
        var bodyValue = Storage.LoadValue(Constants.PREFS_TANK_BODY);

        if (bodyValue == string.Empty) {
            bodyValue = "tank_" + RandomBodyType();
        }

        var barrelValue = Storage.LoadValue(Constants.PREFS_TANK_BARREL);

        if (barrelValue == string.Empty) {
            barrelValue = "tanks_barrel_" + RandomBarrelType();
        }

        var colorName = Storage.LoadValue(Constants.PREFS_TANK_COLOR);

        if (colorName == string.Empty) {
            colorName = GetRandomColor();
        } else {
            // A stored color is reserved directly, so GetRandomColor never offers it to an
            // opponent; it must be one of the upper-case keys MapColorName matches, or it maps to
            // green.
            _usedColors.Add(colorName);
        }

        return new TankConfig {
            body = MapBodyType(bodyValue),
            barrel = MapBarrelType(barrelValue),
            Color = MapColorName(colorName),
            Name = "Player"
        };
    }

    /// <summary>
    /// Any unmatched value, including an unknown body name, falls back to body "1".
    /// </summary>
    private string MapBodyType(string value) {
        switch (value) {
            case "tank_1":
                return "1";
            case "tank_2":
                return "2";
            case "tank_3":
                return "3";
            case "tank_4":
                return "4";
            case "tank_5":
                return "5";
            default:
                return "1";
        }
    }

    /// <summary>
    /// Barrel values are remapped rather than kept: "tanks_barrel_1" gives "4", "tanks_barrel_3"
    /// gives "5", and anything unmatched gives "2".
    /// </summary>
    private string MapBarrelType(string value) {
        switch (value) {
            case "tanks_barrel_1":
                return "4";
            case "tanks_barrel_2":
                return "1";
            case "tanks_barrel_3":
                return "5";
            case "tanks_barrel_4":
                return "3";
            default:
                return "2";
        }
    }

    /// <summary>
    /// Turns an upper-case key into a lower-case name plus a Unity color; PURPLE uses magenta,
    /// ORANGE the mix (1, 0.4, 0), and any unknown key falls back to green.
    /// </summary>
    private TankColor MapColorName(string colorName) {
        switch (colorName) {
            case "RED":
                return new TankColor {
                    ColorName = "red",
                    ColorValue = Color.red
                };
            case "GREEN":
                return new TankColor {
                    ColorName = "green",
                    ColorValue = Color.green
                };
            case "ORANGE":
                return new TankColor {
                    ColorName = "orange",
                    ColorValue = new Color(1.0f, 0.4f, 0.0f)
                };
            case "YELLOW":
                return new TankColor {
                    ColorName = "yellow",
                    ColorValue = Color.yellow
                };
            case "BLACK":
                return new TankColor {
                    ColorName = "black",
                    ColorValue = Color.black
                };
            case "PURPLE":
                return new TankColor {
                    ColorName = "purple",
                    ColorValue = Color.magenta
                };
            case "BLUE":
                return new TankColor {
                    ColorName = "blue",
                    ColorValue = Color.blue
                };
            default:
                return new TankColor {
                    ColorName = "green",
                    ColorValue = Color.green
                };
        }
    }

    /// <summary>
    /// Unity's integer Random.Range excludes its upper bound, so bodies come out "1" to "4" and
    /// barrels below "1" to "3".
    /// </summary>
    private string RandomBodyType() {
        return Random.Range(1, 5).ToString();
    }

    private string RandomBarrelType() {
        return Random.Range(1, 4).ToString();
    }

    private string RandomBotName() {
        // Uses the same no-repeat draw as GetRandomColor, over the bot-name list.
        var avaiableBotNames = _avaiableBotNames.FindAll(n => !_usedBotNames.Contains(n));
        var index = UnityEngine.Random.Range(0, avaiableBotNames.Count);
        var botName = avaiableBotNames[index];
        _usedBotNames.Add(botName);

        return "BOT " + botName;

    }

    private int LoadEnemyCount() {
        return Storage.LoadValueInt(Constants.PREFS_AI_COUNT);
    }
}

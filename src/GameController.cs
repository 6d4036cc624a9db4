using Entitas;
using Tanq.Utils;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Starts the match: registers the spawn points, builds and runs the core, round and UI systems,
/// opens the shop, and leaves the scene through the menu, a restart or the map selection.
/// </summary>
public class GameController : MonoBehaviour
{
    public string menuScene = "Menu";

    Systems _systems;

    void Start()
    {
        foreach (var spawn in GameObject.FindGameObjectsWithTag("Spawn"))
        {
            Pools.info.CreateEntity().AddSpawn(spawn.transform.position, false);
        }

        _systems = new Feature("Systems")
            .Add(new CoreSystems(Pools.core))
            .Add(new RoundSystems(Pools.core))
            .Add(new UISystems(Pools.ui));
        _systems.Initialize();
    }

    void Update()
    {
        _systems.Execute();
    }

    // The pools are static, so a reloaded scene would otherwise find the old match's entities.
    void OnDestroy()
    {
        foreach (var pool in Pools.allPools)
        {
            pool.Reset();
        }
    }

    public void Exit()
    {
        SceneManager.LoadScene(menuScene);
    }

    public void RestartGame()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void OpenShop()
    {
        Pools.ui.CreateEntity().IsUIShop(true);
    }

    public void ExitToMapSelection()
    {
        Storage.SaveValue(Constants.GAME_BACK_TO_MAP, 1);
        SceneManager.LoadScene(menuScene);
    }
}

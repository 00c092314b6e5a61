using UnityEngine;

/// <summary>
/// Plays the rooms: each level is the prefab "Levels/LevelNNN" under Resources.
/// </summary>
public class GameManager : MonoBehaviour
{
    /// <summary>
    /// The game's last room.
    /// </summary>
    public static int LAST_LEVEL = 100;

    public static GameManager Instance { get; private set; }

    public LocationController currentLocationController;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    private void Start()
    {
        UIBalance.Instance.UpdateBalance();
    }

    /// <summary>
    /// Puts a copy of the level's prefab in place of the current room, with an empty inventory.
    /// </summary>
    public void LoadLevel(int number)
    {
        if (currentLocationController != null)
        {
            Destroy(currentLocationController.gameObject);
        }
        GameObject level = Instantiate((GameObject)Resources.Load("Levels/Level" + number.ToString("000")));
        currentLocationController = level.GetComponent<LocationController>();
        InventoryController.Instance.Clear();
        UIManager.Instance.HideMenu();
        UIManager.Instance.ShowInventory();
    }

    /// <summary>
    /// The end-level window's button: closes it and plays the next level.
    /// </summary>
    public void LoadNextLevel()
    {
        UIManager.Instance.CloseWindow();
        LoadLevel(currentLocationController.levelNumber + 1);
    }
}

using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The levels page: a button for each level, open when it is the first or the one before it has
/// been completed.
/// </summary>
public class UILevelsController : MonoBehaviour
{
    public GameObject levelButtonPrefab;

    private List<Button> buttons = new List<Button>();
    private int[] levels = new int[0];

    public void InstanceLevelsButtons()
    {
        levels = GetLevels();
        for (int i = 0; i < levels.Length; i++)
        {
            int level = levels[i];
            GameObject button = Instantiate(levelButtonPrefab);
            button.transform.SetParent(transform, false);
            button.GetComponentInChildren<Text>().text = level.ToString();
            button.GetComponent<Button>().onClick.AddListener(() =>
            {
                AudioManager.Instance.PlaySound("Tap");
                GameManager.Instance.LoadLevel(level);
            });
            buttons.Add(button.GetComponent<Button>());
        }
        UpdateLevelsButtons();
    }

    /// <summary>
    /// The numbers of the level prefabs, in level order.
    /// </summary>
    private static int[] GetLevels()
    {
        GameObject[] prefabs = Resources.LoadAll<GameObject>("Levels");
        int[] levels = new int[prefabs.Length];
        for (int i = 0; i < prefabs.Length; i++)
        {
            levels[i] = int.Parse(Regex.Match(prefabs[i].name, @"\d+").Value);
        }
        System.Array.Sort(levels);
        return levels;
    }

    private void OnEnable()
    {
        UpdateLevelsButtons();
    }

    private void UpdateLevelsButtons()
    {
        for (int i = 0; i < buttons.Count; i++)
        {
            buttons[i].interactable = i == 0 || PreferencesManager.Instance.IsLevelCompleted(levels[i - 1]);
        }
    }
}

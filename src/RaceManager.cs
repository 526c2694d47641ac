using UnityEngine;

public class RaceManager : MonoBehaviour
{
    public static RaceManager instance;

    public GameObject levelClearedPanel;

    void Start()
    {
        instance = this;
    }

    // Called by passenger_drop when the passenger is dropped off.
    public void LevelCleared()
    {
        levelClearedPanel.SetActive(true);
    }
}

/*
 * For each entry in LevelTags, reads its PlayerPrefs value (0 when missing). A nonzero value marks
 * the level unlocked and activates the matching Locks object. Locks and LevelUnlocks must be at
 * least as long as LevelTags.
 */
using UnityEngine;

public class Menulevel_Script : MonoBehaviour
{


    public string[] LevelTags;
    public GameObject[] Locks;
    public bool[] LevelUnlocks;

    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < LevelTags.Length; i++)
        {
            if (PlayerPrefs.GetInt(LevelTags[i]) == 0)
            {
                LevelUnlocks[i] = false;
            }
            else
            {
                LevelUnlocks[i] = true;
            }
            if (LevelUnlocks[i])
            {
                Locks[i].SetActive(true);
            }
        }

    }

    // Update is called once per frame
    void Update()
    {

    }
}

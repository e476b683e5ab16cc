/*
 * Removes the bottom StartApp banner on start. While Escape is held, it returns to the MainMenu
 * scene after showing the Loading overlay for 2 seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Button_Back : MonoBehaviour
{
        public GameObject Loading;

        // Use this for initialization
    void Start()
    {
        StartApp.StartAppWrapper.removeBanner(StartApp.StartAppWrapper.BannerPosition.BOTTOM);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            StartCoroutine(Back_Menu());
        }
    }

    IEnumerator Back_Menu()
    {
        yield return new WaitForSeconds(0.3f);
        Loading.SetActive(true);
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene("MainMenu");
        yield return new WaitForSeconds(0.3f);
        Loading.SetActive(false);

    }
}

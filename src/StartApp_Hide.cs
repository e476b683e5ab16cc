using UnityEngine;

public class StartApp_Hide : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Removes the bottom banner that StartApp_veiw adds.
        StartApp.StartAppWrapper.removeBanner(StartApp.StartAppWrapper.BannerPosition.BOTTOM);
    }

    // Update is called once per frame
    void Update()
    {

    }
}

using UnityEngine;

public class StartApp_veiw : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Adds an automatic bottom banner. Scripts calling removeBanner with BOTTOM take it down.
        StartApp.StartAppWrapper.addBanner(StartApp.StartAppWrapper.BannerType.AUTOMATIC, StartApp.StartAppWrapper.BannerPosition.BOTTOM);
    }

    // Update is called once per frame
    void Update()
    {

    }
}

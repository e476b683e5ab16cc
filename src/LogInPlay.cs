using UnityEngine;
using GooglePlayGames;


public class LogInPlay : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
       // The platform must be activated before Authenticate so Social calls go to Google Play
       // Games.
       GooglePlayGames.PlayGamesPlatform.Activate();
     
        Social.localUser.Authenticate((bool success) =>{});
    }

    // Update is called once per frame
    void Update()
    {

    }
}

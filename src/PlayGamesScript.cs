/*
 * Sets up and activates the Google Play Games platform at Awake with a default configuration, then
 * asks Social to authenticate the local user if not already signed in; the result is ignored.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class PlayGamesScript : MonoBehaviour {

	static bool created = false;
    private static System.Action<bool> pb;

    void Awake() {
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
        PlayGamesPlatform.InitializeInstance(config);
        // Activate the Google Play Games platform
        PlayGamesPlatform.Activate();
        SignIn();
    }

    void SignIn() {
        if(!Social.localUser.authenticated) {
            Social.localUser.Authenticate(success => {});
        }
    }

}

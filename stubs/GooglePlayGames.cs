// Stand-in for Google Play Games sign-in, which cannot be had here: no network; the local user
// is signed in on Authenticate and the result goes to the callback.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi {
public class PlayGamesClientConfiguration {
    public class Builder {
        public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
    }
}
}

namespace GooglePlayGames {
public class PlayGamesPlatform {
    private static PlayGamesPlatform instance;
    private LocalUser localUser = new LocalUser();

    public static void InitializeInstance(BasicApi.PlayGamesClientConfiguration configuration) {
        instance = new PlayGamesPlatform();
    }

    public static void Activate() => Social.localUser = instance.localUser;

    private class LocalUser : ILocalUser {
        public bool authenticated { get; private set; }
        public void Authenticate(Action<bool> callback) {
            authenticated = true;
            callback(authenticated);
        }
    }
}
}

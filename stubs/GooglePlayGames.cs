// Stand-in for the GooglePlayGames plug-in, a sign-in service that is not rebuilt here: the
// engine's local platform (UnityEngine.SocialPlatforms.Local) does the signing in and keeps the
// reports; this adds activation and sign-out.
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : Local
    {
        static PlayGamesPlatform instance;

        /// <summary>Makes this the platform that Social uses.</summary>
        public static PlayGamesPlatform Activate()
        {
            if (instance == null)
                instance = new PlayGamesPlatform();
            Social.Active = instance;
            return instance;
        }

        public void SignOut()
        {
            state = UserState.Offline;
            Debug.Log("[social] signed out");
        }
    }
}

/*
 * Facebook login and friend sync. FBLogIn asks for public_profile and user_friends, and once the
 * user is logged in, SetFriendsFacebookToServer fetches /me/friends and forwards the raw response
 * to the game server.
 */
using System.Collections.Generic;
using DorleNoGame.Tools;
using Facebook.Unity;
using Mp.Pvp;
using UnityEngine;

public class SocialManager : PersistentSingleton<SocialManager>
{
    public string FBGetUserToken()
    {
        return AccessToken.CurrentAccessToken != null ? AccessToken.CurrentAccessToken.TokenString : string.Empty;
    }

    public void FBLogIn()
    {
        FB.LogInWithReadPermissions(new List<string> { "public_profile", "user_friends" }, result =>
        {
            if (FB.IsLoggedIn)
            {
                SetFriendsFacebookToServer();
            }
            else
            {
                Debug.Log("FBLogIn: " + result.Error);
            }
        });
    }

    public void SetFriendsFacebookToServer()
    {
        FB.API("/me/friends", HttpMethod.GET, result =>
        {
            if (string.IsNullOrEmpty(result.Error))
            {
                // Send(false) skips the login queue, so the friends list is written at once, or
                // logged and dropped if offline.
                new CSFacebookFriends(result.RawResult).Send(false);
            }
            else
            {
                Debug.Log("SetFriendsFacebookToServer: " + result.Error);
            }
        });
    }
}

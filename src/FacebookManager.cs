/*
 * Wraps the Facebook SDK in a singleton that persists across scenes. It initializes the SDK and
 * fills properties with the player's first name, last name, a 128-pixel profile picture and the
 * app link. It also opens share, invite and friend-request dialogs. InitFB must run first, and its
 * init callback fetches the profile only when the player is already logged in. A failed share
 * resets the FBShareBus1 preference. A successful invite or request reads the ShareFB preference,
 * sets one vehicle unlock key and calls Splash.ShowBus.
 */
using UnityEngine;
using Facebook.Unity;
using System;

public class FacebookManager : MonoBehaviour
{
    public bool IsLoggedIn { get; set; }
    public string ProfileName { get; set; }
    public string LastName { get; set; }
    public Sprite ProfilePic { get; set; }
    public string AppLinkURL { get; set; }

    /// <summary>
    /// Awake sets this field, so the FacebookManager that awoke most recently replaces any earlier
    /// one.
    /// </summary>
    private static FacebookManager _instance;

    void Awake()
    {
        // Keeps the manager alive across scene loads, so the login state and the fetched profile
        // survive.
        DontDestroyOnLoad(gameObject);
        _instance = this;
    }

    public static FacebookManager Instance
    {
        get
        {
            // When no manager exists, AddComponent runs Awake at once, and Awake sets _instance,
            // so the getter returns the new component.
            if (_instance == null)
            {
                GameObject go = new GameObject("FBManager");
                go.AddComponent<FacebookManager>();
            }

            return _instance;
        }
    }

    public void InitFB()
    {

        // FB.Init calls SetInit once the SDK is ready, and calls OnHideUnity whenever the SDK
        // hides or shows the game. When the SDK is already initialized, only the login flag is
        // copied and GetProfile is not called.
        if (!FB.IsInitialized)
        {
            FB.Init(SetInit, OnHideUnity);
        }
        else
        {
            IsLoggedIn = FB.IsLoggedIn;
        }
    }

    private void SetInit()
    {
        if (FB.IsLoggedIn)
        {
            Debug.Log("FB is logged in");
            GetProfile();
        }
        else
        {
            Debug.Log("FB is not logged in");
        }

        IsLoggedIn = FB.IsLoggedIn;
    }

    void OnHideUnity(bool isGameShown)
    {
        // Freezes game time (timeScale 0) while an SDK dialog covers the game, and restores normal
        // speed (1) when the game is shown again.
        if (!isGameShown)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
    }

    public void GetProfile()
    {
        // These are four independent requests. Each callback fills only its own property, so the
        // four properties can arrive at different times, and any of them stays unset if its
        // request fails.
        FB.API("/me?fields=first_name", HttpMethod.GET, DisplayUsername);
        FB.API("/me?fields=last_name", HttpMethod.GET, DisplayLastname);
        FB.API("/me/picture?type=square&height=128&width=128", HttpMethod.GET, DisplayProfilePic);
        FB.GetAppLink(DealWithAppLink);
    }

    void DisplayUsername(IResult result)
    {
        if (result.Error == null)
        {
            ProfileName = "" + result.ResultDictionary["first_name"];
        }
        else
        {
            Debug.Log(result.Error);
        }
    }

    void DisplayLastname(IResult result)
    {
        if (result.Error == null)
        {
            LastName = "" + result.ResultDictionary["last_name"];
        }
        else
        {
            Debug.Log(result.Error);
        }
    }

    void DisplayProfilePic(IGraphResult result)
    {
        if (result.Texture != null)
        {
            // Cuts the 128 by 128 region requested above. The default Vector2 puts the pivot at
            // the bottom-left corner (0,0). An FBscript must exist in the scene to receive the
            // sprite.
            ProfilePic = Sprite.Create(result.Texture, new Rect(0, 0, 128, 128), new Vector2());
            FBscript fbScript = GameObject.FindObjectOfType<FBscript>();
            fbScript.DialogProfilePic.sprite = ProfilePic;
        }
    }

    void DealWithAppLink(IAppLinkResult result)
    {
        if (!String.IsNullOrEmpty(result.Url))
        {
            AppLinkURL = result.Url;

            Debug.Log(AppLinkURL);
        }
        else
        {
            // Falls back to a fixed link when the SDK returns no URL, so this callback always sets
            // AppLinkURL.
            AppLinkURL = "https://fb.me";
        }
    }

    public void Share()
    {
        FB.ShareLink(new Uri("https://play.google.com/store/apps/details?id=com.example.game"), "Driving School : 2018 Indian Truck Auto", "Amazing Truck & Auto School Driving Game Download Now!", new Uri("https://images.example/share.jpg"), ShareCallback);
    }

    void ShareCallback(IResult result)
    {
        // Cancel and error both reset FBShareBus1 to 0. Success only logs, and a result that
        // matches none of the three checks does nothing.
        if (result.Cancelled)
        {
            Debug.Log("Share Cancelled");
            PlayerPrefs.SetInt("FBShareBus1", 0);
        }
        else if (!String.IsNullOrEmpty(result.Error))
        {
            Debug.Log("Error on share!");
            PlayerPrefs.SetInt("FBShareBus1", 0);
        }
        else if (!String.IsNullOrEmpty(result.RawResult))
        {
            Debug.Log("Success on share");
        }
    }



    public void Invite()
    {
        // Opens the mobile invite dialog with the store link and a preview image; InviteCallback
        // handles the outcome.
        FB.Mobile.AppInvite(
    new Uri("https://play.google.com/store/apps/details?id=com.example.game"),
    new Uri("https://images.example/share.jpg"),
    InviteCallback
);
    }

    void InviteCallback(IResult result)
    {
        if (result.Cancelled)
        {
            Debug.Log("Invite Cancelled");
        }
        else if (!String.IsNullOrEmpty(result.Error))
        {
            Debug.Log("Error on invite!");
        }
        else if (!String.IsNullOrEmpty(result.RawResult))
        {
            Debug.Log("Success on Invite");
            // Only a successful invite unlocks anything. ShareFB "02" sets Auto_1Lock and shows
            // index 0, and "12" sets Truck_1Lock and shows index 1. "22", "23" and "24" set
            // Bus_1Lock, Bus_2Lock and Bus_3Lock, each showing index 2. Any other value unlocks
            // nothing. Each matched branch needs a Splash in the scene.
            if (PlayerPrefs.GetString("ShareFB").Equals("02"))
            {
                PlayerPrefs.SetInt("Auto_1Lock", 1);
                PlayerPrefs.SetInt("ShareFB", 123456);
                GameObject.FindObjectOfType<Splash>().ShowBus(0);
            }
            else if (PlayerPrefs.GetString("ShareFB").Equals("12"))
            {
                PlayerPrefs.SetInt("Truck_1Lock", 1);
                PlayerPrefs.SetInt("ShareFB", 123456);
                GameObject.FindObjectOfType<Splash>().ShowBus(1);
            }
            else if (PlayerPrefs.GetString("ShareFB").Equals("22"))
            {
                PlayerPrefs.SetInt("Bus_1Lock", 1);
                PlayerPrefs.SetInt("ShareFB", 123456);
                GameObject.FindObjectOfType<Splash>().ShowBus(2);
            }
            else if (PlayerPrefs.GetString("ShareFB").Equals("23"))
            {
                PlayerPrefs.SetInt("Bus_2Lock", 1);
                PlayerPrefs.SetInt("ShareFB", 123456);
                GameObject.FindObjectOfType<Splash>().ShowBus(2);
            }
            else if (PlayerPrefs.GetString("ShareFB").Equals("24"))
            {
                PlayerPrefs.SetInt("Bus_3Lock", 1);
                PlayerPrefs.SetInt("ShareFB", 123456);
                GameObject.FindObjectOfType<Splash>().ShowBus(2);
            }

        }
    }

    public void ShareWithUsers()
    {
        // Only the message and the callback are supplied; every other request argument is null.
        FB.AppRequest("Come and join me, I bet you can't beat my score!", null, null, null, null, null, null, ShareWithUsersCallback);
    }

    void ShareWithUsersCallback(IAppRequestResult result)
    {
        if (result.Cancelled)
        {
            Debug.Log("Challenge Cancelled");
        }
        else if (!String.IsNullOrEmpty(result.Error))
        {
            Debug.Log("Error on Challenge!");
        }
        else if (!String.IsNullOrEmpty(result.RawResult))
        {
            Debug.Log("Success on Challenge");
            // Uses the same ShareFB-to-unlock mapping as InviteCallback, so a successful request
            // grants the same vehicle as a successful invite.
            if (PlayerPrefs.GetString("ShareFB").Equals("02"))
            {
                PlayerPrefs.SetInt("Auto_1Lock", 1);
                PlayerPrefs.SetInt("ShareFB", 123456);
                GameObject.FindObjectOfType<Splash>().ShowBus(0);
            }
            else if (PlayerPrefs.GetString("ShareFB").Equals("12"))
            {
                PlayerPrefs.SetInt("Truck_1Lock", 1);
                PlayerPrefs.SetInt("ShareFB", 123456);
                GameObject.FindObjectOfType<Splash>().ShowBus(1);
            }
            else if (PlayerPrefs.GetString("ShareFB").Equals("22"))
            {
                PlayerPrefs.SetInt("Bus_1Lock", 1);
                PlayerPrefs.SetInt("ShareFB", 123456);
                GameObject.FindObjectOfType<Splash>().ShowBus(2);
            }
            else if (PlayerPrefs.GetString("ShareFB").Equals("23"))
            {
                PlayerPrefs.SetInt("Bus_2Lock", 1);
                PlayerPrefs.SetInt("ShareFB", 123456);
                GameObject.FindObjectOfType<Splash>().ShowBus(2);
            }
            else if (PlayerPrefs.GetString("ShareFB").Equals("24"))
            {
                PlayerPrefs.SetInt("Bus_3Lock", 1);
                PlayerPrefs.SetInt("ShareFB", 123456);
                GameObject.FindObjectOfType<Splash>().ShowBus(2);
            }

        }
    }
}

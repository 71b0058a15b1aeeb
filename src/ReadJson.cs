/*
 * Fetches a promotion list from a web API and stores app links, package names and more-app links
 * in PlayerPrefs. Processjson then starts StoreIcon and StoreImage, which cache each image as a
 * file under persistentDataPath and count the cached files in PlayerPrefs. The Show methods later
 * load those files into a UI Image, using App_ID and App_ID_icon as rotating indexes. The button
 * handlers either open the current link or step App_ID forward.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using LitJson;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ReadJson : MonoBehaviour
{
    /// <summary>
    /// Holds the parsed lists; the URL lists grow on every Processjson call and are not cleared in
    /// this code.
    /// </summary>
    ParseJsonData PJD = new ParseJsonData();
    

    /// <summary>
    /// i holds the ad index last read from PlayerPrefs.
    /// </summary>
    int i, currentindex;

    string url;

    Image adImage;

    public class ParseJsonData
    {
        public string Status;
        public List<string> full_thumb_image = new List<string>();
        public List<Sprite> FullImage = new List<Sprite>();
        public List<string> icon_image = new List<string>();
    }
    public GameObject moreAppContent, MoreAppButton;

    GameObject Content;

    public static ReadJson Instance;

    /// <summary>
    /// The first instance becomes Instance, and any later copy destroys itself.
    /// </summary>
    private void Awake()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            Instance = this;    
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.SetString("From", "Splash");

        // Kept across scene loads, so the download coroutines and Instance outlive scene changes.
        DontDestroyOnLoad(gameObject);

        url = "https://promo-server.example/artwork_apps/api/AdvertiseNewApplications/15/" + Application.identifier;

        print("url====>" + url);

        i = PlayerPrefs.GetInt("App_ID", 0);

        StartCoroutine(APIcalling());
    }

    public IEnumerator APIcalling()
    {
        WWW www = new WWW(url);

        yield return www;
        // On a network or HTTP error nothing is parsed and no PlayerPrefs keys change.
        if (www.error == null)
        {
            Processjson(www.text);
        }
    }

    public void Processjson(string JsonString)
    {
        JsonData jsonvale = JsonMapper.ToObject(JsonString);

        PJD.Status = jsonvale["status"].ToString();

        int j = 0;

        print("Processjson--------------------------------------" + PJD.Status);

        // int.Parse throws on a non-numeric status, and the rest of the method then does not run.
        PlayerPrefs.SetInt("OfflineAdStatus", int.Parse(jsonvale["status"].ToString()));

        if (PJD.Status.Equals("1"))
        {
            PlayerPrefs.SetInt("status", 1);

            for (int data = 0; data < jsonvale["data"].Count; data++)
            {
                // Entries missing either image are skipped, and j counts only the kept ones, so
                // Applink j, AppPkgName j and list index j line up. For example, if entry 1 of
                // three lacks an image, entries 0 and 2 become Applink0 and Applink1.
                if (!jsonvale["data"][data]["full_thumb_image_landscape"].ToString().Equals(string.Empty) &&
                    !jsonvale["data"][data]["full_thumb_image"].ToString().Equals(string.Empty))
                {
                    PlayerPrefs.SetString("Applink" + j, jsonvale["data"][data]["app_link"].ToString());
                    PlayerPrefs.SetString("AppPkgName" + j, jsonvale["data"][data]["package_name"].ToString());

                    string URL = jsonvale["data"][data]["full_thumb_image_landscape"].ToString();
                    // Spaces are percent-encoded so the URL can be requested.
                    URL = URL.Replace(" ", "%20");
                    PJD.full_thumb_image.Add(URL);

                    j++;
                    string Path = jsonvale["data"][data]["full_thumb_image"].ToString();
                    Path = Path.Replace(" ", "%20");
                    PJD.icon_image.Add(Path);

                    print("thumb_image============>>>" + Path);
                }
            }
        
            PlayerPrefs.SetInt("custom_more_app_len", PJD.icon_image.Count);

            // Only the sub_category of the first more_apps element is read, and its links are
            // stored as MoreAppLink0 onward.
            PlayerPrefs.SetInt("more_applinks_len", jsonvale["more_apps"][0]["sub_category"].Count);

            for (int i = 0; i < jsonvale["more_apps"][0]["sub_category"].Count; i++)
            {
                PlayerPrefs.SetString("MoreAppLink" + i, jsonvale["more_apps"][0]["sub_category"][i]["app_link"].ToString());
            }

            print("jsonvale[].Count--------------------------------------" + jsonvale["data"].Count);

            // The two downloads run as separate coroutines at the same time, each over its own
            // list.
            StartCoroutine(StoreIcon(PJD.icon_image));
            StartCoroutine(StoreImage(PJD.full_thumb_image));
        }
    }

    public IEnumerator StoreImage(List<string> Urls)
    {
        for (int i = 0; i < Urls.Count; i++)
        {
            if (!Urls[i].Equals(string.Empty))
            {
                print("IEnumerator StoreImage--------------------------------------" + i + "    " + Urls[i]);
                // LoadImageIntoTexture replaces this placeholder size with the size of the
                // downloaded image.
                Texture2D texture = new Texture2D(800, 480);
                WWW www = new WWW(Urls[i]);
                yield return www;
                // A failed download is skipped, so no error image is saved or counted.
                if (www.error != null)
                {
                    continue;
                }

                www.LoadImageIntoTexture(texture);
                string path = Application.persistentDataPath + "/texture" + i;

                print("path=========>" + path);

                // The count rises only when the file is new, so a later run that overwrites
                // texture0 and texture1 keeps totalcount at 2. Each file i pairs with Applink i.
                if (!File.Exists(path))
                {
                    PlayerPrefs.SetInt("totalcount", PlayerPrefs.GetInt("totalcount") + 1);
                }

                File.WriteAllBytes(path, texture.EncodeToJPG());

            }
        }

        print("totalcount--------------------------------------" + PlayerPrefs.GetInt("totalcount") + "  " + Application.persistentDataPath);
        // Set after the loop even if every download failed.
        PlayerPrefs.SetString("HaveAd", "1");
    }

    public IEnumerator StoreIcon(List<string> Urls)
    {
        for (int i = 0; i < Urls.Count; i++)
        {
            if (Urls[i] != string.Empty)
            {
                print("IEnumerator StoreIcon--------------------------------------" + i + "    " + Urls[i]);
                WWW www = new WWW(Urls[i]);
                yield return www;
                if (www.error != null)
                {
                    continue;
                }

                Texture2D texture = new Texture2D(www.texture.height, www.texture.width);

                www.LoadImageIntoTexture(texture);

                // Each icon is also kept in memory as a sprite with its pivot at the bottom-left
                // corner.
                PJD.FullImage.Add(Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0, 0)));

                string path = Application.persistentDataPath + "/icon_texture" + i;

                print("path=========>" + path);

                if (!File.Exists(path))
                {
                    PlayerPrefs.SetInt("totalcount_icon", PlayerPrefs.GetInt("totalcount_icon") + 1);
                }

                File.WriteAllBytes(path, texture.EncodeToPNG());

            }
        }

        print("totalcount--------------------------------------" + PlayerPrefs.GetInt("totalcount_icon") + "  " + Application.persistentDataPath);
    }

    public void ShowOfflineiconPause(Image OfflineadImg, int tries = 0)
    {
        adImage = OfflineadImg;

        // Wraps the stored index back to 0 once it reaches the number of cached icons.
        if (PlayerPrefs.GetInt("App_ID_icon", 0) >= PlayerPrefs.GetInt("totalcount_icon", 0))
        {
            PlayerPrefs.SetInt("App_ID_icon", 0);
        }

        i = PlayerPrefs.GetInt("App_ID_icon", 0);

        print("int---------------------iiiiiii------------>" + i);

        Texture2D texture2D = new Texture2D(1, 1);

        // A missing file moves to the next index and recurses, once for each counted icon, so with
        // no icon file at all nothing is shown.
        if (!File.Exists(Application.persistentDataPath + "/icon_texture" + i))
        {
            i = i + 1;

            if (i == PlayerPrefs.GetInt("totalcount_icon", 0))
            {
                i = 0;
            }

            PlayerPrefs.SetInt("App_ID_icon", i);

            if (tries < PlayerPrefs.GetInt("totalcount_icon", 0))
            {
                ShowOfflineiconPause(adImage, tries + 1);
            }
        }
        else
        {
            texture2D.LoadImage(File.ReadAllBytes(Application.persistentDataPath + "/icon_texture" + i));

            Sprite fullBg = Sprite.Create(texture2D, new Rect(0, 0, texture2D.width, texture2D.height), new Vector2(0, 0));

            // On success the index is not advanced, so the same icon shows again on the next call.
            adImage.sprite = fullBg;

            adImage.transform.parent.gameObject.SetActive(true);

            adImage.gameObject.SetActive(true);

        }
    }

    public void ShowOfflineAds(Image OfflineadImg, int tries = 0)
    {
        adImage = OfflineadImg;

        i = PlayerPrefs.GetInt("App_ID", 0);

        Texture2D texture2D = new Texture2D(1, 1);

        // Same skip-and-recurse as the icon version: with no cached image nothing is shown.
        if (!File.Exists(Application.persistentDataPath + "/texture" + i))
        {
            i = i + 1;

            // Wrap example: with totalcount 3 and texture2 missing, App_ID 2 gives i of 3, which
            // wraps to 0, and the search retries from texture0.
            if (i >= PlayerPrefs.GetInt("totalcount", 0))
            {
                i = 0;
            }

            PlayerPrefs.SetInt("App_ID", i);

            if (tries < PlayerPrefs.GetInt("totalcount", 0))
            {
                ShowOfflineAds(adImage, tries + 1);
            }
        }
        else
        {
            texture2D.LoadImage(File.ReadAllBytes(Application.persistentDataPath + "/texture" + i));

            Sprite fullBg = Sprite.Create(texture2D, new Rect(0, 0, texture2D.width, texture2D.height), new Vector2(0, 0));

            adImage.sprite = fullBg;

            adImage.gameObject.SetActive(true);
        }

        // Old listeners are removed first so repeated calls don't stack handlers. The image's
        // first child is the download button and its second child is the close button. This wiring
        // runs even when no file was found.
        adImage.transform.GetChild(0).GetComponent<Button>().onClick.RemoveAllListeners();
        adImage.transform.GetChild(1).GetComponent<Button>().onClick.RemoveAllListeners();

        adImage.transform.GetChild(0).GetComponent<Button>().onClick.AddListener(ClickonDownloadButton);
        adImage.transform.GetChild(1).GetComponent<Button>().onClick.AddListener(clickCloseButton);
    }

    public void ClickonDownloadButton()
    {
        adImage.gameObject.SetActive(false);

        // Opens the link for the current App_ID without advancing it, falling back to the string
        // "0" when no link is stored.
        Application.OpenURL(PlayerPrefs.GetString("Applink" + PlayerPrefs.GetInt("App_ID", 0), "0"));
        if (PlayerPrefs.GetInt("Sound", 0) == 1)
        {
            Soundmanager.instance.BackgroundStart();
        }

    }

    public void clickCloseButton()
    {
        adImage.gameObject.SetActive(false);
        // Closing moves to the next ad and wraps on equality. For example, with totalcount 3,
        // App_ID 2 becomes 3 and then 0.
        PlayerPrefs.SetInt("App_ID", PlayerPrefs.GetInt("App_ID") + 1);

        if (PlayerPrefs.GetInt("App_ID", 0) == PlayerPrefs.GetInt("totalcount", 0))
        {
            PlayerPrefs.SetInt("App_ID", 0);
        }

        if (PlayerPrefs.GetInt("Sound", 0) == 1)
        {
            Soundmanager.instance.BackgroundStart();
        }
    }
}

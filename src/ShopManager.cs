/*
 * Owns the player's skin choice, the remote shop config and unlock notices. The chosen skin id
 * lives in PlayerPrefs, falling back to the resource's default skin, and the matching SkinData
 * from the resource list is cached. Init starts two coroutines: one downloads the remote config
 * once, the other checks every second for newly unlocked skins and raises OnSkinUnlock for each.
 * SetSkin accepts only unlocked skins and raises OnSkinChange after storing the choice.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Collections;

public class ShopManager : MonoBehaviour
{

    public event CallBack OnSkinChange;
    public event SkinUnlockNotice.SkinUnlockCallBack OnSkinUnlock;

    private SkinData _currentSkin;
    public SkinData CurrentSkin
    {
        get
        {
            // The cache fills on first read; a stored id that matches no skin in the resource
            // throws from GetSkin.
            if (_currentSkin == null)
            {
                _currentSkin = GetSkin(CurrentSkinId);
            }
            return _currentSkin;
        }
        private set
        {
            CurrentSkinId = value.Id;
            // The cached object is looked up from the resource list by id rather than taken from
            // the argument, so it is always an entry of that list.
            _currentSkin = GetSkin(value.Id);
        }
    }

    private ShopRemoteConfig specialSkinConfig;

    /// <summary>
    /// Null until the download coroutine finishes, whether the request succeeded or failed.
    /// </summary>
    public ShopRemoteConfig GetRemoteConfig()
    {
        return specialSkinConfig;
    }



    private string CurrentSkinId
    {
        get
        {
            return PlayerPrefs.GetString("CurrentSkinId", Globals.instance.skinDataResource.defaultSkin.Id);
        }
        set
        {
            PlayerPrefs.SetString("CurrentSkinId", value);
        }
    }

    private SkinData GetSkin(string id)
    {
        foreach (var skin in Globals.instance.skinDataResource.skins)
        {
            if (skin.Id == id)
            {
                return skin;
            }
        }
        throw new Exception("Cannot Find Skin With Id:" + id);
    }


    public void SetSkin(SkinData skin)
    {
        if (!skin.cost.Unlocked)
        {
            throw new Exception("Cannot select skin not Unlock!");
        }
        CurrentSkin = skin;
        InvokeSkinChange();
    }
    private void InvokeSkinChange()
    {
        if (OnSkinChange != null)
        {
            OnSkinChange();
        }
    }

    public class SkinUnlockNotice
    {
        public SkinUnlockCallBack OnSkinUnlock;
        private List<SkinData> skins = new List<SkinData>();
        /// <summary>
        /// Only skins still locked at construction are tracked, so a skin already unlocked then is
        /// never announced.
        /// </summary>
        public SkinUnlockNotice(SkinData[] skins)
        {
            foreach (var skin in skins)
            {
                if (!skin.cost.Unlocked)
                {
                    this.skins.Add(skin);
                }
            }
        }

        public void ScanUpdate()
        {
            // Iterates a copy because matched skins are removed during the loop; each tracked skin
            // is announced once.
            foreach (var skin in skins.ToArray())
            {
                if (skin.cost.Unlocked)
                {
                    InvokeOnSkinUnlock(skin);
                    skins.Remove(skin);
                }
            }
        }

        private void InvokeOnSkinUnlock(SkinData skin)
        {
            if (OnSkinUnlock != null) OnSkinUnlock(skin);
        }


        public delegate void SkinUnlockCallBack(SkinData skin);
    }

    public void Init()
    {
        InitConfig();
        InitSkinUnlockNotice();
    }

    void InitSkinUnlockNotice()
    {
        var skinUnlockScan = new SkinUnlockNotice(Globals.instance.skinDataResource.skins);
        // The notice forwards each unlock to this manager's own OnSkinUnlock event.
        skinUnlockScan.OnSkinUnlock += this.InvokeOnSkinUnlock;
        StartCoroutine(IEUpdateSkinUnlock(skinUnlockScan.ScanUpdate));

    }

    public event CallBack OnDownloadedRemoteConfig;

    void InitConfig()
    {
        StartCoroutine(IEInitConfig());
    }



    IEnumerator IEInitConfig()
    {
        var request = UnityEngine.Networking.UnityWebRequest.Get(Globals.instance.socialConfig.GetSpecialSkinConfigURL());
        yield return request.SendWebRequest();
        // Both branches leave a config set; on failure it has an empty link and enable 0.
        if (request.isNetworkError || request.isHttpError)
        {
            OnGetConfigFail();
        }
        else
        {
            OnDownloadedConfig(request.downloadHandler.text);
        }
        // The request is disposed only after its text has been parsed, and before the log line.
        request.Dispose();
        OnInitedRemoteConfig();
    }

    void OnDownloadedConfig(string text)
    {
        specialSkinConfig = JsonUtility.FromJson<ShopRemoteConfig>(text);
    }

    void OnGetConfigFail()
    {
        this.specialSkinConfig = new ShopRemoteConfig();
        this.specialSkinConfig.link_unlock = string.Empty;
        this.specialSkinConfig.enable = 0;
    }

    void OnInitedRemoteConfig()
    {
        Debug.Log("Inited Remote Config! url: \"" + specialSkinConfig.link_unlock + "\" enable: \"" + specialSkinConfig.enable + "\"");
    }

    IEnumerator IEUpdateSkinUnlock(CallBack callBack)
    {
        while (true)
        {
            // WaitForSeconds uses scaled time, so the check pauses while timeScale is 0.
            yield return new WaitForSeconds(1f);
            callBack();
        }
    }

    void InvokeOnSkinUnlock(SkinData skin)
    {
        if (OnSkinUnlock != null)
            OnSkinUnlock(skin);
    }
}

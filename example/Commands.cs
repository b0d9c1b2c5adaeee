using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The engine's part, one typed command at a time: frames, button presses, contacts, the pointer and shop swipes.
/// </summary>
public static class Commands
{
    public const string Help = "frames N | press Type.Method | hit | touch N | drag X Y | release | swipe DX | quit";

    public static void Run(string line)
    {
        var words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        switch (words[0])
        {
            case "frames":
                Engine.RunFrames(int.Parse(words[1]));
                break;
            case "press":
                Press(words[1]);
                break;
            case "hit":
                var body = Globals.instance.mainCharacter.m_collider.gameObject;
                if (body.activeInHierarchy)
                {
                    body.SendMessage("OnTriggerEnter2D", null);
                }
                break;
            case "touch":
                var keeperBody = Globals.instance.keeper.GetComponent<Rigidbody2D>();
                Globals.instance.mapStore.transform.GetChild(int.Parse(words[1])).gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { rigidbody = keeperBody });
                break;
            case "drag":
                Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
                Input.mouseHeld = true;
                break;
            case "release":
                Input.mouseHeld = false;
                break;
            case "swipe":
                var snap = (SnapScrollRect)UnityEngine.Object.FindObjectOfType(typeof(SnapScrollRect), false);
                if (snap == null)
                {
                    throw new InvalidOperationException("the shop is not open");
                }
                var drag = new PointerEventData { delta = new Vector2(Number(words[1]), 0) };
                snap.OnBeginDrag(drag);
                snap.OnDrag(drag);
                snap.OnEndDrag(drag);
                break;
            default:
                throw new ArgumentException("unknown command; commands: " + Help);
        }
    }

    /// <summary>A button: the public parameterless method of the scene's component of that type. No store runs here, so
    /// a purchase never completes.</summary>
    static void Press(string button)
    {
        var parts = button.Split('.');
        var type = typeof(Globals).Assembly.GetType(parts[0]);
        var method = type == null ? null : type.GetMethod(parts[1], BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
        if (method == null || parts[1] == "BuyNoAdsComplete")
        {
            throw new ArgumentException("no button " + button);
        }
        try
        {
            method.Invoke(UnityEngine.Object.FindObjectOfType(type, true), null);
        }
        catch (TargetInvocationException e)
        {
            throw e.InnerException;
        }
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    public static string State()
    {
        var popups = new List<string>();
        var manager = Globals.instance.popupManager.transform;
        for (int i = 0; i < manager.childCount; i++)
        {
            if (manager.GetChild(i).GetComponent<Popup>().IsOpening)
            {
                popups.Add(manager.GetChild(i).name);
            }
        }
        var obstacles = new List<string>();
        var map = Globals.instance.mapStore.transform;
        for (int i = 0; i < map.childCount; i++)
        {
            obstacles.Add(i + ":" + map.GetChild(i).name.Replace("(Clone)", "") + (Vector2)map.GetChild(i).position);
        }
        var state = string.Format("popups: {0} | score {1} | level {2} | skin {3} | timeScale {4:0.00} | character {5} | keeper {6}\nmap: {7}",
            string.Join(", ", popups), Find<ScoreGameView>().GetComponent<Text>().text, Find<LevelGameView>().GetComponent<Text>().text,
            Globals.instance.shopManager.CurrentSkin.Id, Time.timeScale, Globals.instance.mainCharacter.m_animate.gameObject.activeSelf ? "shown" : "exploded",
            (Vector2)Globals.instance.keeper.transform.position, string.Join(" ", obstacles));
        var notices = new List<string>();
        var levelNotice = Find<LevelNotice>().transform;
        for (int i = 0; i < levelNotice.childCount; i++)
        {
            if (levelNotice.GetChild(i).gameObject.activeSelf)
            {
                notices.Add(levelNotice.GetChild(i).GetComponent<Text>().text + " at y " + levelNotice.GetChild(i).position.y.ToString("0.00"));
            }
        }
        state += string.Format("\nnotices: level {0} | skin unlock at y {1}", string.Join(", ", notices),
            Find<SkinUnlockNoticeView>().GetComponent<RectTransform>().anchoredPosition.y.ToString("0"));
        if (Globals.instance.popupManager.GetPopup<PopupShop>().IsOpening)
        {
            var skins = new List<string>();
            var content = Find<ListSkinContent>().transform;
            for (int i = 0; i < content.childCount; i++)
            {
                var view = content.GetChild(i).GetComponent<ShopSkinView>();
                skins.Add(view.GetData().Id + (view.GetComponent<Image>().color.r == 0 ? " (locked, black)" : ""));
            }
            state += "\nshop: " + string.Join(", ", skins) + " | " + Find<ShopDetailView>().GetComponent<Text>().text;
        }
        return state;
    }

    static T Find<T>() where T : UnityEngine.Object
    {
        return (T)UnityEngine.Object.FindObjectOfType(typeof(T), true);
    }
}

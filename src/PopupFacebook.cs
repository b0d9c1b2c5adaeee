/// <summary>
/// Facebook-like popup: Like calls the social like, runs the callback given to Open(CallBack), then
/// closes.
/// </summary>
public class PopupFacebook : Popup
{
    private CallBack likeCallBack;
    public void Like()
    {
        Globals.instance.socialConfig.LikeFacebook();
        if (likeCallBack != null) likeCallBack();
        Close();
    }

    public void Open(CallBack callBack)
    {
        Open();
        likeCallBack = callBack;
    }
}

using UnityEngine;

public class CharacterCollider : MonoBehaviour
{
    private CallBack callBackTrigger;

    public void SetCallBackTrigger(CallBack callBack)
    {
        callBackTrigger = callBack;
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (callBackTrigger != null)
        {
            callBackTrigger();
        }
    }
}

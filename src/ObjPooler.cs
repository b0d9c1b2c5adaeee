/*
 * Base for pooled objects. Active and InActive switch the GameObject on or off and then call the
 * callback that SetEvents stored for that step, skipping it if null. Subclasses may override
 * either step.
 */
using UnityEngine;

public abstract class ObjPooler : MonoBehaviour
{
    protected System.Action eventActive;
    protected System.Action eventInActive;

    public void SetEvents(System.Action eventActive, System.Action eventInActive)
    {
        this.eventActive = eventActive;
        this.eventInActive = eventInActive;
    }

    public virtual void InActive()
    {
        gameObject.SetActive(false);
        if(eventInActive != null)
        {
            eventInActive();
        }
    }

    public virtual void Active()
    {
        gameObject.SetActive(true);
        if (eventActive != null)
        {
            eventActive();
        }
    }
}

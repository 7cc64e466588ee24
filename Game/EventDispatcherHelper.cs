using UnityEngine;

public class EventDispatcherHelper : MonoBehaviour {
    public EventDispatcher mEventDispatcherRef = null;

    // Update is called once per frame
    void Update()
    {
        // Runs once per frame. mEventDispatcherRef must be assigned before the first Update.
        mEventDispatcherRef.DispatcherEvent();
    }
}

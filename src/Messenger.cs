/*
 * Keeps a table of named events, each mapped to a multicast delegate. Broadcast calls the handlers
 * in the order they were added.
 */
using System.Collections.Generic;

public delegate void Callback();

public static class Messenger
{
    public static Dictionary<string, Callback> eventTable = new Dictionary<string, Callback>();

    public static void AddListener(string eventType, Callback handler)
    {
        eventTable.TryGetValue(eventType, out Callback callback);
        eventTable[eventType] = callback + handler;
    }

    public static void RemoveListener(string eventType, Callback handler)
    {
        // This throws KeyNotFoundException for a name that has no listeners. The entry is dropped
        // once its last handler is removed.
        Callback callback = eventTable[eventType] - handler;
        if (callback == null)
        {
            eventTable.Remove(eventType);
        }
        else
        {
            eventTable[eventType] = callback;
        }
    }

    public static void Broadcast(string eventType)
    {
        if (eventTable.TryGetValue(eventType, out Callback callback))
        {
            callback();
        }
    }
}

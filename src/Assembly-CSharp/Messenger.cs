using System;
using System.Collections.Generic;

/// <summary>
/// Static event hub: SDKManager broadcasts the ad events, the game's scripts listen to them.
/// A broadcast that nobody listens to does nothing.
/// </summary>
public static class Messenger
{
    static Dictionary<string, Action> eventTable = new Dictionary<string, Action>();

    public static void AddListener(string eventType, Action handler)
    {
        eventTable.TryGetValue(eventType, out Action listeners);
        eventTable[eventType] = listeners + handler;
    }

    public static void RemoveListener(string eventType, Action handler)
    {
        if (eventTable.ContainsKey(eventType))
        {
            eventTable[eventType] -= handler;
        }
    }

    public static void Broadcast(string eventType)
    {
        Action listeners;
        if (eventTable.TryGetValue(eventType, out listeners) && listeners != null)
        {
            listeners();
        }
    }
}

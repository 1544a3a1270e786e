/*
 * A static event hub in which each EGameEvent maps to one combined delegate. AddListener and
 * RemoveListener rebuild that entry with Delegate.Combine and Delegate.Remove. Broadcast casts it
 * to its own overload's callback type and calls the listeners in the order they were added.
 */
using System;
using System.Collections.Generic;

public delegate void Callback();
public delegate void Callback<T>(T arg);

/// <summary>
/// 事件中心
/// </summary>
public static class EventCenter
{
    private static Dictionary<EGameEvent, Delegate> m_eventTable = new Dictionary<EGameEvent, Delegate>();

    public static void AddListener(EGameEvent eventType, Callback handler)
    {
        m_eventTable[eventType] = Delegate.Combine(GetListener(eventType), handler);
    }

    public static void AddListener<T>(EGameEvent eventType, Callback<T> handler)
    {
        m_eventTable[eventType] = Delegate.Combine(GetListener(eventType), handler);
    }

    public static void RemoveListener(EGameEvent eventType, Callback handler)
    {
        // Removing the last listener stores null instead of dropping the key, and GetListener
        // treats that like a missing event.
        m_eventTable[eventType] = Delegate.Remove(GetListener(eventType), handler);
    }

    public static void RemoveListener<T>(EGameEvent eventType, Callback<T> handler)
    {
        m_eventTable[eventType] = Delegate.Remove(GetListener(eventType), handler);
    }

    public static void Broadcast(EGameEvent eventType)
    {
        Callback callback = GetListener(eventType) as Callback;
        if (callback != null)
        {
            callback();
        }
    }

    public static void Broadcast<T>(EGameEvent eventType, T arg)
    {
        // If the listeners were added with another argument type, the cast gives null and the
        // broadcast does nothing.
        Callback<T> callback = GetListener(eventType) as Callback<T>;
        if (callback != null)
        {
            callback(arg);
        }
    }

    private static Delegate GetListener(EGameEvent eventType)
    {
        Delegate d = null;
        m_eventTable.TryGetValue(eventType, out d);
        return d;
    }
}

using System;
using System.Collections.Generic;

/// <summary>
/// An event that its owner raises; handlers are added with AddAction or +=.
/// </summary>
public class EngineEvent
{
    private List<Action> actions = new List<Action>();

    public void AddAction(Action action)
    {
        actions.Add(action);
    }

    public static EngineEvent operator +(EngineEvent engineEvent, Action action)
    {
        engineEvent.AddAction(action);
        return engineEvent;
    }

    public void Invoke()
    {
        foreach (Action action in actions.ToArray())
        {
            action();
        }
    }
}

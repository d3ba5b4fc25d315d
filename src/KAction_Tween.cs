using System;

/// <summary>
/// One named action of a chain; each new one is made from the one before.
/// </summary>
public class KAction_Tween
{
    public KAction_Tween previousAction;
    public string actionName;

    public KAction_Tween(KAction_Tween previousAction)
    {
        this.previousAction = previousAction;
    }

    public void RunAction(string actionName, Action action)
    {
        this.actionName = actionName;
        action();
    }
}

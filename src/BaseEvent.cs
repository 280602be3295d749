/*
 * Carries an event's type string, target and current-target objects that only same-assembly code
 * can set, and a flag that StopPropagation raises.
 */
using UnityEngine;

public class BaseEvent {

    private string _type;
    internal object _target;
    internal object _currentTarget;

    internal bool isPropagationStopped;

    public BaseEvent(string type) {
        _type = type;
    }

    public string Type {
        get { return _type; }
        set { _type = value; }
    }

    public object Target {
        get { return _target; }
    }

    public object CurrentTarget {
        get { return _currentTarget; }
    }

    /// <summary>
    /// Repeated calls leave the flag true, and nothing in this class clears it.
    /// </summary>
    public void StopPropagation() {
        if (!isPropagationStopped) {
            isPropagationStopped = true;
        }
    }
}

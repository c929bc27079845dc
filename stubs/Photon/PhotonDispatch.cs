// Stand-in for Photon PUN's message delivery: how the in-process game server (not the real
// network) sends its callbacks (OnJoinedLobby, OnJoinedRoom...) to every script and calls the
// [RPC] methods on a PhotonView's object.
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

/// <summary>
/// Calls into the game's scripts: callbacks as Unity messages, RPCs by reflection (private
/// methods included, as Unity's messages are).
/// </summary>
internal static class PhotonDispatch
{
    private const BindingFlags DeclaredInstance =
        BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

    /// <summary>Logs a failed or refused call the way PUN reports one.</summary>
    internal static void LogError(string message)
    {
        Debug.LogError(message);
    }

    /// <summary>
    /// Sends the message methodName to every live script, the way PUN sends its callbacks; an
    /// exception in one is logged as Unity does without stopping the rest.
    /// </summary>
    internal static void Broadcast(string methodName)
    {
        foreach (UnityEngine.MonoBehaviour script in UnityEngine.Object.FindObjectsOfType<UnityEngine.MonoBehaviour>())
        {
            if (script != null)
            {
                Engine.Send(script, methodName);
            }
        }
    }

    /// <summary>
    /// Calls the [RPC] method methodName, with the parameters as given, on every script of the
    /// view's GameObject that has one. Logs an error when none does.
    /// </summary>
    internal static void CallRpc(PhotonView view, string methodName, object[] parameters)
    {
        if (view == null)
        {
            LogError("RPC \"" + methodName + "\" sent through a destroyed PhotonView.");
            return;
        }
        GameObject target = view.gameObject;
        bool called = false;
        foreach (UnityEngine.MonoBehaviour script in target.GetComponents<UnityEngine.MonoBehaviour>())
        {
            MethodInfo method = FindRpc(script.GetType(), methodName, parameters.Length);
            if (method != null)
            {
                Invoke(method, script, parameters);
                called = true;
            }
        }
        if (!called)
        {
            LogError("PhotonView on \"" + target.name + "\" has no method \"" + methodName
                + "\" marked with [RPC] that takes " + parameters.Length + " parameters.");
        }
    }

    /// <summary>The [RPC] method of that name and parameter count, the most derived first.</summary>
    private static MethodInfo FindRpc(Type type, string methodName, int count)
    {
        for (Type t = type; t != typeof(UnityEngine.MonoBehaviour); t = t.BaseType)
        {
            foreach (MethodInfo method in t.GetMethods(DeclaredInstance))
            {
                if (method.Name == methodName && method.GetParameters().Length == count && method.IsDefined(typeof(RPCAttribute), true))
                {
                    return method;
                }
            }
        }
        return null;
    }

    /// <summary>Calls the method; an exception it throws comes out as itself.</summary>
    private static void Invoke(MethodInfo method, object target, object[] arguments)
    {
        try
        {
            method.Invoke(target, arguments);
        }
        catch (TargetInvocationException e)
        {
            ExceptionDispatchInfo.Capture(e.InnerException).Throw();
        }
    }
}

// Stand-in for Photon PUN's message delivery: how the in-process game server (not the real
// network) sends its callbacks (OnJoinedLobby, OnJoinedRoom...) to every script and calls the
// [RPC] methods on a PhotonView's object.
using System;
using System.Collections.Generic;
using System.Globalization;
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
    /// Sends the message methodName to every live script, the way PUN sends its callbacks: one
    /// SendMessage (no receiver required) per GameObject that has a live script, so each script
    /// gets it once and an exception in one is logged as Unity does without stopping the rest.
    /// </summary>
    internal static void Broadcast(string methodName)
    {
        List<GameObject> receivers = new List<GameObject>();
        HashSet<GameObject> seen = new HashSet<GameObject>();
        foreach (UnityEngine.MonoBehaviour script in UnityEngine.Object.FindObjectsOfType<UnityEngine.MonoBehaviour>())
        {
            if (script != null && seen.Add(script.gameObject))
            {
                receivers.Add(script.gameObject);
            }
        }
        foreach (GameObject receiver in receivers)
        {
            if (receiver != null)
            {
                receiver.SendMessage(methodName, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    /// <summary>
    /// Calls the [RPC] method methodName, with parameters converted where needed, on every script
    /// of the view's GameObject that has one. Logs an error when none does.
    /// </summary>
    internal static void CallRpc(PhotonView view, string methodName, object[] parameters)
    {
        if (view == null)
        {
            LogError("RPC \"" + methodName + "\" sent through a destroyed PhotonView.");
            return;
        }
        if (parameters == null)
        {
            parameters = new object[0];
        }
        GameObject target = view.gameObject;
        bool called = false;
        foreach (UnityEngine.MonoBehaviour script in target.GetComponents<UnityEngine.MonoBehaviour>())
        {
            object[] arguments;
            MethodInfo method = FindRpc(script.GetType(), methodName, parameters, out arguments);
            if (method != null)
            {
                Invoke(method, script, arguments);
                called = true;
            }
        }
        if (!called)
        {
            LogError("PhotonView on \"" + target.name + "\" has no method \"" + methodName
                + "\" marked with [RPC] that takes (" + DescribeArguments(parameters) + ").");
        }
    }

    /// <summary>
    /// The [RPC] method of that name whose parameters take the given values, exact types preferred
    /// over converted ones. A declaration in a derived class hides one of the same signature in a
    /// base class. A trailing PhotonMessageInfo parameter is filled in.
    /// </summary>
    private static MethodInfo FindRpc(Type type, string methodName, object[] parameters, out object[] arguments)
    {
        HashSet<string> seen = new HashSet<string>();
        MethodInfo converted = null;
        object[] convertedArguments = null;
        for (Type t = type; t != null && t != typeof(UnityEngine.MonoBehaviour); t = t.BaseType)
        {
            foreach (MethodInfo method in t.GetMethods(DeclaredInstance))
            {
                if (method.Name != methodName)
                {
                    continue;
                }
                ParameterInfo[] declared = method.GetParameters();
                string signature = Signature(declared);
                if (!seen.Add(signature))
                {
                    continue;
                }
                if (method.GetCustomAttribute(typeof(RPCAttribute), true) == null)
                {
                    continue;
                }
                bool exact;
                object[] candidate = Bind(declared, parameters, out exact);
                if (candidate == null)
                {
                    continue;
                }
                if (exact)
                {
                    arguments = candidate;
                    return method;
                }
                if (converted == null)
                {
                    converted = method;
                    convertedArguments = candidate;
                }
            }
        }
        arguments = convertedArguments;
        return converted;
    }

    private static string Signature(ParameterInfo[] declared)
    {
        string signature = "";
        foreach (ParameterInfo parameter in declared)
        {
            signature += parameter.ParameterType.FullName + ";";
        }
        return signature;
    }

    /// <summary>
    /// The arguments for a method with the declared parameters, or null when the values do not
    /// fit. exact tells whether every value fitted without conversion.
    /// </summary>
    private static object[] Bind(ParameterInfo[] declared, object[] values, out bool exact)
    {
        exact = true;
        int count = declared.Length;
        bool withInfo = count > 0 && declared[count - 1].ParameterType == typeof(PhotonMessageInfo);
        if (withInfo)
        {
            count--;
        }
        if (count != values.Length)
        {
            return null;
        }
        object[] arguments = new object[declared.Length];
        for (int i = 0; i < count; i++)
        {
            Type wanted = declared[i].ParameterType;
            object value = values[i];
            if (value == null)
            {
                if (wanted.IsValueType && Nullable.GetUnderlyingType(wanted) == null)
                {
                    return null;
                }
                arguments[i] = null;
            }
            else if (wanted.IsInstanceOfType(value))
            {
                arguments[i] = value;
            }
            else if (WidensTo(value.GetType(), wanted))
            {
                arguments[i] = Convert.ChangeType(value, wanted, CultureInfo.InvariantCulture);
                exact = false;
            }
            else
            {
                return null;
            }
        }
        if (withInfo)
        {
            arguments[count] = new PhotonMessageInfo();
        }
        return arguments;
    }

    /// <summary>
    /// C#'s implicit numeric conversions: the ones that lose no range (an int for a float
    /// parameter, a byte for an int).
    /// </summary>
    private static bool WidensTo(Type from, Type to)
    {
        TypeCode source = Type.GetTypeCode(from);
        TypeCode target = Type.GetTypeCode(to);
        if (from.IsEnum || to.IsEnum)
        {
            return false;
        }
        switch (source)
        {
            case TypeCode.SByte:
                return target == TypeCode.Int16 || target == TypeCode.Int32 || target == TypeCode.Int64
                    || IsReal(target);
            case TypeCode.Byte:
                return target == TypeCode.Int16 || target == TypeCode.UInt16 || target == TypeCode.Int32
                    || target == TypeCode.UInt32 || target == TypeCode.Int64 || target == TypeCode.UInt64
                    || IsReal(target);
            case TypeCode.Int16:
                return target == TypeCode.Int32 || target == TypeCode.Int64 || IsReal(target);
            case TypeCode.UInt16:
            case TypeCode.Char:
                return target == TypeCode.Int32 || target == TypeCode.UInt32 || target == TypeCode.Int64
                    || target == TypeCode.UInt64 || IsReal(target)
                    || (source == TypeCode.Char && target == TypeCode.UInt16);
            case TypeCode.Int32:
                return target == TypeCode.Int64 || IsReal(target);
            case TypeCode.UInt32:
                return target == TypeCode.Int64 || target == TypeCode.UInt64 || IsReal(target);
            case TypeCode.Int64:
            case TypeCode.UInt64:
                return IsReal(target);
            case TypeCode.Single:
                return target == TypeCode.Double;
            default:
                return false;
        }
    }

    private static bool IsReal(TypeCode code)
    {
        return code == TypeCode.Single || code == TypeCode.Double || code == TypeCode.Decimal;
    }

    private static string DescribeArguments(object[] values)
    {
        string text = "";
        for (int i = 0; i < values.Length; i++)
        {
            if (i > 0)
            {
                text += ", ";
            }
            text += values[i] == null ? "null" : values[i].GetType().Name;
        }
        return text;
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

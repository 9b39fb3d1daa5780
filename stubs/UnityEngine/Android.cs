// Stand-in for Unity's Android Java bridge: no Java here; each object keeps its class name and the calls made on it,
// and startActivity prints the intent it was handed with what was set on it.
using System.Collections.Generic;

namespace UnityEngine;

public class AndroidJavaObject
{
    readonly string name;
    readonly List<string> calls = new List<string>();

    public AndroidJavaObject(string className, params object[] args) => name = className;

    public void Call(string methodName, params object[] args)
    {
        Record(methodName, args);
        if (methodName == "startActivity") Debug.Log("startActivity " + args[0]);
    }

    /// <summary>
    /// Any T other than AndroidJavaObject throws InvalidCastException here; Unity returns the Java
    /// value.
    /// </summary>
    public T Call<T>(string methodName, params object[] args) => Result<T>(Record(methodName, args));

    public T CallStatic<T>(string methodName, params object[] args) => Result<T>(Record(methodName, args));

    public T GetStatic<T>(string fieldName) =>
        typeof(T) == typeof(string) ? (T)(object)(name + "." + fieldName) : Result<T>(fieldName);

    string Record(string methodName, object[] args)
    {
        string call = methodName + "(" + string.Join(", ", args) + ")";
        calls.Add(call);
        return call;
    }

    // What a call returns: a new object named after where it came from.
    T Result<T>(string member) => (T)(object)new AndroidJavaObject(name + "." + member);

    public override string ToString() => calls.Count == 0 ? name : name + " {" + string.Join(", ", calls) + "}";
}

public class AndroidJavaClass : AndroidJavaObject
{
    public AndroidJavaClass(string className) : base(className) { }
}

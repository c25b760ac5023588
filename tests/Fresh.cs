using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// Each test starts as a new run of the program would: every static of the game and of the
/// stand-ins back to the value it had before anything ran, and a PlayerPrefs folder of its own.
/// </summary>
public abstract class Fresh : IDisposable
{
    static List<KeyValuePair<FieldInfo, object>> s_FirstValues;
    static readonly MethodInfo s_Clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

    protected readonly string PrefsFolder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));

    protected Fresh()
    {
        NewRun();
    }

    /// <summary>A new run of the program over the same saved data.</summary>
    protected void NewRun()
    {
        if (s_FirstValues == null)
        {
            s_FirstValues = new List<KeyValuePair<FieldInfo, object>>();
            foreach (Assembly a in new[] { typeof(Archive).Assembly, typeof(Engine).Assembly })
                foreach (Type t in a.GetTypes().Where(t => !t.ContainsGenericParameters))
                {
                    RuntimeHelpers.RunClassConstructor(t.TypeHandle);
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                        if (!f.IsLiteral && !f.IsInitOnly) s_FirstValues.Add(new KeyValuePair<FieldInfo, object>(f, Copy(f.GetValue(null))));
                }
        }
        foreach (KeyValuePair<FieldInfo, object> p in s_FirstValues) p.Key.SetValue(null, Copy(p.Value));
        PlayerPrefs.Folder = PrefsFolder;
        Engine.ThrowExceptions = true;
        Debug.Sink = s => { };
        Example.Scenes.Register();
    }

    /// <summary>Starts the program as the start does: the Menu scene and its first frame.</summary>
    protected void Launch()
    {
        Engine.LoadScene("Menu");
        Engine.Frame(Example.Program.FRAME);
    }

    /// <summary>One of the start's commands, as a player types it.</summary>
    protected string Do(string command)
    {
        return Example.Program.Run(command.Split(' '));
    }

    /// <summary>Saved data as an earlier run left it.</summary>
    protected void Saved(params string[] keyValues)
    {
        Directory.CreateDirectory(PrefsFolder);
        File.WriteAllLines(Path.Combine(PrefsFolder, "PlayerPrefs.txt"), keyValues.Select(kv => kv.Replace('=', '\t')));
    }

    /// <summary>Every active text's name and what it says, as the start's show command prints it.</summary>
    protected string Screen { get { return Example.Program.Show(); } }

    static object Copy(object v)
    {
        if (v == null || v is string || v is Delegate || v is Type || v.GetType().IsValueType) return v;
        if (v is Array) return ((Array)v).Clone();
        PropertyInfo count = v is IEnumerable ? v.GetType().GetProperty("Count") : null;
        if (count != null) return (int)count.GetValue(v) == 0 ? Activator.CreateInstance(v.GetType()) : v;
        return s_Clone.Invoke(v, null);
    }

    public void Dispose()
    {
        if (Directory.Exists(PrefsFolder)) Directory.Delete(PrefsFolder, true);
    }
}

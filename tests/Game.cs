using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is static: one game at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    /// <summary>
    /// Plays the scene through the start with the commands, the scripts' static fields first set back as a new
    /// process has them; each game saves to its own file unless given one.
    /// </summary>
    public static string Play(string scene, string commands, string savedValues = null) {
        foreach (FieldInfo field in typeof(GeneralVar).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(MonoBehaviour)))
                     .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public))) field.SetValue(null, Activator.CreateInstance(field.FieldType));
        GeneralVar.vida = 2;
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", savedValues ?? Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt"));
        StringWriter output = new StringWriter();
        Program.Run(scene, new StringReader(commands), output);
        return output.ToString();
    }
}

using System;
using System.IO;
using Xunit;

// The engine's state is static: one game at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    /// <summary>Plays the scene through the start with the commands; each game saves to its own file unless given one.</summary>
    public static string Play(string scene, string commands, string savedValues = null) {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", savedValues ?? Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt"));
        StringWriter output = new StringWriter();
        Program.Run(scene, new StringReader(commands), output);
        return output.ToString();
    }
}

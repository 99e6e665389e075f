using System;
using System.IO;
using Xunit;

// The scripts' static state and the player's frame loop live for the whole process: no two tests at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Output
{
    // What the scripts and the plug-in stand-ins print while the action runs.
    public static string Of(Action action)
    {
        var before = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(before);
        }
        return output.ToString();
    }
}

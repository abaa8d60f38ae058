/*
 * Runs Program.Main with the console redirected into a string, then checks the mission popup, the
 * win label and the final scene load.
 */
using System;
using System.IO;
using Xunit;

public class ExampleTests : SceneTest
{
    [Fact]
    public void ExamplePlaysALevelsStartAndEnd()
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        Program.Main();
        Console.SetOut(console);
        // Carriage returns are stripped so the multi-line match holds whatever line ending the
        // platform writes.
        Assert.Contains("MissionTutorialPopup shows:\n  levelName: Level 1\n", output.ToString().Replace("\r", ""));
        Assert.Contains("levelLabel: Level 1 completed!", output.ToString());
        Assert.EndsWith("Next loads scene Level: level 2" + Environment.NewLine, output.ToString());
    }
}

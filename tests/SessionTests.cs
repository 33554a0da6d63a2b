/*
 * Runs Program.Main with the folder and the file path as console input, and checks the queue,
 * result and rebuilt names it prints.
 */
using System;
using System.IO;
using Xunit;

public class SessionTests : SceneTest
{
    [Fact]
    public void TheStartPlaysASessionFromTheMenuToTheResultAndBack()
    {
        var output = new StringWriter();
        var stdout = Console.Out;
        Console.SetOut(output);
        Console.SetIn(new StringReader(Folder + "\n" + Path.Combine(Folder, "Substation.hpit") + "\n"));
        // Console output is restored even if Main throws.
        try { Assert.Equal(0, Program.Main()); }
        finally { Console.SetOut(stdout); }
        Assert.Contains("Queue:\nB1 : 1\nB2 : 2\nQ3 : 3\n", output.ToString());
        Assert.Contains("Результат : 75%", output.ToString());
        Assert.Contains("Rebuilt from the file: B1, B2, Q3", output.ToString());
    }
}

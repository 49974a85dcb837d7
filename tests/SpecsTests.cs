/*
 * Runs the example program with the console captured and looks for its summary line, then runs a
 * spec directly to show that a missed expectation and a thrown exception each fail only their own
 * test.
 */
using System.Collections.Generic;
using System.IO;
using Xunit;

public class SpecsTests
{
    [Fact]
    public void theExampleRunsEverySpecOfSrc()
    {
        TextWriter console = System.Console.Out;
        StringWriter output = new StringWriter();
        System.Console.SetOut(output);
        try
        {
            System.Reflection.Assembly.Load("example").EntryPoint.Invoke(null, new object[] { new string[0] });
        }
        finally
        {
            // Restored in finally so that a throwing program doesn't leave the console redirected.
            System.Console.SetOut(console);
        }
        Assert.Contains("21 passed, 0 failed", output.ToString());
    }

    class failing : gunpowder
    {
        public override void run()
        {
            describe("failing", (System.Action)delegate()
            {
                it("expects", (System.Action)delegate() { expect(1).toEqual(2); });
                it("throws", (System.Action)delegate() { throw new System.Exception("thrown"); });
                it("passes", (System.Action)delegate() { expect(true).toBeTruthy(); });
            });
        }
    }

    [Fact]
    public void failingTestsAreCountedAndTheRunGoesOn()
    {
        failing spec = new failing();
        spec.run();
        List<gunpowder.test> tests = spec.runTests();
        Assert.Equal("expected 1 to equal 2", tests[0].failure);
        // Only Contains, since runTests puts "threw" and the exception's type name before its
        // message.
        Assert.Contains("thrown", tests[1].failure);
        Assert.Equal("failing passes", tests[2].name);
        Assert.Null(tests[2].failure);
    }
}

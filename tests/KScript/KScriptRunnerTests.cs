/*
 * Tests write each script to a temporary file, hand the stream to KScriptRunner, register
 * callbacks as extensions and compare what those callbacks receive after Run. Each command reaches
 * an extension as a list of strings: the command name first, then its evaluated arguments. The
 * fact checks a full stage script against two extensions, and the theory checks expressions and
 * control flow through the flattened strings built by Run.
 */
using System.Collections.Generic;
using System.IO;
using KScript;
using Xunit;

namespace LORVEVIK.Tests.KScript
{
    /// <summary>
    /// Scripts go in as files, the way the game hands them over, and come out as the commands the
    /// runner gives its extensions.
    /// </summary>
    public class KScriptRunnerTests
    {
        /// <summary>
        /// Writes the script to a file and opens it as the game does.
        /// </summary>
        private static FileStream Open(string script)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, script);
            // DeleteOnClose removes the temporary file once the stream is closed.
            return new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read, 4096, FileOptions.DeleteOnClose);
        }

        /// <summary>
        /// Each command as its name and arguments joined by '|', the commands joined by ' '.
        /// </summary>
        private static string Run(string script)
        {
            List<string> seen = new List<string>();
            KScriptRunner runner = new KScriptRunner(Open(script));
            runner.AddExtension(args => seen.Add(string.Join("|", args)));
            runner.Run();
            return string.Join(" ", seen);
        }

        [Fact]
        public void StageScriptHandsEveryCommandToEachExtensionInOrder()
        {
            // The C# escape \\n puts a backslash and n into the script, so the expected
            // "Hello\nthere" shows the runner turning it into a real newline. The loop bounds are
            // inclusive, giving waits of 10, 20 and 30. Since n becomes 3, the test n > 2 picks n.
            string script =
                "// a stage script\n" +
                "who = \"player1\";\n" +
                "n = 2;\n" +
                "@mes(who, \"Alice\", \"Hello\\nthere\");\n" +
                "for (k = 1 to 3) @wait(k * 10);\n" +
                "n += 1;\n" +
                "@role(\"boss\", n > 2 ? n : 0);\n" +
                "@waitclick;\n";
            List<List<string>> first = new List<List<string>>();
            List<List<string>> second = new List<List<string>>();
            KScriptRunner runner = new KScriptRunner(Open(script));
            runner.AddExtension(args => first.Add(args));
            runner.AddExtension(args => second.Add(args));
            runner.Run();

            Assert.Equal(new[]
            {
                new List<string> { "mes", "player1", "Alice", "Hello\nthere" },
                new List<string> { "wait", "10" },
                new List<string> { "wait", "20" },
                new List<string> { "wait", "30" },
                new List<string> { "role", "boss", "3" },
                new List<string> { "waitclick" },
            }, first);
            // Both extensions must see the same sequence of commands.
            Assert.Equal(first, second);
        }

        /// <summary>
        /// In the compound-assignment case c goes 6, 7, 5, 15, 3, because division is integer
        /// division. In the for case the k++ inside the body skips values, so sum is 1 + 3 and k
        /// ends at 5. In the switch case, case 2 emits only 2 and does not fall through to default.
        /// </summary>
        [Theory]
        [InlineData("a = 3; b = a * 2 + 1; s = \"hi\"; @r(b, s, 2 ** 3, 10 % 4, -a, 7 / 2);", "r|7|hi|8|2|-3|3")]
        [InlineData("c = 2 * 3; c += 1; c -= 2; c *= 3; c /= 5; x = 7; x /= 2; @r(c, x);", "r|3|3")]
        [InlineData("if (1 > 2) @r(1); else @r(2); if (2 >= 2) { @r(3); @r(4); } if (0) @r(5); else { } @r(6);", "r|2 r|3 r|4 r|6")]
        [InlineData("i = 0; while (i < 5) { i++; if (i == 2) continue; if (i == 4) break; @r(i); } @r(i);", "r|1 r|3 r|4")]
        [InlineData("i = 0; while (i < 5) { i++; if (i < 3) @r(i); else break; } @r(i);", "r|1 r|2 r|3")]
        [InlineData("i = 0; do { i += 1; @r(i); } while (i < 2) do @r(9); while (0)", "r|1 r|2 r|9")]
        [InlineData("sum = 0; for (k = 1 to 4) { sum += k; k++; } @r(sum, k); for (j = 2 downto 1) @r(j);", "r|4|5 r|2 r|1")]
        [InlineData("switch (2) { case 1: @r(1); case 2: @r(2); default: @r(0); } switch (5) { case 1: @r(1); default: @r(0); }", "r|2 r|0")]
        [InlineData("a = 3; @r(a > 2 ? 10 : 20, a < 2 ? 10 : 20);", "r|10|20")]
        public void StatementsEvaluate(string script, string commands)
        {
            Assert.Equal(commands, Run(script));
        }
    }
}

/*
 * Runs the console program's entry point with no arguments while standard output is captured, and
 * checks the trimmed text is Menor; the finally block restores the console.
 */
using System;
using System.IO;
using Xunit;

namespace Tests
{
	public class ConsoleTests
	{
		[Fact]
		public void ConsolePrintsTheExpressionsResult()
		{
			StringWriter output = new StringWriter();
			TextWriter console = Console.Out;
			Console.SetOut(output);
			try
			{
				typeof(ExpressionConsole.CustomFunction).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
			}
			finally
			{
				Console.SetOut(console);
			}
			Assert.Equal("Menor", output.ToString().Trim());
		}
	}
}

// The start: builds one level's garage scene and plays it from commands on standard input, one a line.
using System;
using System.Linq;

if (args.Length == 0 || !int.TryParse (args [0], out int level) || level < 1 || level > 8)
{
	Console.Error.WriteLine ("usage: dotnet run --project example -- LEVEL(1-8) [SwitchingTest]");
	return 1;
}
Scene scene = new Scene (level, args.Contains ("SwitchingTest"), Console.Out);
string line;
while ((line = Console.ReadLine ()) != null)
{
	if (Console.IsInputRedirected)
		Console.WriteLine ("> " + line);
	try
	{
		scene.Run (line);
	}
	catch (Exception e)
	{
		// Unity logs a script's exception and plays on
		Console.WriteLine ("exception: " + e.GetBaseException ().Message);
	}
}
return 0;

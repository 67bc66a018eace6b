// Starts the game's scripts with the example host: dotnet run --project example -- [VARIATION | tryagain],
// then one command a line on standard input.
using System;
using UnityEngine;

Host host = new Host();
host.Load(args.Length > 0 ? args[0] : null);
string line;
while (!Application.quitCalled && (line = Console.ReadLine()) != null)
{
	string output = host.Run(line);
	if (output.Length > 0)
		Console.WriteLine(output);
}

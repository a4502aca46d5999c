// dotnet run --project play -- LEVEL: plays level LEVEL (1-10) with the commands read from standard input.
using System;

if (args.Length != 1 || !int.TryParse(args[0], out int level))
{
    Console.Error.WriteLine("usage: dotnet run --project play -- LEVEL, then one command a line");
    return 2;
}
Play.Start(level);
for (string line; (line = Console.ReadLine()) != null;)
    Play.Run(line);
return 0;

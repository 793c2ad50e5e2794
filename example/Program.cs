// The start: builds level 0, then turns each command typed on standard input into touches and frames.
Game.Start(args.Length > 0 ? args[0] : ".");
string line;
while ((line = System.Console.ReadLine()) != null)
	Game.Run(line);

using System;

// Plays the game from typed commands, one a line (the README lists them), until the input ends or
// the game does.
Game game = new Game();
string line;
while (!game.over && (line = Console.ReadLine()) != null)
{
    game.Do(line);
}

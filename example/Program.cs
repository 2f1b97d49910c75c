using System;

/// <summary>
/// The start: `dotnet run --project example` opens the main menu, `-- N` starts level N. Commands
/// come on standard input, one a line (see README.md).
/// </summary>
static class Program
{
    static void Main(string[] args)
    {
        var host = new Host();
        if (args.Length > 0)
        {
            host.Gameplay(int.Parse(args[0]));
        }
        else
        {
            host.MainMenu();
        }
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                host.Do(line);
            }
            catch (ArgumentException e)
            {
                Console.WriteLine(e.Message);
            }
        }
    }
}

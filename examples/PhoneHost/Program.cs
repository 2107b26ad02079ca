// Does the phone's part for the game on the stand-in in stubs/WindowsPhone: starts the app at the
// page that its manifest names and plays the commands read from standard input.
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Baloon;
using WindowsPhone;

// Creates the app, whose base constructor makes it the Application.Current that the Emulator
// reads. It then opens the manifest's start page and plays one command per line of standard input.
// This goes on until input ends, quit is read or the app closes.
new App();
Emulator.Start();
string line;
// ClosedBy is checked before reading, so no command reaches a closed app, where Run would throw
// InvalidOperationException, which the catch below does not take.
while (Emulator.ClosedBy == null && (line = Console.ReadLine()) != null)
{
    // A blank line has no words, so FirstOrDefault gives null and the line is skipped.
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        switch (words.FirstOrDefault())
        {
            case null: break;
            case "tap": Emulator.Tap(words[1]); break;
            // Invariant culture makes "1.5" parse the same on any machine.
            case "drag": Emulator.Drag(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture)); break;
            case "tick": Emulator.Tick(words.Length > 1 ? int.Parse(words[1]) : 1); break;
            case "back": Emulator.Back(); break;
            case "look": Look(); break;
            case "quit": return;
            default: Console.WriteLine("commands: tap NAME, drag X Y, tick N, back, look, quit"); break;
        }
    }
    catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
    {
        // A missing argument, a bad number or a button the page lacks is reported here and the
        // loop goes on.
        Console.WriteLine("error: " + e.Message);
    }
}

static void Look()
{
    Console.WriteLine("shown: " + Emulator.Page.GetType().FullName);
    foreach (FrameworkElement element in Emulator.NamedElements)
    {
        // Named elements of any other type are not printed.
        if (element is Button button)
            Console.WriteLine("  button " + button.Name + ": " + button.Content);
        else if (element is TextBlock text)
            Console.WriteLine("  text " + text.Name + ": " + text.Text);
        else if (element is Image image)
            Console.WriteLine("  image " + image.Name + ": " + (image.Source as BitmapImage)?.UriSource);
    }
    Console.WriteLine("sprites of the last frame:");
    foreach (Sprite sprite in Emulator.LastFrame)
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0} at ({1:0.##}, {2:0.##})", sprite.Asset, sprite.Position.X, sprite.Position.Y));
}

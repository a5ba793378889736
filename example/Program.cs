/*
 * Reads commands one per line from standard input and plays them against one Scene, printing its
 * status after each good command. A tap only queues a touch, which counts once a later wait runs a
 * frame. Engine.Quit runs whether quit or the end of input ended the loop.
 */
using System;
using System.Globalization;
using UnityEngine;

// The start: builds the scene, then plays it from commands on standard input, one a line.
var scene = new Scene();
string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // An empty line becomes the empty command, which the final else rejects with the command list.
    var command = words.Length > 0 ? words[0] : "";
    if (command == "quit")
        break;
    try
    {
        if (command == "press")
            scene.Press();
        else if (command == "tap")
            Engine.Touch(new Vector2(float.Parse(words[1], CultureInfo.InvariantCulture),
                float.Parse(words[2], CultureInfo.InvariantCulture)));
        else if (command == "wait")
            scene.Wait(int.Parse(words[1]));
        else if (command == "restart")
            scene.Restart();
        else
            throw new FormatException();
    }
    catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
    {
        Console.WriteLine("commands: press, tap X Y, wait N, restart, quit");
        continue;
    }
    Console.WriteLine(scene.Status());
}
Engine.Quit();

// Plays the Unity host's part: loads the scene, runs the frames and passes on the player's taps.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    public static Spawner Scene(float left, float right)
    {
        // Start runs first so that GameManager.instance points at this new manager, and each call
        // replaces the previous one.
        new GameManager().SendMessage("Start");
        Spawner spawner = new Spawner();
        // Fills private serialized fields by reflection, as the Unity editor would; a misspelt
        // name makes GetField return null, and the SetValue call then throws.
        void Serialize(string field, object value) => typeof(Spawner).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(spawner, value);
        Serialize("posLeft", new Transform { position = new Vector3(left, 0, 0) });
        Serialize("posRight", new Transform { position = new Vector3(right, 0, 0) });
        Serialize("stair", new CubeMoving());
        // Sent only after all three fields are filled.
        spawner.SendMessage("Start");
        return spawner;
    }

    /// <summary>
    /// Call Scene first. A frame is one Update of the spawner, with its length given in
    /// Time.deltaTime.
    /// </summary>
    public static void Frame(float seconds)
    {
        Time.deltaTime = seconds;
        Spawner.spawner.SendMessage("Update");
    }

    public static void Main()
    {
        Scene(-1, 1);
        GameManager.instance.play = true;
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Only the most recently instantiated block can be tapped. It is looked up before
            // parsing, so a tap hits the last block shown in the previous printout.
            CubeMoving newest = Component.FindObjectsOfType<CubeMoving>().LastOrDefault();
            // Parsing follows the current culture, so 0.5 may fail where the decimal separator is
            // a comma.
            if (float.TryParse(line, out float seconds))
                Frame(seconds);
            else if (line == "tap" && newest != null)
                newest.SendMessage("OnMouseDown");
            else
                Console.WriteLine("Expected a number of seconds or tap");
            // Printed after every input line, valid or not, e.g. score 0, blocks: (-1, 0) (1, 0
            // shining).
            Console.WriteLine($"score {GameManager.instance.getScore()}, blocks:" + string.Concat(Component.FindObjectsOfType<CubeMoving>().Select(b => $" ({b.transform.position.x}, {b.transform.position.y}{(b.shine ? " shining" : "")})")));
        }
    }
}

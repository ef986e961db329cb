using UnityEngine;

/// <summary>
/// The start: Unity is not here, so this hands the game's prefabs and scenes to the engine stand-in
/// and runs its frame loop on the lines typed on standard input.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Register();
        Host.Run(System.Console.In);
    }

    public static void Register()
    {
        Prefabs.Register();
        Scenes.Register();
    }
}

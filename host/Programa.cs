// The start: dotnet run --project host -- [SCENE] [--prefs FILE]
// Loads SCENE (inicio unless named) into the stand-in engine and reads typed commands until the
// input ends or the game quits.
using System;

public static class Programa
{
    public static int Main(string[] args)
    {
        string escena = "inicio", prefs = "prefs.json";
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--prefs" && i + 1 < args.Length) prefs = args[++i];
            else escena = args[i];
        }
        Consola.Preparar(prefs, Console.Out);
        UnityEngine.Motor.CargarEscena(escena);
        string linea;
        while (!UnityEngine.Motor.Terminado && (linea = Console.ReadLine()) != null)
        {
            if (!Consola.Ejecutar(linea, Console.Out))
                Console.WriteLine("commands: frames N | show | tap [NAME] | hold NAME | release | key NAME | tilt X | enter NAME [TAG] [WHO] | hit SPEED");
        }
        return 0;
    }
}

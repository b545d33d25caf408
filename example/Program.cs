/*
 * Builds a controller wrapper for the model argument, preloads the given values, opens
 * communication, then prints all tag names and each listed item's value.
 */
using System;
using System.Collections.Generic;

// Usage: MODEL PORT PEER ITEM...; an ITEM "name=value" is put into the stand-in controller first, a bare "name" is only read.
internal static class Program
{
    private static int Main(string[] args)
    {
        try
        {
            // Chooses which controller class the constructor below creates, so it is set first.
            Compolet.settingsModelType = args[0];
            using (Compolet compolet = new Compolet())
            {
                List<string> names = new List<string>();
                for (int i = 3; i < args.Length; i++)
                {
                    // A limit of 2 keeps any later '=' in the value: "a=b=c" gives name "a" and
                    // value "b=c".
                    string[] item = args[i].Split(new[] { '=' }, 2);
                    names.Add(item[0]);
                    if (item.Length == 2)
                    {
                        compolet.GetActiveCompoletInstance().Variables[item[0]] = item[1];
                    }
                }
                compolet.SetCommunication(int.Parse(args[1]), args[2]);
                Console.WriteLine("Tags: " + string.Join(", ", compolet.EnumerateAllTags()));
                object[] values = compolet.ReadMultipleTags(names.ToArray());
                for (int i = 0; i < names.Count; i++)
                {
                    // A name the controller lacks reads back as null.
                    Console.WriteLine(names[i] + " = " + (values[i] ?? "(none)"));
                }
            }
            return 0;
        }
        catch (Exception e)
        {
            // Missing arguments, a non-numeric port or an unknown model all end here, with exit
            // code 1.
            Console.WriteLine(e.Message);
            return 1;
        }
    }
}

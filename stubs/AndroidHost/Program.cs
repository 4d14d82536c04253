// Stand-in for the Android device: starts the app's launcher activity, then reads typed input
// (see Device) and prints the screen after each line.
using System;

namespace AndroidHost
{
    public static class Program
    {
        public static void Main()
        {
            using var device = new Device();
            Console.WriteLine(device.Start());
            string line;
            while (!device.Closed && (line = Console.ReadLine()) != null)
            {
                if (line.Trim() == "quit") break;
                if (line.Trim().Length == 0) continue;
                Console.WriteLine(device.Execute(line));
            }
        }
    }
}

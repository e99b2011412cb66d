/*
 * Prints OsVer.txt from the application's base directory as ASCII, or a not-found message, then
 * waits for a key.
 */
using System;

namespace ConsoleApp1
{
    internal class Program
    {
        private static void Main(string[] args)
        {
            var path = "OsVer.txt";
            if (System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + path))
            {
                // Non-ASCII bytes decode as question marks.
                Console.WriteLine(System.IO.File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + path, System.Text.Encoding.ASCII));
            }
            else
            {
                Console.WriteLine("Not Found OsVer.txt");
            }
            Console.ReadKey();
        }
    }
}

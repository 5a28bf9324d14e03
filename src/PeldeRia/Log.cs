/*
 * Writes each message to standard output with its level in brackets. All four levels use one
 * format, and nothing is filtered by level.
 */
using System;

namespace PeldeRia
{
    public static class Log
    {
        public static void Debug(string varText)
        {
            Write("Debug", varText);
        }

        public static void Info(string varText)
        {
            Write("Info", varText);
        }

        public static void Warning(string varText)
        {
            Write("Warning", varText);
        }

        public static void Error(string varText)
        {
            Write("Error", varText);
        }

        private static void Write(string varLevel, string varText)
        {
            // For example, Info("x") prints "[Info] x".
            Console.WriteLine("[" + varLevel + "] " + varText);
        }
    }
}

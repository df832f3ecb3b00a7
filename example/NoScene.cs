using System;

namespace Example
{
    public static class Start
    {
        public static int Main(string[] args)
        {
            Console.WriteLine("The scene is not built yet: it waits for src/Lib, src/Pages and src/Components in the build.");
            return 1;
        }
    }
}

using System;

namespace Example
{
    public static class Start
    {
        public static int Main(string[] args)
        {
            Console.WriteLine("The scene is not built yet: the start issue fills it in.");
            return 0;
        }
    }
}

// The start program: does the Unity player's part for the app (the scenes' objects, the resources, the frame loop)
// and no more. `--frames N` or `--seconds S` stop a scripted run.
using System;
using System.Globalization;

namespace Start
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int frames = int.MaxValue;
            double seconds = double.PositiveInfinity;
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--frames") frames = int.Parse(args[++i], CultureInfo.InvariantCulture);
                else if (args[i] == "--seconds") seconds = double.Parse(args[++i], CultureInfo.InvariantCulture);
            }
            Host.Result result = Host.Run(frames, seconds, Console.Out);
            return result.Failure == null ? 0 : 1;
        }
    }
}

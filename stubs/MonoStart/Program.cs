// Stand-in: start-up helper for Mono. Applies MonoPatches, then runs GALVEFEN.exe's entry point on
// an STA thread with the given arguments.
using System;
using System.IO;
using System.Reflection;
using System.Threading;

namespace MonoStart
{
    static class Program
    {
        static int Main(string[] args)
        {
            MonoPatches.Apply();
            Assembly program = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GALVEFEN.exe"));
            MethodInfo entry = program.EntryPoint;
            Thread thrd = new Thread(() => entry.Invoke(null, entry.GetParameters().Length == 0 ? null : new object[] { args }));
            thrd.SetApartmentState(ApartmentState.STA);
            thrd.Start();
            thrd.Join();
            return 0;
        }
    }
}

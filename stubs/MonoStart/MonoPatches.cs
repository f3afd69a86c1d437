// Stand-in: patches the places where Mono's System.IO.Ports, RegistryPermission and DataGridView fall
// short of .NET Framework, so the program's own code runs unchanged under Mono (see shared NOTES, README).
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Reflection;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;
using HarmonyLib;

namespace MonoStart
{
    public static class MonoPatches
    {
        static bool fApplied;
        static readonly Dictionary<SerialPort, int> PortGeneration = new Dictionary<SerialPort, int>();
        static readonly MethodInfo OnDataReceived = AccessTools.Method(typeof(SerialPort), "OnDataReceived", new[] { typeof(SerialDataReceivedEventArgs) });
        static readonly ConstructorInfo ArgsCtor = AccessTools.Constructor(typeof(SerialDataReceivedEventArgs), new[] { typeof(SerialData) });

        public static void Apply()
        {
            lock (PortGeneration)
            {
                if (fApplied) return;
                fApplied = true;
            }
            Harmony harmony = new Harmony("MonoStart");
            // Mono throws NotImplementedException from the threshold setter; .NET stores it.
            harmony.Patch(AccessTools.PropertySetter(typeof(SerialPort), "ReceivedBytesThreshold"),
                prefix: new HarmonyMethod(typeof(MonoPatches), nameof(SkipOriginal)));
            // DTR/RTS ioctls fail on a pseudo-terminal, which has no modem lines.
            harmony.Patch(AccessTools.Method(AccessTools.TypeByName("System.IO.Ports.SerialPortStream"), "SetSignal"),
                prefix: new HarmonyMethod(typeof(MonoPatches), nameof(SkipOriginal)));
            // Mono never raises DataReceived; raise it while bytes wait.
            harmony.Patch(AccessTools.Method(typeof(SerialPort), "Open"),
                postfix: new HarmonyMethod(typeof(MonoPatches), nameof(OpenPostfix)));
            // Mono's AddPathList takes one access flag at a time.
            harmony.Patch(AccessTools.Method(typeof(RegistryPermission), "AddPathList", new[] { typeof(RegistryPermissionAccess), typeof(string) }),
                prefix: new HarmonyMethod(typeof(MonoPatches), nameof(AddPathListPrefix)));
            // Mono throws for values beyond the row's cells; .NET ignores them.
            harmony.Patch(AccessTools.Method(typeof(DataGridViewRow), "SetValues"),
                prefix: new HarmonyMethod(typeof(MonoPatches), nameof(SetValuesPrefix)));
            // Mono's row header cell takes only strings; .NET shows any value as text.
            harmony.Patch(AccessTools.Method(typeof(DataGridViewRowHeaderCell), "SetValue"),
                prefix: new HarmonyMethod(typeof(MonoPatches), nameof(HeaderSetValuePrefix)));
        }

        static void HeaderSetValuePrefix(ref object value)
        {
            if (value != null && !(value is string))
                value = Convert.ToString(value);
        }

        static void SetValuesPrefix(DataGridViewRow __instance, ref object[] values)
        {
            if (values != null && __instance.Cells.Count > 0 && values.Length > __instance.Cells.Count)
                Array.Resize(ref values, __instance.Cells.Count);
        }

        static bool SkipOriginal() => false;

        static bool AddPathListPrefix(RegistryPermission __instance, RegistryPermissionAccess access, string pathList)
        {
            RegistryPermissionAccess[] flags = { RegistryPermissionAccess.Read, RegistryPermissionAccess.Write, RegistryPermissionAccess.Create };
            if (Array.IndexOf(flags, access) >= 0 || access == RegistryPermissionAccess.NoAccess)
                return true;
            foreach (RegistryPermissionAccess flag in flags)
            {
                if ((access & flag) != 0)
                    __instance.AddPathList(flag, pathList);
            }
            return false;
        }

        static void OpenPostfix(SerialPort __instance)
        {
            int iGeneration;
            lock (PortGeneration)
            {
                PortGeneration.TryGetValue(__instance, out iGeneration);
                PortGeneration[__instance] = ++iGeneration;
            }
            Thread thrd = new Thread(() => RaiseDataReceived(__instance, iGeneration)) { IsBackground = true };
            thrd.Start();
        }

        static void RaiseDataReceived(SerialPort port, int iGeneration)
        {
            object args = ArgsCtor.Invoke(new object[] { SerialData.Chars });
            try
            {
                while (port.IsOpen && PortGeneration[port] == iGeneration)
                {
                    if (port.BytesToRead > 0)
                        OnDataReceived.Invoke(port, new[] { args });
                    Thread.Sleep(1);
                }
            }
            catch (Exception)
            {
                // The port was closed under the thread; a later Open starts a new one.
            }
        }
    }
}

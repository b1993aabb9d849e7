/*
 * Reports through the exit code whether every POP*.ini file directly in the OEM preload command
 * folder has a Main/SkuDisplayName value containing "Windows 8", in any letter case. It returns 0
 * only then, and 1 when the folder or files are missing, a value fails to match, or an exception
 * occurs.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;

namespace BRANENO
{
    class Program
    {
        [DllImport("kernel32.dll")]
        public static extern uint GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, uint nSize, string lpFileName);

        static int Main(string[] args)
        {
            return run();
        }

        private static int run()
        {
            try
            {
                if (!Directory.Exists(@"C:\OEM\Preload\Command"))
                {
                    return 1;
                }

                string[] filePaths = Directory.GetFiles(@"C:\OEM\Preload\Command\", @"POP*.ini", SearchOption.TopDirectoryOnly);

                if (filePaths.Length == 0)
                {
                    return 1;
                }

                foreach (string filePath in filePaths)
                {
                    StringBuilder sb = new StringBuilder(64);
                    // The 64-character buffer cuts off longer values, so text beyond it is never
                    // checked, and a missing key yields the empty default, which fails the match.
                    GetPrivateProfileString("Main", "SkuDisplayName", "", sb, (uint)sb.Capacity, filePath);

                    // A single non-matching file fails the whole run.
                    if (sb.ToString().ToUpper().IndexOf("WINDOWS 8") == -1)
                    {
                        return 1;
                    }
                }
            }
            catch (Exception)
            {
                // Any I/O or interop exception yields 1.
                return 1;
            }

            return 0;
        }
    }
}

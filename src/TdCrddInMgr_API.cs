/*
 * Declares P/Invoke entry points into the native TdCrAddInMgr.dll. Every entry uses the Cdecl
 * calling convention and marshals strings as Unicode (UTF-16). Each returns an int whose meaning
 * is defined by the native library, and two of them take a window handle.
 */
using System;
using System.Windows;
using System.Runtime.InteropServices;

namespace CurrentMonitor
{
    public class TDCRADDINMGR_API
    {
        // l[^WnĂ鏊ĎÝŃBsł̂ŐKłB
        [DllImport("TdCrAddInMgr.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int TdCrSetup(IntPtr hWnd, string save_dir, int cr_locale);


        // JĂArCÜŞ°Ä­Řܰ˝ÝB
        [DllImport("TdCrAddInMgr.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int TdCrRun(IntPtr hWnd, string save_dir);


        // o[W ĚLĚz
        // OXw
        [DllImport("TdCrAddInMgr.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int TdCrGetVersions(string output_filepath);
    }


    internal class DllImportClass
    {
    }
}

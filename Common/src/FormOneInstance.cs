/*
 * Tells an application whether it is the first running copy by looking for a named Win32 mutex and
 * creating it when none exists. The created handle is not closed, so the mutex lasts until the
 * process exits.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace EvleRen.Common
{
	public class FormOneInstance
	{
		[DllImport("Kernel32.dll", EntryPoint = "OpenMutex", CharSet = CharSet.Auto)]  
		private static extern IntPtr OpenMutex( uint dwDesiredAccess, int bInheritHandle, string lpName );  
		[DllImport("Kernel32.dll", EntryPoint = "CreateMutex", CharSet = CharSet.Auto)]  
		private static extern IntPtr CreateMutex( IntPtr lpMutexAttributes, int bInitialOwner, string lpName );  
		public static bool IsFirst(string appId)
		{
			bool result = false;
			if( OpenMutex(0x1F0001, 0, appId) == IntPtr.Zero ) 
			{
				CreateMutex(IntPtr.Zero, 0, appId);                               
				result = true;
			}   
			return result;
		}
	}
}

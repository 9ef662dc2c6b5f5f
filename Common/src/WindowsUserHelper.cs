/*
 * Finds a local Windows account whose name begins with "IUS" by calling the Netapi32 user
 * enumeration API for the local machine (a null server name). IUSER_name requests level-0 records,
 * which match USER_INFO_0 and hold only the account name. It then walks the returned unmanaged
 * array record by record and stops at the first match. The buffer is released with
 * NetApiBufferFree whenever any entries were read, and an empty string is returned when no name
 * matches.
 */
using System;
using System.Runtime.InteropServices;

namespace EvleRen.Common
{
    public class WindowsUserHelper
    {
        /// <summary>
        /// Sequential Unicode layout lets each record's single pointer field be marshalled straight
        /// into a .NET string.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct USER_INFO_0
        {
            public string Username;
        }
        /// <summary>
        /// 获取当前clienttop所用的IIS匿名网站所用的windows用户名
        /// </summary>
        public static string IUSER_name()
        {
            int intPreMaxLength = -1, intEntriesRead, intEntriesTotal, intResumeHandle;
            IntPtr intPtrUserName;
            string strUserName = "";
            NetUserEnum(null, 0, 2, out intPtrUserName, intPreMaxLength,
                out intEntriesRead, out intEntriesTotal, out intResumeHandle);
            if (intEntriesRead > 0)
            {
                USER_INFO_0[] UserInfo = new USER_INFO_0[intEntriesRead];
                IntPtr intPtrUserName1 = intPtrUserName;
                for (int i = 0; i < intEntriesRead; i++)
                {
                    UserInfo[i] = (USER_INFO_0)Marshal.PtrToStructure(
                        intPtrUserName1, typeof(USER_INFO_0));
                    // Each record is one string pointer, so the cursor advances by the marshalled
                    // struct size to reach the next record.
                    intPtrUserName1 = new IntPtr(intPtrUserName1.ToInt64() +
                        Marshal.SizeOf(typeof(USER_INFO_0)));
                    // The prefix test runs on the trimmed name and is case-sensitive.
                    if (UserInfo[i].Username.Trim().StartsWith("IUS"))
                    {
                        strUserName = UserInfo[i].Username.Trim();
                        break;
                    }
                }
                // The buffer is freed after the loop, including when a match broke out early.
                NetApiBufferFree(intPtrUserName);
            }
            return strUserName;
        }

        [DllImport("Netapi32.dll ", EntryPoint = "NetUserEnum")]
        private static extern int NetUserEnum([MarshalAs(UnmanagedType.LPWStr)] string servername,
            int level, int filter, out IntPtr bufptr, int prefmaxlen, out int entriesread,
            out int totalentries, out int resume_handle);

        [DllImport("Netapi32.dll ", EntryPoint = "NetApiBufferFree")]
        private static extern int NetApiBufferFree(IntPtr Buffer);
    }
}

/*
 * Keeps a registration record for the program under the current user's registry key. The record is
 * the text "state|date", encrypted by Encrypt and read back by Decrypt with the same fixed DES key
 * and IV, and stored as Base64. On first read GetRegisterState writes a 15-day record with state
 * 0. RegisterGUID accepts a code whose first decrypted field matches the MAC that GetMAC reports,
 * then overwrites the record with state 1 and an expiry one year ahead.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using Microsoft.Win32;
using System.Management;
using System.Windows.Forms;
using System.Data;

namespace EvleRen.Common
{
	public class RegisterHelper
	{
		public RegisterHelper()
		{

		}

		/// <summary>
		/// Uses DES with its default CBC mode and PKCS7 padding, so the cipher text is padded to a
		/// multiple of 8 bytes; a 5-byte input becomes 8 bytes, which is 12 Base64 characters.
		/// </summary>
		public static string Encrypt(string input)
		{		
			byte[] bytekey={0x01,0x02,0x03,0x04,0x05,0x06,0x07,0x08};
			byte[] bytevalue={0x01,0x02,0x03,0x04,0x05,0x06,0x07,0x08};

			System.Text.UTF8Encoding utf8=new System.Text.UTF8Encoding();
			byte[] data=utf8.GetBytes(input);

			DESCryptoServiceProvider descsp=new DESCryptoServiceProvider();

			using( MemoryStream ms=new MemoryStream() )
			{
				CryptoStream cs=new CryptoStream(ms,descsp.CreateEncryptor(bytekey,bytevalue),CryptoStreamMode.Write);
				cs.Write(data,0,data.Length);
				// Writes the final padded block; without this call the stream would lack the last
				// block.
				cs.FlushFinalBlock();
				return Convert.ToBase64String(ms.ToArray());
			}
		}
		public  static string Decrypt(string input)
		{
			byte[] bytekey={0x01,0x02,0x03,0x04,0x05,0x06,0x07,0x08};
			byte[] bytevalue={0x01,0x02,0x03,0x04,0x05,0x06,0x07,0x08};

			System.Text.UTF8Encoding utf8=new System.Text.UTF8Encoding();
			DESCryptoServiceProvider descsp=new DESCryptoServiceProvider();
			// Bad Base64 throws FormatException, and wrong padding throws CryptographicException;
			// the callers in this class catch both.
			byte[] data=Convert.FromBase64String(input);

			using(MemoryStream ms=new MemoryStream())
			{
				CryptoStream cs = new CryptoStream(ms,descsp.CreateDecryptor(bytekey,bytevalue),CryptoStreamMode.Write);
				cs.Write(data,0,data.Length);
				cs.FlushFinalBlock();
				Console.WriteLine(utf8.GetString(ms.ToArray()));
				return utf8.GetString(ms.ToArray());
			}
		}
		public static string GetMAC()
		{
			try {
				ManagementClass mc;
				      mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
				      ManagementObjectCollection moc = mc.GetInstances();
				string Msg="";
				// Each IP-enabled adapter overwrites Msg, so the last one enumerated wins, and the
				// result is empty when none is enabled.
				foreach(ManagementObject mo in moc)
				{
				  if((bool)mo["IPEnabled"] == true)
				          Msg= mo["MacAddress"].ToString();
				 }
				return Msg;
			}
			catch(Exception err)
			{
				throw err;
			}
		}
		public static bool  RegisterGUID(string guid)
		{
			try
			{
				string  dmac=Decrypt(guid);
				// Only the first field is compared; a code with no '|' is compared whole.
				string[] strs=dmac.Split('|');
				if(strs[0]!=RegisterHelper.GetMAC())
					return false ;
				RegistryKey key=Registry.CurrentUser.CreateSubKey(@"SOFTWARE\EvleRen\gencode");
				// The date is turned into text with the current culture, and GetRegisterState
				// parses it back with DateTime.Parse in the same culture.
				string guidvalue=RegisterHelper.Encrypt("1|"+DateTime.Now.AddYears(1));
				key.SetValue("guid",guidvalue);
				return true;
			}
			catch(Exception)
			{
				return false ; 
			}
		}
		/// <summary>
		/// 
		/// </summary>
		/// <returns>返回剩余天数 负数代表已过期 零代表今日到期</returns>
		public static int GetRegisterState(out int state,out DateTime date)
		{
			try
			{

				RegistryKey key=Registry.CurrentUser.OpenSubKey(@"SOFTWARE\EvleRen\gencode");
				if(key==null)
				{
					key=Registry.CurrentUser.CreateSubKey(@"SOFTWARE\EvleRen\gencode");
					// A missing key means this is the first run, so a 15-day record with state 0
					// is written before it is read back below.
					string guidvalue=RegisterHelper.Encrypt("0|"+DateTime.Now.AddDays(15));
					key.SetValue("guid",guidvalue);
				}
				string dstr=key.GetValue("guid").ToString();
				string d1=RegisterHelper.Decrypt(dstr);
				String[] strs=d1.Split('|');
				state=int.Parse(strs[0]);
				date=DateTime.Parse(strs[1]);
				TimeSpan ts=date-DateTime.Now;
				// Days truncates toward zero. Read right after creation, a 15-day record is about
				// 14.99 days away, which gives 14; an expiry 20 hours away gives 0.
				return ts.Days;
			}
			catch(Exception)
			{
				// Any failure, such as a missing value, unreadable data or a parse error, reports
				// state 0, the current time and 0 days.
				state=0;date=DateTime.Now;
				return 0;
			}
		}
	}
}

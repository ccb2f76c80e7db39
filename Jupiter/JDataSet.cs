using System;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Jupiter
{
	/// <summary>
	/// データセットを暗号化して読み書きするクラスです。
	/// ファイルは、初期化ベクタ（16 byte）の後に、パスワードから作った鍵で暗号化したXMLが続きます。
	/// </summary>
	public class JDataSet
	{
		/// <summary>
		/// 暗号化したファイルを読み込みます。
		/// 暗号化していないファイルやパスワードが違うファイルでは例外になります。
		/// </summary>
		public static DataSet ReadXml(Container jCon, string path, string password)
		{
			DataSet ds = CreateDataSet.Create(jCon.IniParameter);
			using(FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
			using(Aes aes = CreateAes(password))
			{
				byte[] iv = new byte[16];
				if(stream.Read(iv, 0, iv.Length) != iv.Length)
				{
					throw new CryptographicException(path + " は暗号化されたファイルではありません。");
				}
				aes.IV = iv;
				using(CryptoStream crypto = new CryptoStream(stream, aes.CreateDecryptor(), CryptoStreamMode.Read))
				{
					ds.ReadXml(crypto);
				}
			}
			return ds;
		}

		/// <summary>
		/// データセットを暗号化して書き込みます。
		/// </summary>
		public static void WriteXml(DataSet ds, string path, string password)
		{
			using(FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
			using(Aes aes = CreateAes(password))
			{
				aes.GenerateIV();
				stream.Write(aes.IV, 0, aes.IV.Length);
				using(CryptoStream crypto = new CryptoStream(stream, aes.CreateEncryptor(), CryptoStreamMode.Write))
				{
					ds.WriteXml(crypto);
				}
			}
		}

		/// <summary>
		/// パスワードから鍵を作ります。
		/// </summary>
		protected static Aes CreateAes(string password)
		{
			Aes aes = Aes.Create();
			using(Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(password, Encoding.UTF8.GetBytes("Jupiter.JDataSet"), 1000))
			{
				aes.Key = key.GetBytes(32);
			}
			return aes;
		}
	}
}

/*
 * Encrypts UTF-8 strings into Base64 text and decrypts them back, using TripleDES, AES, or a
 * Rijndael instance keyed by PBKDF2. Each static Encrypt or EncryptFromAes has a Decrypt or
 * DecryptFromAes twin that derives the key and IV the same way. A value only round-trips through
 * the matching pair, called with the same key, IV and useHasing arguments. Overloads without key
 * arguments read the shared gKey field. The nested ClsCrypto keeps one configured cipher for
 * repeated use, while every static method builds fresh algorithm objects on each call.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace utillity
{
	public class CryptorEngine 
	{
		/// <summary>
		/// Key text for the overloads that take no key argument. With useHasing it is MD5-hashed
		/// into 16 bytes; otherwise its raw UTF-8 bytes become the key. In that case their count
		/// must be a size the cipher accepts (16 or 24 for TripleDES; 16, 24 or 32 for AES), or
		/// assigning Key throws.
		/// </summary>
		public static string gKey = "YOUR_CRYPTO_KEY";
		private static string[] gUUID = {
			"79D0A25B-C6D9-4714-8E55-C07570713EBA",
			"2D52F93D-F548-4A90-880E-02B689C950DF",
			"1335A09A-C136-4B54-8B4D-BF7226924598",
			"6C943C66-9913-41C8-A412-31235BA70639",
			"275CEAE8-6333-4CF2-AD9D-4FD8818027E3",
			"6F299985-8AE1-4FA5-8502-ACC855111A15",
			"1F595631-3115-4FD2-AB40-6A0659D3F93B",
			"025E7F21-527D-4E0A-9E4D-ACFD44F82CDE",
			"7F52AF73-F52C-44A2-AA6E-70047861A9DF",
			"685FE23F-FF60-4B16-9C2B-7851F43E867E",
			"C3DD577E-9AB0-485C-BC95-AB11974E7ED5",
			"9C6A7015-32AD-421F-96E2-F2C1FF0264A4",
			"903D2E5E-7EA2-4469-A006-6480CB416ED2",
			"40620E46-35F2-4C8B-920F-4E2EDEB5E83A",
			"9AAD2FEC-E3CF-4DEC-92CB-B161E9CBF3B2",
			"6B7E0C95-1D5A-494B-93BB-7DA7CB326C0A",
			"B2E8CE57-6267-406D-9482-EB13C573F42B",
			"4EC739BB-375B-4B9C-BA1D-EE589EC672D4",
			"6E224CB0-1DDF-47FC-8016-CBEB0817A9AE",
			"B3DF4081-5D3D-4397-A016-C260EFE8434A",
			"7793E086-E21C-49CE-9913-C4A6BB10B63F",
			"CEDEA4AA-F0C1-4B38-A84D-A8528F6D8205",
			"5EC6D4F8-6ABE-49C8-980C-F9E1B49D5E5B",
			"E5B71703-8B86-4A84-9228-A0C9524708B0",
			"60057C7A-88D5-4380-9443-26552748D55F",
			"7FE9EACD-6560-4FFC-8732-26AAAAF8A302",
			"120662F1-13E5-4A96-B993-47328FCF00A3",
			"4EF893FE-9BF5-4137-A58F-B9B8B52DF3D0",
			"42C43A9B-BB1F-4065-8A48-59F4B9222770",
			"DC7F3FAF-4BFB-47D1-ABAB-E04EC7A5767D",
		};
		/// <summary>
		/// AES-128 in CBC mode with PKCS7 padding, keyed by PBKDF2 from a password and a global
		/// salt. One instance encrypts and decrypts repeatedly with the same key and IV.
		/// </summary>
		public class ClsCrypto
		{
			private RijndaelManaged myRijndael = new System.Security.Cryptography.RijndaelManaged();
			private int iterations;
			private byte[] salt;
			
			/// <summary>
			/// _iv is a hex string that must decode to 16 bytes (32 hex digits) to match the
			/// 128-bit block size. iterations and salt are set before GenerateKey runs because the
			/// derivation reads them; assigning Key earlier would pass a null salt.
			/// </summary>
			public ClsCrypto(string strPassword, string _iv)
			{
				myRijndael.BlockSize = 128;
				myRijndael.KeySize = 128;
				myRijndael.IV = HexStringToByteArray(_iv);
				
				myRijndael.Padding = PaddingMode.PKCS7;
				myRijndael.Mode = CipherMode.CBC;
				iterations = 1000;
				salt = System.Text.Encoding.UTF8.GetBytes(global.sValue.gCryptoSalt);
				myRijndael.Key = GenerateKey(strPassword);
			}
			/// <summary>
			/// A new encryptor is made on each call and starts CBC from the configured IV, so calls
			/// are independent and equal inputs give equal output.
			/// </summary>
			public string Encrypt(string strPlainText)
			{
				byte[] plainText = new System.Text.UTF8Encoding().GetBytes(strPlainText);
				System.Security.Cryptography.ICryptoTransform transform = myRijndael.CreateEncryptor();
				byte[] CipherText = transform.TransformFinalBlock(plainText, 0, plainText.Length);
				return Convert.ToBase64String(CipherText);
			}
			
			/// <summary>
			/// Reverses Encrypt: decodes the Base64, decrypts with the same key and IV, strips the
			/// PKCS7 padding and reads the result as UTF-8. Non-Base64 text throws FormatException,
			/// and a wrong key or IV normally fails the padding check with a
			/// CryptographicException.
			/// </summary>
			public string Decrypt(string encryptedText)
			{
				byte[] encryptedBytes = System.Convert.FromBase64String(encryptedText);
				System.Security.Cryptography.ICryptoTransform transform = myRijndael.CreateDecryptor();
				byte[] plainText = transform.TransformFinalBlock(encryptedBytes, 0, encryptedBytes.Length);
				return System.Text.Encoding.UTF8.GetString(plainText);
			}
			
			/// <summary>
			/// Reads two hex digits per byte, so "0AFF" gives {0x0A, 0xFF}. An odd-length string
			/// throws when Substring reaches the last lone digit, and a non-hex digit throws
			/// FormatException.
			/// </summary>
			public static byte[] HexStringToByteArray(string strHex)
			{
				byte[] bytes = new byte[strHex.Length / 2];
				for (int i = 0; i <= strHex.Length - 1; i += 2) {
					bytes[i / 2] = Convert.ToByte(Convert.ToInt32(strHex.Substring(i, 2), 16));
				}
				return bytes;
			}
			
			/// <summary>
			/// Runs Rfc2898DeriveBytes over the UTF-8 password, using the instance salt and 1000
			/// iterations. The 16 bytes it returns form the 128-bit key that KeySize expects.
			/// </summary>
			private byte[] GenerateKey(string strPassword)
			{
				Rfc2898DeriveBytes key1 = new Rfc2898DeriveBytes(System.Text.Encoding.UTF8.GetBytes(strPassword), salt, iterations);
				return key1.GetBytes(16);
			}

			/// <summary>
			/// One-shot helper that builds a new instance each time, so the PBKDF2 derivation is
			/// repeated on every call.
			/// </summary>
			public static string Encrypt(string strPassword, string _iv, string _plaintext)
			{
				ClsCrypto cr = new ClsCrypto(strPassword, _iv);
				return cr.Encrypt(_plaintext);
			}
		}
		/// <summary>
		/// TripleDES in ECB mode, so no IV is used and each 8-byte block is encrypted on its own.
		/// With useHasing, the MD5 digest of gKey gives a 16-byte TripleDES key. Only
		/// Decrypt(string, bool) called with the same useHasing value reverses it.
		/// </summary>
		public static string Encrypt(string ToEncrypt, bool useHasing = true)
		{
			byte[] keyArray;
			byte[] toEncryptArray = Encoding.UTF8.GetBytes(ToEncrypt);
			string key = gKey;
			
			if (useHasing)
			{
				MD5CryptoServiceProvider hashMD5 = new MD5CryptoServiceProvider();
				keyArray = hashMD5.ComputeHash(Encoding.UTF8.GetBytes(key));
				hashMD5.Clear();
			}
			else
			{
				keyArray = Encoding.UTF8.GetBytes(key);
			}

			TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
			tdes.Key = keyArray;
			tdes.Mode = CipherMode.ECB;
			tdes.Padding = PaddingMode.PKCS7;

			ICryptoTransform cTransform = tdes.CreateEncryptor();
			byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
			tdes.Clear();
			return Convert.ToBase64String(resultArray, 0, resultArray.Length);
		}
		/// <summary>
		/// TripleDES in CBC mode, keyed by MD5(_key). The IV is MD5(_iv) cut by Array.Resize to its
		/// first 8 bytes, because the TripleDES block, and so its IV, is 8 bytes; assigning the
		/// full 16-byte digest would throw.
		/// </summary>
		public static string Encrypt(string ToEncrypt, string _key, string _iv)
			{
			byte[] keyArray;
			byte[] toEncryptArray = Encoding.UTF8.GetBytes(ToEncrypt);
			
			MD5CryptoServiceProvider hashMD5 = new MD5CryptoServiceProvider();
			keyArray = hashMD5.ComputeHash(Encoding.UTF8.GetBytes(_key));

			byte[] arrayIv = hashMD5.ComputeHash(Encoding.UTF8.GetBytes(_iv));
			hashMD5.Clear();
			
			TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
			tdes.Key = keyArray;
			Array.Resize(ref arrayIv, 8);
			tdes.IV = arrayIv;
			tdes.Mode = CipherMode.CBC;
			tdes.Padding = PaddingMode.PKCS7;
			
			ICryptoTransform cTransform = tdes.CreateEncryptor();
			byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
			tdes.Clear();
			return Convert.ToBase64String(resultArray, 0, resultArray.Length);
		}
		
		/// <summary>
		/// Counterpart of Encrypt(string, bool), with the same gKey handling and ECB settings. A
		/// CryptographicException from a mismatched key or useHasing flag is thrown on to the
		/// caller.
		/// </summary>
		public static string Decrypt(string cypherString, bool useHasing = true)
			{
			byte[] keyArray;
			byte[] toEncryptArray = Convert.FromBase64String(cypherString);
			string key = gKey;
			
			if (useHasing)
			{
				MD5CryptoServiceProvider hashMD5 = new MD5CryptoServiceProvider();
				keyArray = hashMD5.ComputeHash(Encoding.UTF8.GetBytes(key));
				hashMD5.Clear();
			}
			else
				keyArray = Encoding.UTF8.GetBytes(key);
			
			TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
			tdes.Key = keyArray;
			tdes.Mode = CipherMode.ECB;
			tdes.Padding = PaddingMode.PKCS7;
			
			ICryptoTransform cTransform = tdes.CreateDecryptor();
			try {

				byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
				
				tdes.Clear();
				return Encoding.UTF8.GetString(resultArray, 0, resultArray.Length);
				}
			catch(Exception e) {
				throw e;
				}
			}
		/// <summary>
		/// Counterpart of Encrypt(string, string, string). It derives the key and the 8-byte IV the
		/// same way, using a fresh MD5 instance for each hash, which yields the same digests.
		/// </summary>
		public static string Decrypt(string cypherString, string _key, string _iv)
		{
			byte[] toEncryptArray = Convert.FromBase64String(cypherString);

			MD5CryptoServiceProvider hashMD5 = new MD5CryptoServiceProvider();
			byte[] keyArray = hashMD5.ComputeHash(Encoding.UTF8.GetBytes(_key));
			hashMD5.Clear();
			

			hashMD5 = new MD5CryptoServiceProvider();
			byte[] arrayIv = hashMD5.ComputeHash(Encoding.UTF8.GetBytes(_iv));
			hashMD5.Clear();
			
			TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
			tdes.Key = keyArray;
			Array.Resize(ref arrayIv, 8);
			tdes.IV = arrayIv;
			tdes.Mode = CipherMode.CBC;
			tdes.Padding = PaddingMode.PKCS7;
			
			ICryptoTransform cTransform = tdes.CreateDecryptor();
			try {
				
				byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
				
				tdes.Clear();
				return Encoding.UTF8.GetString(resultArray, 0, resultArray.Length);
			}
			catch(Exception e) {
				throw e;
			}
		}
		
		/// <summary>
		/// AES form of the gKey-based encryption: the MD5 digest gives a 16-byte key, so this is
		/// AES-128. The IV is a new 16-byte array on every call, and DecryptFromAes(string, bool)
		/// builds the same one, which is what lets the output round-trip.
		/// </summary>
		public static string EncryptFromAes(string ToEncrypt, bool useHasing = true)
		{
			byte[] keyArray;
			byte[] toEncryptArray = Encoding.UTF8.GetBytes(ToEncrypt);
			
			string key = gKey;
			
			if (useHasing)
			{
				MD5CryptoServiceProvider hashMD5 = new MD5CryptoServiceProvider();
				keyArray = hashMD5.ComputeHash(Encoding.UTF8.GetBytes(key));
				hashMD5.Clear();
			}
			else
			{
				keyArray = Encoding.UTF8.GetBytes(key);
			}
			
			Aes tdes = Aes.Create();
			tdes.Key = keyArray;
			tdes.IV = new byte[16];
			tdes.Mode = CipherMode.CBC;
			tdes.Padding = PaddingMode.PKCS7;
			
			ICryptoTransform cTransform = tdes.CreateEncryptor();
			byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
			tdes.Clear();
			string _base64 = Convert.ToBase64String(resultArray, 0, resultArray.Length);

			return _base64;
		}
		
		
		/// <summary>
		/// With useHasing, the key and the IV are both MD5 digests of 16 bytes each (AES-128).
		/// Without it their raw UTF-8 bytes are used, so _iv must be exactly 16 bytes and _key 16,
		/// 24 or 32 bytes, or assigning Key or IV throws.
		/// </summary>
		public static string EncryptFromAes(string ToEncrypt, string _key, string _iv, bool useHasing)
			{
			byte[] toEncryptArray = Encoding.UTF8.GetBytes(ToEncrypt);
			byte[] keyArray = null;
			byte[] arrayIv = null;
			if (useHasing) {
				MD5CryptoServiceProvider hashMD5 = new MD5CryptoServiceProvider();
				keyArray = hashMD5.ComputeHash(Encoding.UTF8.GetBytes(_key));
				hashMD5.Clear();
				
				hashMD5 = new MD5CryptoServiceProvider();
				arrayIv = hashMD5.ComputeHash(Encoding.UTF8.GetBytes(_iv));
				hashMD5.Clear();
				}
			else {
				keyArray = Encoding.UTF8.GetBytes(_key);
				arrayIv = Encoding.UTF8.GetBytes(_iv);
				}
				
			Aes tdes = Aes.Create();
			tdes.Key = keyArray;
			tdes.IV = arrayIv;
			tdes.Mode = CipherMode.CBC;
			tdes.Padding = PaddingMode.PKCS7;
			
			ICryptoTransform cTransform = tdes.CreateEncryptor();
			byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
			tdes.Clear();
			return Convert.ToBase64String(resultArray, 0, resultArray.Length);
			}
		
		/// <summary>
		/// Reverses EncryptFromAes(string, bool), using the same gKey handling and the same fresh
		/// 16-byte IV. Cipher errors are thrown on to the caller.
		/// </summary>
		public static string DecryptFromAes(string cypherString, bool useHasing = true)
		{
			byte[] keyArray;
			byte[] toEncryptArray = Convert.FromBase64String(cypherString);
			string key = gKey;
			
			if (useHasing)
			{
				MD5CryptoServiceProvider hashMD5 = new MD5CryptoServiceProvider();
				keyArray = hashMD5.ComputeHash(Encoding.UTF8.GetBytes(key));
				hashMD5.Clear();
			}
			else
				keyArray = Encoding.UTF8.GetBytes(key);
			
			Aes tdes = Aes.Create();
			tdes.Key = keyArray;
			tdes.IV = new byte[16];
			tdes.Mode = CipherMode.CBC;
			tdes.Padding = PaddingMode.PKCS7;
			
			ICryptoTransform cTransform = tdes.CreateDecryptor();

			try {
				byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
				
				tdes.Clear();
				return Encoding.UTF8.GetString(resultArray, 0, resultArray.Length);
				}
			catch(Exception e) {
				throw e;
				}
		}
		
		
		/// <summary>
		/// Reverses EncryptFromAes(string, string, string, bool). Its key and IV branches match
		/// that method's exactly, so the same three arguments must be passed.
		/// </summary>
		public static string DecryptFromAes(string ToEncrypt, string _key, string _iv, bool useHasing) {
			byte[] toEncryptArray = Convert.FromBase64String(ToEncrypt);
			byte[] keyArray = null;
			byte[] arrayIv = null;
			
			if (useHasing) {
				MD5CryptoServiceProvider hashMD5 = new MD5CryptoServiceProvider();
				keyArray = hashMD5.ComputeHash(Encoding.UTF8.GetBytes(_key));
				hashMD5.Clear();
				
				hashMD5 = new MD5CryptoServiceProvider();
				arrayIv = hashMD5.ComputeHash(Encoding.UTF8.GetBytes(_iv));
				hashMD5.Clear();
			}
			else {
				keyArray = Encoding.UTF8.GetBytes(_key);
				arrayIv = Encoding.UTF8.GetBytes(_iv);
			}

			Aes tdes = Aes.Create ();

			tdes.KeySize = 128;
			tdes.BlockSize = 128;
			
			tdes.Key = keyArray;
			tdes.IV = arrayIv;
			tdes.Mode = CipherMode.CBC;
			tdes.Padding = PaddingMode.PKCS7;
			
			ICryptoTransform cTransform = tdes.CreateDecryptor();
			try {
				
				byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
				
				tdes.Clear();
				return Encoding.UTF8.GetString(resultArray, 0, resultArray.Length);
			}
			catch(Exception e) {
				throw e;
			}
		}
	}
}

using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace EVDEFEN
{
    /// <summary>
    /// Key exchange with the backend (MainMenuGiftCode):
    /// 1. /api/get_certificate answers the server's certificate in PEM (a PEM inside a JSON string
    ///    with escaped "\n" is accepted); its RSA public key is used.
    /// 2. The game makes a random 32-byte AES-256 key and sends it to /api/set_aeskey as "message":
    ///    Base64 of the key encrypted with that RSA key, padding OAEP with SHA-1.
    /// 3. The server answers the "response_text" value encrypted with that key: Base64 of the 16-byte
    ///    IV followed by the AES-256-CBC ciphertext (PKCS7 padding) of the UTF-8 text.
    /// </summary>
    public static class CryptoHelper
    {
        private static RSA publicKey;
        private static byte[] aesKey;

        public static bool LoadCertificate(string response)
        {
            publicKey = null;
            try
            {
                int start = response.IndexOf("-----BEGIN ");
                int end = start < 0 ? -1 : response.IndexOf("-----END ", start);
                end = end < 0 ? -1 : response.IndexOf("-----", end + 9);
                if (end < 0)
                {
                    Crypto.Debug.Log("LoadCertificate: no PEM in response");
                    return false;
                }
                string pem = response.Substring(start, end + 5 - start).Replace("\\n", "\n").Replace("\\/", "/");
                publicKey = X509Certificate2.CreateFromPem(pem).GetRSAPublicKey();
            }
            catch (Exception e)
            {
                Crypto.Debug.Log("LoadCertificate failed: " + e.Message);
                publicKey = null;
            }
            return publicKey != null;
        }

        public static byte[] CreateAesKey()
        {
            return RandomNumberGenerator.GetBytes(32);
        }

        public static void SetAesKey(byte[] key)
        {
            aesKey = key;
        }

        /// <summary>
        /// Base64 of data encrypted with the loaded public key; null without one.
        /// </summary>
        public static string EncryptRSA(byte[] data)
        {
            if (publicKey == null)
                return null;
            return Convert.ToBase64String(publicKey.Encrypt(data, RSAEncryptionPadding.OaepSHA1));
        }

        /// <summary>
        /// The text of a Base64 IV-and-ciphertext reply; null when it cannot be decrypted.
        /// </summary>
        public static string DecryptAES(string response)
        {
            if (aesKey == null || response == null)
                return null;
            try
            {
                byte[] data = Convert.FromBase64String(response.Trim().Trim('"'));
                using (Aes aes = Aes.Create())
                {
                    aes.Key = aesKey;
                    byte[] iv = new byte[16];
                    Array.Copy(data, iv, 16);
                    byte[] plain = aes.DecryptCbc(new ReadOnlySpan<byte>(data, 16, data.Length - 16), iv, PaddingMode.PKCS7);
                    return Encoding.UTF8.GetString(plain);
                }
            }
            catch (Exception e)
            {
                Crypto.Debug.Log("DecryptAES failed: " + e.Message);
                return null;
            }
        }
    }
}

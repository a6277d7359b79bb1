using System;
using System.IO;
using System.Security.Cryptography;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Cifratura dei file con password. Il file cifrato contiene il sale (16 byte), il vettore di
    /// inizializzazione (16 byte) e il contenuto cifrato con AES-256 in modo CBC; la chiave si ricava
    /// dalla password con PBKDF2 (HMAC-SHA256, 10000 iterazioni).
    /// </summary>
    public class Encryption
    {
        /// <summary>
        /// Scrive in outputFile il contenuto di inputFile cifrato con la password; restituisce false
        /// se la cifratura non riesce (inputFile resta comunque intatto).
        /// </summary>
        public bool EncryptFile(string inputFile, string outputFile, string password)
        {
            try
            {
                byte[] salt = new byte[16];
                using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                    rng.GetBytes(salt);

                using (Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(password, salt, 10000, HashAlgorithmName.SHA256))
                using (Aes aes = Aes.Create())
                {
                    aes.Key = key.GetBytes(32);
                    aes.GenerateIV();
                    using (FileStream input = File.OpenRead(inputFile))
                    using (FileStream output = File.Create(outputFile))
                    {
                        output.Write(salt, 0, salt.Length);
                        output.Write(aes.IV, 0, aes.IV.Length);
                        using (CryptoStream crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                            input.CopyTo(crypto);
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}

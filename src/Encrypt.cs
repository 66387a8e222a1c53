/*
 * Encrypts and decrypts byte arrays with AES in CBC mode under one static key and IV, so
 * DecryptByteArray reverses EncryptByteArray.
 */
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// 저장/백업 데이터 암호화 (AES-256 CBC)
/// </summary>
public static class Encrypt
{
    /// <summary>
    /// 32 UTF-8 bytes give a 256-bit key; the IV's 16 bytes match AES's block size.
    /// </summary>
    static byte[] m_Key = Encoding.UTF8.GetBytes("k3Vx9QmT2pLw7RbN4sYe8HcJ6aFu1DgZ");
    static byte[] m_IV = Encoding.UTF8.GetBytes("t5Wn0PcK3rMx8BvE");

    public static byte[] EncryptByteArray(byte[] data)
    {
        using (Aes aes = Aes.Create())
        {
            aes.Key = m_Key;
            return aes.EncryptCbc(data, m_IV);
        }
    }

    public static byte[] DecryptByteArray(byte[] data)
    {
        using (Aes aes = Aes.Create())
        {
            aes.Key = m_Key;
            return aes.DecryptCbc(data, m_IV);
        }
    }
}

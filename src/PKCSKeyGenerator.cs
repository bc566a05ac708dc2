/*
 * Derives an 8-byte DES key and IV from a password and salt by repeated MD5 hashing, then builds
 * DES encrypt and decrypt transforms from them. Generate overwrites the key and iv fields in
 * place, so Key, IV, Encryptor and Decryptor reflect the latest call. Each access to Encryptor or
 * Decryptor creates a new transform.
 */
using System;
using System.Text;
using System.Security.Cryptography;


public class PKCSKeyGenerator
{
    private byte[] key = new byte[8];
    private byte[] iv = new byte[8];
    private DESCryptoServiceProvider des = new DESCryptoServiceProvider();

    public PKCSKeyGenerator() { }

    public PKCSKeyGenerator(string keystring, byte[] salt, int iterationsMd5, int segments)
    {
        Generate(keystring, salt, iterationsMd5, segments);
    }

    public byte[] Key { get { return key; } }

    public byte[] IV { get { return iv; } }

    public ICryptoTransform Encryptor { get { return des.CreateEncryptor(key, iv); } }

    public ICryptoTransform Decryptor { get { return des.CreateDecryptor(key, iv); } }

    public ICryptoTransform Generate(string keystring, byte[] salt, int iterationsMd5, int segments)
    {
        int md5size = 16;
        // One 16-byte digest per segment; segments must be at least 1, since key and IV need the
        // first 16 bytes.
        byte[] hashes = new byte[md5size * segments];
        byte[] pass = Encoding.UTF8.GetBytes(keystring);
        byte[] input = new byte[pass.Length + salt.Length];
        Array.Copy(pass, input, pass.Length);
        Array.Copy(salt, 0, input, pass.Length, salt.Length);

        MD5 md5 = new MD5CryptoServiceProvider();
        byte[] resblock = null;

        byte[] tmpInp = new byte[md5size + input.Length];

        for (int s = 0; s < segments; s++)
        {
            if (s == 0) { resblock = input; }
            else
            {
                // Later segments hash the previous digest followed by password and salt, e.g. 16 +
                // input.Length bytes for segment 1.
                Array.Copy(resblock, tmpInp, resblock.Length);
                Array.Copy(input, 0, tmpInp, resblock.Length, input.Length);
                resblock = tmpInp;
            }

            for (int i = 0; i < iterationsMd5; i++)
            {
                resblock = md5.ComputeHash(resblock);
            }

            Array.Copy(resblock, 0, hashes, s * md5size, resblock.Length);
        }

        // The key takes bytes 0 to 7 and the IV takes bytes 8 to 15, so with one segment the whole
        // digest is used.
        Array.Copy(hashes, 0, key, 0, 8);
        Array.Copy(hashes, 8, iv, 0, 8);

        return Encryptor;
    }
}

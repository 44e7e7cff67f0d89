// Stand-in for the BlowfishNET library (no registry serves it): only the BlowfishEasy members that
// CYRERIO.Dorremex.App calls (and the namespace FileWebManage imports). The cipher is BouncyCastle's
// Blowfish in CBC mode with a random IV; the text form (hex of IV and cipher text) is this stand-in's own.
using System;
using System.Text;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Paddings;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Utilities.Encoders;

namespace BlowfishNET.JavaInterop
{
    public class BlowfishEasy
    {
        private readonly KeyParameter mKey;

        public BlowfishEasy(string password)
        {
            mKey = new KeyParameter(Encoding.UTF8.GetBytes(password));
        }

        public string EncryptString(string plainText)
        {
            byte[] iv = SecureRandom.GetNextBytes(new SecureRandom(), 8);
            byte[] data = Run(true, iv, Encoding.UTF8.GetBytes(plainText));
            return Hex.ToHexString(iv) + Hex.ToHexString(data);
        }

        public string DecryptString(string cipherText)
        {
            byte[] all = Hex.Decode(cipherText);
            byte[] iv = new byte[8];
            Array.Copy(all, iv, 8);
            byte[] data = new byte[all.Length - 8];
            Array.Copy(all, 8, data, 0, data.Length);
            return Encoding.UTF8.GetString(Run(false, iv, data));
        }

        private byte[] Run(bool encrypt, byte[] iv, byte[] data)
        {
            IBufferedCipher cipher = new PaddedBufferedBlockCipher(new CbcBlockCipher(new BlowfishEngine()), new Pkcs7Padding());
            cipher.Init(encrypt, new ParametersWithIV(mKey, iv));
            return cipher.DoFinal(data);
        }
    }
}

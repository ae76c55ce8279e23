using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Encrypts saved values with AES, keyed from the salt. The text is Base64 of a random IV
/// followed by the cipher text.
/// </summary>
public class EnDec
{
    public string Encrypt(string _strValue, string _strSalt)
    {
        using (Aes _objAes = MakeAes(_strSalt))
        {
            byte[] _bIv = RandomNumberGenerator.GetBytes(16);
            byte[] _bCipher = _objAes.EncryptCbc(Encoding.UTF8.GetBytes(_strValue), _bIv);
            byte[] _bAll = new byte[_bIv.Length + _bCipher.Length];
            _bIv.CopyTo(_bAll, 0);
            _bCipher.CopyTo(_bAll, _bIv.Length);
            return Convert.ToBase64String(_bAll);
        }
    }

    public string Decrypt(string _strValue, string _strSalt)
    {
        byte[] _bAll = Convert.FromBase64String(_strValue);
        using (Aes _objAes = MakeAes(_strSalt))
        {
            byte[] _bPlain = _objAes.DecryptCbc(_bAll.AsSpan(16), _bAll.AsSpan(0, 16));
            return Encoding.UTF8.GetString(_bPlain);
        }
    }

    Aes MakeAes(string _strSalt)
    {
        Aes _objAes = Aes.Create();
        _objAes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(_strSalt));
        return _objAes;
    }
}

/*
 * Round-trips a value through EnDec and Preferences: the same salt must read it back, while a
 * wrong salt may throw or give other text, and both count as a mismatch.
 */
using System.Security.Cryptography;
using Xunit;

public class EncryptionTests
{
    [Fact]
    public void DecryptedPrefValueReadsBackWhatEnDecEncryptedWithTheSameSaltOnly()
    {
        string _strEncrypted = new EnDec().Encrypt("1111000000", "salt");
        string _strOtherSalt;
        try
        {
            _strOtherSalt = new Preferences().GetDecryptedPrefValue(_strEncrypted, "other salt");
        }
        catch (CryptographicException)
        {
            _strOtherSalt = null;
        }

        Assert.NotEqual("1111000000", _strEncrypted);
        Assert.Equal("1111000000", new Preferences().GetDecryptedPrefValue(_strEncrypted, "salt"));
        Assert.NotEqual("1111000000", _strOtherSalt);
    }
}

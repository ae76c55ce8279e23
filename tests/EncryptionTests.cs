using Xunit;

public class EncryptionTests
{
    [Fact]
    public void DecryptedPrefValueReadsBackWhatEnDecEncryptedWithTheSameSalt()
    {
        string _strEncrypted = new EnDec().Encrypt("1111000000", "salt");

        Assert.NotEqual("1111000000", _strEncrypted);
        Assert.Equal("1111000000", new Preferences().GetDecryptedPrefValue(_strEncrypted, "salt"));
        Assert.ThrowsAny<System.Security.Cryptography.CryptographicException>(() => new Preferences().GetDecryptedPrefValue(_strEncrypted, "other salt"));
    }
}

using System.Security.Cryptography;
using torneTec.SystemDesk.ContainerManager.ContainerApi.Security;
using Xunit;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Tests
{
    public class EncryptionTests
    {
        [Fact]
        public void EncryptedStringDecryptsWithTheSamePassword()
        {
            string cipher = Encryption.EncryptString("container secret", "pw");

            Assert.NotEqual("container secret", cipher);
            Assert.Equal("container secret", Encryption.DecryptString(cipher, "pw"));
        }
    }
}

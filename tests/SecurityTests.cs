/*
 * Signature and encryption tests. A catalog is signed with a fresh RSA key, saved and read back,
 * then checked with that key, with another key, and after a change to a file entry. A string is
 * encrypted and then decrypted with a password.
 */
using System.IO;
using System.Security.Cryptography;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;
using torneTec.SystemDesk.ContainerManager.ContainerApi.Security;
using Xunit;
using V3 = torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Tests
{
    /// <summary>
    /// Catalog signatures and string encryption.
    /// </summary>
    public class SecurityTests : TestBase
    {
        [Fact]
        public void ASignedCatalogChecksWithItsKeyOnly()
        {
            string catalogFile = Path.Combine(CopyData("Source"), "Containers/Ecu1/Ecu1.ctlg");
            // A fresh 1024-bit key is made on each run, so no key material comes from the test
            // data.
            var key = new RSACryptoServiceProvider(1024);
            V3.Catalog catalog = ContainerApiHelpers.ReadContainerCatalogXmlFileWithoutExtendedValidation(catalogFile);
            // The catalog fails the check before it is signed.
            Assert.False(new CatalogSignaturChecking(catalog).CheckCatalogSignature(key.ExportParameters(false)));
            // Signing takes the private parameters, while checking takes only the public ones. The
            // save and reload show that the signature survives the XML round trip.
            new LateCatalogSecuritySignator(catalog).SignCatalog(key.ExportParameters(true));
            new ContainerCatalogXmlDocument(catalogFile) { RootElement = catalog }.SaveXmlFile();

            V3.Catalog signed = ContainerApiHelpers.ReadContainerCatalogXmlFileWithoutExtendedValidation(catalogFile);

            Assert.True(new CatalogSignaturChecking(signed).CheckCatalogSignature(key.ExportParameters(false)));
            Assert.False(new CatalogSignaturChecking(signed).CheckCatalogSignature(new RSACryptoServiceProvider(1024).ExportParameters(false)));
            // Changing one file path after signing makes the check fail, so the signature covers
            // the file entries.
            signed.AllFiles[0].Value = "Autosar/Other.arxml";
            Assert.False(new CatalogSignaturChecking(signed).CheckCatalogSignature(key.ExportParameters(false)));
        }

        [Fact]
        public void EncryptedStringDecryptsWithItsPasswordOnly()
        {
            string cipher = Encryption.EncryptString("container secret", "pw");

            Assert.NotEqual("container secret", cipher);
            Assert.Equal("container secret", Encryption.DecryptString(cipher, "pw"));
            // A wrong password throws CryptographicException instead of returning other text.
            Assert.Throws<CryptographicException>(() => Encryption.DecryptString(cipher, "other"));
        }
    }
}

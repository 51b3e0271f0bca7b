/*
 * Signs a catalog by building the same creator-plus-file-values string that
 * CatalogSignaturChecking rebuilds and signing it with SignationHelper. The hex result is stored
 * as an Sd with Gid "Signature" inside a new Sdg with Gid "Checksums", under newly added admin
 * data.
 */
using System.Security.Cryptography;
using System.Text;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3;
using File = torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.File;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Security
{
    public class LateCatalogSecuritySignator
    {
        // fields
        private readonly Catalog catalog;

        // methods
        public LateCatalogSecuritySignator(Catalog catalog)
        {
            this.catalog = catalog;
        }

        // properties
        public Catalog Catalog
        {
            get { return catalog; }
        }

        public void SignCatalog(RSAParameters parameters)
        {
            // create string to sign
            var signedstring = new StringBuilder();
            // Content and order must stay identical to CheckCatalogSignature, or stored signatures
            // stop verifying.
            signedstring.Append(catalog.Creator + catalog.CreatorVersion);

            foreach (Ablock ablock in catalog.Ablocks.AblockCollection)
            {
                foreach (File file in ablock.Files.FileCollection)
                {
                    signedstring.Append(file.Value);
                }
            }

            // new sd
            var newSd = new Sd();

            // insert
            {
                // create admindata
                Sdgs sdgs = catalog.AddNewAdminData().AddNewSdgs();
                {
                    // group
                    Sdg sdg = sdgs.SdgCollection.AddNew();
                    // This group name and the Sd's "Signature" Gid are the keys the checker looks
                    // up.
                    sdg.Gid = "Checksums";

                    // create sd
                    newSd.Gid = "Signature";
                    // Signing needs RSA parameters that include the private key.
                    newSd.Value = SignationHelper.Sign(signedstring.ToString(), parameters);

                    // add sd to sdg
                    sdg.ChoiceItems.Add(newSd);
                }
            }
        }
    }
}

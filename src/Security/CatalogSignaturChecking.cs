/*
 * Verifies an RSA signature stored in a catalog's admin data. The signed string is rebuilt from
 * the catalog's creator, its creator version and the values of all File entries in every Ablock.
 * That string must match, character for character and in the same order, the one
 * LateCatalogSecuritySignator signs, and the check itself is done by SignationHelper.CheckSign.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3;
using File = torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.File;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Security
{
    public class CatalogSignaturChecking
    {
        // fields
        private Catalog catalog;

        // methods
        public CatalogSignaturChecking(Catalog catalog)
        {
            this.catalog = catalog;
        }

        // properties
        public Catalog Catalog
        {
            get { return catalog; }
        }

        public bool CheckCatalogSignature(RSAParameters parameters)
        {
            // create string to be signed
            var signedstring = new StringBuilder();
            // Creator and version are joined with no separator, and then file values are appended
            // in collection order.
            signedstring.Append(catalog.Creator + catalog.CreatorVersion);

            foreach (Ablock ablock in catalog.Ablocks.AblockCollection)
            {
                foreach (File file in ablock.Files.FileCollection)
                {
                    signedstring.Append(file.Value);
                }
            }

            // get the admin data with the check sums
            List<KeyValuePair<string, string>> enumerableList =
                ContainerApiHelpers.GetAdminDataFromCatalog(catalog, "Checksums");

            // no signature to check
            if (enumerableList.Count == 0)
            {
                // A catalog with no Checksums entries counts as unsigned.
                return false;
            }

            // check the signatures  
            if (enumerableList.Count == 1 && enumerableList[0].Key.CompareTo("Signature") == 0)
            {
                // Only a single entry keyed exactly "Signature" is verified. Any other shape of
                // the Checksums group returns false.
                return SignationHelper.CheckSign(parameters, signedstring.ToString(), enumerableList[0].Value);
            }
            return false;
        }
    }
}

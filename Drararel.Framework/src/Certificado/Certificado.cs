using Drararel.Framework.Core.Certificado;
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace Drararel.Framework.Certificado
{
    /// <summary>
    /// Signs XML with RSA-SHA256 and SHA-256 digests. The certificate comes either from the Windows
    /// "My" store by serial number or from raw certificate bytes plus their password.
    /// </summary>
    public class Certificado
    {

        /// <summary>
        /// Assinar (assinar dados informados via Parametro)
        /// </summary>
        /// <param name="xmlString">XML a ser assinado</param>
        /// <param name="tagAssinatura">tag a ser assinado</param>
        /// <param name="atributoId">atributo que possue o Id do objeto a ser Assinado</param>
        /// <param name="numeroSerie">Número de Série do Certificado</param>
        /// <param name="pin">Caso certificado A3 informar o PIN</param>
        /// <param name="tipoCertificado">Usado para este flag "A3"</param>
        /// <param name="modoCertificado">Modo do certificado (não utilizado na assinatura)</param>
        /// <returns>XML Assinado</returns>
        public static string Assinar(string xmlString, string tagAssinatura, string atributoId, string numeroSerie, string pin, int tipoCertificado, int modoCertificado, bool storeLocationCurrentUser = true)
        {

            XmlDocument xmlDoc = new XmlDocument();
            // Whitespace-only nodes are dropped on load, so the text handed to signing, and
            // therefore the digest, carries no indentation.
            xmlDoc.PreserveWhitespace = false;
            xmlDoc.LoadXml(xmlString);

            X509Certificate2 certificate = GetCertificate(numeroSerie, storeLocationCurrentUser);

            if (certificate == null)
                throw new Exception("Certificado não encontrado/não instalado!");

            // The expiry string is in local time and current culture, and Convert.ToDateTime reads
            // it back with that same culture. An expired certificate throws before signing.
            if (Convert.ToDateTime(certificate.GetExpirationDateString()) < DateTime.Now)
                throw new Exception("Certificado com data expirada!");


            // With no tag, the signature is appended to the root element. With a tag, it goes
            // inside the first element carrying that tag name.
            if (string.IsNullOrEmpty(tagAssinatura))
                return SignXML(xmlDoc.OuterXml, certificate, atributoId, pin, tipoCertificado, modoCertificado).OuterXml;
            else
                return SignXML(xmlDoc.OuterXml, certificate, atributoId, pin, tipoCertificado, modoCertificado, tagAssinatura).OuterXml;

        }

        /// <summary>
        /// Assinar (assinar dados informados via Parametro)
        /// </summary>
        /// <param name="xmlString">XML a ser assinado</param>
        /// <param name="tagAssinatura">tag a ser assinado</param>
        /// <param name="atributoId">atributo que possue o Id do objeto a ser Assinado</param>
        /// <param name="arqCertificado">Conteúdo do arquivo do Certificado</param>
        /// <param name="senha">Senha do Certificado</param>
        /// <returns>XML Assinado</returns>
        public static string AssinarA1(string xmlString, string tagAssinatura, string atributoId, byte[] arqCertificado, string senha)
        {

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.PreserveWhitespace = false;
            xmlDoc.LoadXml(xmlString);

            X509Certificate2 certificate = GetCertificateA1(arqCertificado, senha);

            new X509Certificate2(certificate);

            if (certificate == null)
                throw new Exception("Certificado não encontrado/não instalado!");

            if (Convert.ToDateTime(certificate.GetExpirationDateString()) < DateTime.Now)
                throw new Exception("Certificado com data expirada!");


            if (string.IsNullOrEmpty(tagAssinatura))
                return SignXMLA1(xmlDoc.OuterXml, certificate, atributoId).OuterXml;
            else
                return SignXMLA1(xmlDoc.OuterXml, certificate, atributoId, tagAssinatura).OuterXml;

        }

        /// <summary>
        /// Variant without a tag: one reference, inclusive C14N, and the signature appended as the
        /// last child of the root element.
        /// </summary>
        private static XmlDocument SignXMLA1(string mensagemXML, X509Certificate2 certificado, string atributoId)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(mensagemXML);
            var rsaKey = certificado.GetRSAPrivateKey();

            var signedXml = new SignedXmlWithId(doc);

            if (rsaKey is RSACng rsaCng) //if the certificate has been installed
            {
                signedXml.SigningKey = rsaCng;
            }
            else
            {
                signedXml.SigningKey = rsaKey;
            }

            signedXml.SignedInfo.SignatureMethod = "http://www.w3.org/2001/04/xmldsig-more#rsa-sha256";

            Reference reference = new Reference();

            // "0" means the whole document, because an empty URI references the containing
            // document. Any other value becomes "#id", resolved by SignedXmlWithId.GetIdElement.
            if (atributoId == "0")
                reference.Uri = string.Empty;
            else
                reference.Uri = "#" + atributoId;

            // Enveloped comes first so the Signature element is left out of the digest before
            // canonicalization.
            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            reference.AddTransform(new XmlDsigC14NTransform());
            reference.DigestMethod = "http://www.w3.org/2001/04/xmlenc#sha256";

            signedXml.AddReference(reference);

            signedXml.KeyInfo = new KeyInfo();
            signedXml.KeyInfo.AddClause(new KeyInfoX509Data(certificado));

            signedXml.ComputeSignature();
            XmlElement xmlDigitalSignature = signedXml.GetXml();
            // ImportNode gives doc its own copy of the signature element so AppendChild accepts
            // it.
            doc.DocumentElement.AppendChild(doc.ImportNode(xmlDigitalSignature, true));

            // Only a declaration that is the very first child is removed. Canonicalization never
            // includes the declaration, so the signature still verifies.
            if (doc.FirstChild is XmlDeclaration) doc.RemoveChild(doc.FirstChild);

            return doc;

        }

        /// <summary>
        /// Tagged variant: exclusive C14N for both SignedInfo and the reference, with the signature
        /// placed inside the tagged element.
        /// </summary>
        private static XmlDocument SignXMLA1(string mensagemXML, X509Certificate2 certificado, string atributoId, string tag)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(mensagemXML);

            var rsaKey = certificado.GetRSAPrivateKey();

            var signedXml = new SignedXmlWithId(doc);

            if (rsaKey is RSACng rsaCng) //if the certificate has been installed
            {
                signedXml.SigningKey = rsaCng;
            }
            else
            {
                signedXml.SigningKey = rsaKey;
            }

            signedXml.SignedInfo.SignatureMethod = "http://www.w3.org/2001/04/xmldsig-more#rsa-sha256";

            signedXml.SignedInfo.CanonicalizationMethod = "http://www.w3.org/2001/10/xml-exc-c14n#";

            Reference reference = new Reference();
            XmlElement nodeToBeSigned = null;

            if (!string.IsNullOrWhiteSpace(tag))
            {
                // Matches by qualified name in document order. Only the first match is signed, and
                // a missing element throws.
                nodeToBeSigned = doc.GetElementsByTagName(tag).Cast<XmlElement>().FirstOrDefault();
                if (nodeToBeSigned == null)
                {
                    throw new Exception($"Element with tag '{tag}' not found in the XML.");
                }

                string referenceUri = (atributoId != "0") ? atributoId : string.Empty;
                
                // For every tag except "rGesEve", the element's Id attribute is overwritten with
                // the id so "#" + id resolves to it. An rGesEve element must already carry that
                // id.
                if (tag != "rGesEve")
                {
                    nodeToBeSigned.SetAttribute("Id", referenceUri);
                }

                reference.Uri = "#" + referenceUri;
            }
            else
            {
                reference.Uri = (atributoId != "0") ? "#" + atributoId : string.Empty;
            }

            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            reference.AddTransform(new XmlDsigExcC14NTransform());
            reference.DigestMethod = "http://www.w3.org/2001/04/xmlenc#sha256";

            signedXml.AddReference(reference);

            signedXml.KeyInfo = new KeyInfo();
            signedXml.KeyInfo.AddClause(new KeyInfoX509Data(certificado));

            signedXml.ComputeSignature();
            XmlElement xmlDigitalSignature = signedXml.GetXml();

            if (nodeToBeSigned != null)
            {
                nodeToBeSigned.AppendChild(doc.ImportNode(xmlDigitalSignature, true));
            }
            if (doc.FirstChild is XmlDeclaration) doc.RemoveChild(doc.FirstChild);

            return doc;

        }

        /// <summary>
        /// Configuração Certificado A3 utilizando de .Net RSACryptService
        /// </summary>
        /// <param name="key">Informar o Tipo Certificado</param>
        /// <param name="pin">Caso for A3 informar o PIN</param>
        /// <param name="tipoCertificado">Para verificação</param>
        public static RSACryptoServiceProvider LerDispositivo(RSACryptoServiceProvider key, string pin, int tipoCertificado)
        {
            // Rebuilds a CSP handle for the certificate's private key. With tipoCertificado
            // non-zero it opens the default container with the PIN and NoPrompt, so no PIN dialog
            // appears.
            var cp = new CspParameters(24);

            var securePassword = new System.Security.SecureString();
            // pin must not be null even when tipoCertificado is 0, because it is enumerated first.
            foreach (var s in pin) { securePassword.AppendChar(s); }

            if (tipoCertificado != 0)
            {
                cp.KeyContainerName = "XML_DISG_RSA_KEY";
                cp.KeyPassword = securePassword;
                cp.Flags = CspProviderFlags.UseDefaultKeyContainer | CspProviderFlags.NoPrompt;
                // Provider name and type are copied from the certificate's own key so the same
                // provider is opened.
                cp.ProviderName = key.CspKeyContainerInfo.ProviderName;
                cp.ProviderType = key.CspKeyContainerInfo.ProviderType;
                // CspParameters.KeyNumber uses 1 for an exchange key and 2 for a signature key.
                cp.KeyNumber = key.CspKeyContainerInfo.KeyNumber == KeyNumber.Exchange ? 1 : 2;
            }
            else
            {
                // Type 0 reuses the existing container by name and passes no PIN.
                cp.KeyContainerName = key.CspKeyContainerInfo.KeyContainerName;
            }

            return new RSACryptoServiceProvider(cp);
        }

        /// <summary>
        /// Store variant without a tag. A CSP key is reopened through LerDispositivo with the PIN,
        /// and an RSACng key is used as is.
        /// </summary>
        private static XmlDocument SignXML(string mensagemXML, X509Certificate2 certificado, string atributoId, string pin, int tipoCertificado, int modoCertificado)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(mensagemXML);
            var rsaKey = certificado.GetRSAPrivateKey();

            var signedXml = new SignedXmlWithId(doc);

            if (rsaKey is RSACryptoServiceProvider csp) //if certificate is A3
            {
                // An A1 key (type 0) is the certificate's own key: reopening its container by name
                // is not portable (Mono makes a new key), so it is used as is.
                signedXml.SigningKey = tipoCertificado == 0 ? csp : LerDispositivo(csp, pin, tipoCertificado);
            }
            if (rsaKey is RSACng rsaCng) //if the certificate has been installed
            {
                signedXml.SigningKey = rsaCng;
            }
            // Other key types (OpenSSL on Linux) are used as they are.
            signedXml.SigningKey = signedXml.SigningKey ?? rsaKey;

            signedXml.SignedInfo.SignatureMethod = "http://www.w3.org/2001/04/xmldsig-more#rsa-sha256";

            Reference reference = new Reference();
            if (atributoId == "0")
                reference.Uri = string.Empty;
            else //pegar a URI que está sendo assinada para atribuir a Reference
                reference.Uri = "#" + atributoId;

            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            reference.AddTransform(new XmlDsigC14NTransform());
            reference.DigestMethod = "http://www.w3.org/2001/04/xmlenc#sha256";

            signedXml.AddReference(reference);

            signedXml.KeyInfo = new KeyInfo();
            signedXml.KeyInfo.AddClause(new KeyInfoX509Data(certificado));
            signedXml.ComputeSignature();

            XmlElement xmlDigitalSignature = signedXml.GetXml();
            doc.DocumentElement.AppendChild(doc.ImportNode(xmlDigitalSignature, true));

            if (doc.FirstChild is XmlDeclaration) doc.RemoveChild(doc.FirstChild);

            return doc;

        }

        /// <summary>
        /// Store variant with a tag. Keys are handled as in the untagged store variant, and the
        /// signature is placed as in the tagged A1 variant.
        /// </summary>
        private static XmlDocument SignXML(string mensagemXML, X509Certificate2 certificado, string atributoId, string pin, int tipoCertificado, int modoCertificado, string tag)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(mensagemXML);
            var rsaKey = certificado.GetRSAPrivateKey();

            var signedXml = new SignedXmlWithId(doc);

            if (rsaKey is RSACryptoServiceProvider csp) //if certificate is A3
            {
                // An A1 key (type 0) is the certificate's own key: reopening its container by name
                // is not portable (Mono makes a new key), so it is used as is.
                signedXml.SigningKey = tipoCertificado == 0 ? csp : LerDispositivo(csp, pin, tipoCertificado);
            }
            if (rsaKey is RSACng rsaCng) //if the certificate has been installed
            {
                signedXml.SigningKey = rsaCng;
            }
            // Other key types (OpenSSL on Linux) are used as they are.
            signedXml.SigningKey = signedXml.SigningKey ?? rsaKey;

            signedXml.SignedInfo.SignatureMethod = "http://www.w3.org/2001/04/xmldsig-more#rsa-sha256";

            signedXml.SignedInfo.CanonicalizationMethod = "http://www.w3.org/2001/10/xml-exc-c14n#";

            Reference reference = new Reference();
            XmlElement nodeToBeSigned = null;

            if (!string.IsNullOrWhiteSpace(tag))
            {
                nodeToBeSigned = doc.GetElementsByTagName(tag).Cast<XmlElement>().FirstOrDefault();
                if (nodeToBeSigned == null)
                {
                    throw new Exception($"Element with tag '{tag}' not found in the XML.");
                }

                string referenceUri = (atributoId != "0") ? atributoId : string.Empty;

                if (tag != "rGesEve")
                {
                    nodeToBeSigned.SetAttribute("Id", referenceUri);
                }

                reference.Uri = "#" + referenceUri;
            }
            else
            {
                reference.Uri = (atributoId != "0") ? "#" + atributoId : string.Empty;
            }

            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            reference.AddTransform(new XmlDsigExcC14NTransform());
            reference.DigestMethod = "http://www.w3.org/2001/04/xmlenc#sha256";

            signedXml.AddReference(reference);

            signedXml.KeyInfo = new KeyInfo();
            signedXml.KeyInfo.AddClause(new KeyInfoX509Data(certificado));

            signedXml.ComputeSignature();

            XmlElement xmlDigitalSignature = signedXml.GetXml();

            if (nodeToBeSigned != null)
            {
                nodeToBeSigned.AppendChild(doc.ImportNode(xmlDigitalSignature, true));
            }
            if (doc.FirstChild is XmlDeclaration) doc.RemoveChild(doc.FirstChild);

            return doc;
        }

        /// <summary>
        /// Obtem o Certificado pelo Numero Serie no repositório do usuário atual ou da máquina
        /// </summary>
        public static X509Certificate2 GetCertificate(string serie, bool storeLocationCurrentUser = true)
        {
            X509Certificate2 certificado = null;
            X509Store store = new X509Store(StoreName.My, storeLocationCurrentUser ? StoreLocation.CurrentUser : StoreLocation.LocalMachine);
            // MaxAllowed opens the store with the highest access the caller is granted.
            store.Open(OpenFlags.MaxAllowed);

            foreach (X509Certificate2 tmpCertificate in store.Certificates)
            {
                // Serial numbers are compared as hex text, ignoring case only. The first match
                // wins, no match returns null, and a null serie throws.
                if (tmpCertificate.SerialNumber.ToUpper() == (serie.ToUpper()))
                {
                    certificado = tmpCertificate;
                    break;
                }
            }

            return certificado;
        }

        /// <summary>
        /// Obtem o Certificado a partir do conteúdo do arquivo e da senha
        /// </summary>
        public static X509Certificate2 GetCertificateA1(byte[] rawdata, string senha)
        {
            // Throws on a wrong password or unreadable data, so it never returns null.
            X509Certificate2 xcert2 = new X509Certificate2(rawdata, senha);
            return xcert2;
        }

    }
}

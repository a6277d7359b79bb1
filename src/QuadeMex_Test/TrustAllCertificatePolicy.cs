/*
 * Supplies a certificate policy that accepts a server certificate only when the reported
 * validation problem code is zero.
 */
using System.Web.Services;
using System.Windows.Forms;
using System.Net; 

namespace Quick_Diabete_2.QuadeMex_Test
{
	public class TrustAllCertificatePolicy : System.Net.ICertificatePolicy 
  {
    public TrustAllCertificatePolicy() 
		{
    } 

    public bool CheckValidationResult(ServicePoint sp,
				System.Security.Cryptography.X509Certificates.X509Certificate cert, 
				WebRequest req, int problem)
    {
			// Any nonzero problem code rejects the certificate.
			return problem == 0;
    }

	}
}

/*
 * Exposes an ASMX web service whose single web method returns a fixed greeting string.
 */
using System.Web;
using System.Web.Services;

[WebService(Namespace = "http://tempuri.org/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
public class LibAPI : System.Web.Services.WebService
{

    public LibAPI()
    {
    }

    [WebMethod]
    public string HelloWorld()
    {
        return "Hello World";
    }

}

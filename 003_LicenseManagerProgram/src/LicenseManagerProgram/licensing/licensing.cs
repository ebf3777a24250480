/*
 * SOAP client for the licensing site. The constructor takes the site's address from the
 * application settings. GetExistedLicense sends the application name and device id in one blocking
 * call and returns the reply as a string.
 */
namespace LicenseManagerProgram.licensing {
    using System.Web.Services;
    using System.Web.Services.Protocols;

    /// <summary>
    /// The client of the licensing site's web service.
    /// </summary>
    [System.Web.Services.WebServiceBindingAttribute(Name="licensingSoap", Namespace="http://alnotor.ru/EasyWarehouse")]
    public partial class licensing : System.Web.Services.Protocols.SoapHttpClientProtocol {

        public licensing() {
            this.Url = global::LicenseManagerProgram.Properties.Settings.Default.LicenseManagerProgram_licensing_licensing;
        }

        /// <summary>
        /// The licence text the site holds for the application and terminal.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://alnotor.ru/EasyWarehouse/GetExistedLicense", RequestNamespace="http://alnotor.ru/EasyWarehouse", ResponseNamespace="http://alnotor.ru/EasyWarehouse", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetExistedLicense(string app, string deviceId) {
            // Invoke blocks until the reply arrives, and it throws on a SOAP fault or a network
            // failure; results[0] holds the return value.
            object[] results = this.Invoke("GetExistedLicense", new object[] { app, deviceId });
            return ((string)(results[0]));
        }
    }
}

/*
 * Calls a licence web service over SOAP and HTTP. The constructor sets the endpoint once, and each
 * operation sends its arguments through the inherited Invoke and returns the reply as a string.
 * Apart from Url and the other state inherited from SoapHttpClientProtocol, instances keep no
 * state between calls.
 */
namespace PhoenixSQL.LicenseServer {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    
    /// <summary>
    /// Client of the licence web service (Web Reference "LicenseServer", CommonLicenseServer/Service.asmx)
    /// with the operations the activation screen uses. Its address is the setting
    /// PhoenixSQL_LicenseServer_Service of the application's config.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Web.Services.WebServiceBindingAttribute(Name="ServiceSoap", Namespace="http://tempuri.org/")]
    public partial class Service : global::System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public Service() {
            // The address is read once, when the object is built. A later change to the setting
            // reaches only new instances, unless Url is assigned again.
            this.Url = global::PhoenixSQL.Properties.Settings.Default.PhoenixSQL_LicenseServer_Service;
        }
        
        /// <summary>
        /// The registration held for a serial number.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetLicenseDetails", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetLicenseDetails(string SerialNo) {
            // Invoke finds the SOAP action and namespaces through the attribute on this method. It
            // then sends the array as the wrapped request body.
            object[] results = this.Invoke("GetLicenseDetails", new object[] {
                        SerialNo});
            // Element 0 of the result array holds the operation's return value, and it is cast
            // back to string here.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Activates (or updates) the licence of a serial number for this system.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ActivateLicense", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ActivateLicense(string SerialNo, string FirstName, string LastName, string CompanyName, string Email, string Phone, string State, string Zip, string SecurityQ1ID, string SQ1Answer, string SecurityQ2ID, string SQ2Answer, string MacAddress) {
            // The thirteen values must stay in the same order as the parameter list, because the
            // request is built by position from this array.
            object[] results = this.Invoke("ActivateLicense", new object[] {
                        SerialNo,
                        FirstName,
                        LastName,
                        CompanyName,
                        Email,
                        Phone,
                        State,
                        Zip,
                        SecurityQ1ID,
                        SQ1Answer,
                        SecurityQ2ID,
                        SQ2Answer,
                        MacAddress});
            // As in GetLicenseDetails, the string reply is the first and only element of results.
            return ((string)(results[0]));
        }
    }
}

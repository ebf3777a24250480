/*
 * SOAP client for the terminals server's web service. The constructor takes the address from the
 * application settings. GetDevices and GetLicenseInfo each send one blocking request without
 * arguments and return the reply string. The private delegate fields each hold handlers of the
 * type named in their declaration and start as null. ConnectorState declares no named values.
 */
namespace LicenseManagerProgram.localhost {
    using System.Web.Services;
    using System.Web.Services.Protocols;

    /// <summary>
    /// The client of the terminals server's web service: its address, the handler fields of the
    /// completion events declared in the other parts, and the two calls the licence manager makes.
    /// </summary>
    [System.Web.Services.WebServiceBindingAttribute(Name="DataStorageSoap", Namespace="http://alnotor.ru/EasyWarehouse")]
    public partial class DataStorage : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Each field down to persistAllCompleted is private and holds one delegate, which may
        /// combine several handlers. All of them start null, and invoking one while it is null
        /// throws NullReferenceException.
        /// </summary>
        private DeinitializeConnectorCompletedEventHandler deinitializeConnectorCompleted;
        private SetServerEventCompletedEventHandler setServerEventCompleted;
        private SetServerEventsBookCompletedEventHandler setServerEventsBookCompleted;
        private GetServerSessionCompletedEventHandler getServerSessionCompleted;
        private InvokeRemoteMethodCompletedEventHandler invokeRemoteMethodCompleted;
        private InvokeServerMethodCompletedEventHandler invokeServerMethodCompleted;
        private ConnectInvokeDebugCompletedEventHandler connectInvokeDebugCompleted;
        private DisconnectInvokeDebugCompletedEventHandler disconnectInvokeDebugCompleted;
        private GetInvokeDebugCallCompletedEventHandler getInvokeDebugCallCompleted;
        private SetInvokeDebugResultCompletedEventHandler setInvokeDebugResultCompleted;
        private GetPalletsBookCompletedEventHandler getPalletsBookCompleted;
        private SetPalletsBookCompletedEventHandler setPalletsBookCompleted;
        private GetTimeZoneCompletedEventHandler getTimeZoneCompleted;
        private GetCurrentDateTimeCompletedEventHandler getCurrentDateTimeCompleted;
        private CheckConnectionCompletedEventHandler checkConnectionCompleted;
        private NeedExchangeTerminalCompletedEventHandler needExchangeTerminalCompleted;
        private GetDocumentsForProcessingCompletedEventHandler getDocumentsForProcessingCompleted;
        private GetDocumentForProcessingByIdCompletedEventHandler getDocumentForProcessingByIdCompleted;
        private GetDocumentByBarcodeCompletedEventHandler getDocumentByBarcodeCompleted;
        private SubmitDocumentsCompletedEventHandler submitDocumentsCompleted;
        private GetDocumentByIdCompletedEventHandler getDocumentByIdCompleted;
        private GetDistributedDocumentsCountForTypesCompletedEventHandler getDistributedDocumentsCountForTypesCompleted;
        private GetDistributedDocumentsCountCompletedEventHandler getDistributedDocumentsCountCompleted;
        private GetServerHostedDescriptionsCompletedEventHandler getServerHostedDescriptionsCompleted;
        private GetAllDocumentsCompletedEventHandler getAllDocumentsCompleted;
        private GetAllDocumentsWithFinishedCheckCompletedEventHandler getAllDocumentsWithFinishedCheckCompleted;
        private SetDocumentsCompletedEventHandler setDocumentsCompleted;
        private SetDocumentsFromTerminalCompletedEventHandler setDocumentsFromTerminalCompleted;
        private SetInProcessDocumentCompletedEventHandler setInProcessDocumentCompleted;
        private ReleaseDocumentsCompletedEventHandler releaseDocumentsCompleted;
        private RemoveDocumentCompletedEventHandler removeDocumentCompleted;
        private RemoveDocumentsByBarcodeCompletedEventHandler removeDocumentsByBarcodeCompleted;
        private RemoveDocumentsCompletedEventHandler removeDocumentsCompleted;
        private CheckRemovingDocumentsFromTerminalCompletedEventHandler checkRemovingDocumentsFromTerminalCompleted;
        private SetTablesInfoCompletedEventHandler setTablesInfoCompleted;
        private SetTableCompletedEventHandler setTableCompleted;
        private GetTableCompletedEventHandler getTableCompleted;
        private GetTableVersionCompletedEventHandler getTableVersionCompleted;
        private RemoveTableCompletedEventHandler removeTableCompleted;
        private GetAllTablesCompletedEventHandler getAllTablesCompleted;
        private SetTablesCompletedEventHandler setTablesCompleted;
        private SelectTableLineCompletedEventHandler selectTableLineCompleted;
        private SelectTableLinesCompletedEventHandler selectTableLinesCompleted;
        private AddTableLinesCompletedEventHandler addTableLinesCompleted;
        private RemoveTableLinesCompletedEventHandler removeTableLinesCompleted;
        private RenameTableCompletedEventHandler renameTableCompleted;
        private CheckLicenseForDeviceCompletedEventHandler checkLicenseForDeviceCompleted;
        private IsDeviceRegisteredCompletedEventHandler isDeviceRegisteredCompleted;
        private UnregisterDeviceCompletedEventHandler unregisterDeviceCompleted;
        private SetDeviceInfoCompletedEventHandler setDeviceInfoCompleted;
        private GetDevicesCompletedEventHandler getDevicesCompleted;
        private GetLicenseInfoCompletedEventHandler getLicenseInfoCompleted;
        private SetLicenseCompletedEventHandler setLicenseCompleted;
        private DisposeServiceCompletedEventHandler disposeServiceCompleted;
        private CheckUpdateStatusCompletedEventHandler checkUpdateStatusCompleted;
        private GetProductsByIdentityCompletedEventHandler getProductsByIdentityCompleted;
        private GetProductFindByMarkingAndIdCompletedEventHandler getProductFindByMarkingAndIdCompleted;
        private SetUserProductsCompletedEventHandler setUserProductsCompleted;
        private GetUserProductsCompletedEventHandler getUserProductsCompleted;
        private GetIdReplacementsForUserAddedProductsCompletedEventHandler getIdReplacementsForUserAddedProductsCompleted;
        private SetReplacementIdsCompletedEventHandler setReplacementIdsCompleted;
        private CalculateTreeProductsCompletedEventHandler calculateTreeProductsCompleted;
        private GetTreeProductsCompletedEventHandler getTreeProductsCompleted;
        private GetClassificatorsBookCompletedEventHandler getClassificatorsBookCompleted;
        private SetClassificatorsBookCompletedEventHandler setClassificatorsBookCompleted;
        private GetAvailableLabelNamesCompletedEventHandler getAvailableLabelNamesCompleted;
        private RemoveLabelCompletedEventHandler removeLabelCompleted;
        private GetLabelTemplateCompletedEventHandler getLabelTemplateCompleted;
        private SetLabelTemplateCompletedEventHandler setLabelTemplateCompleted;
        private SetLabelTemplatesCompletedEventHandler setLabelTemplatesCompleted;
        private GetPrintersBookCompletedEventHandler getPrintersBookCompleted;
        private GetCashRegistersBookCompletedEventHandler getCashRegistersBookCompleted;
        private GetSystemPrinterNamesCompletedEventHandler getSystemPrinterNamesCompleted;
        private SetPrintersBookCompletedEventHandler setPrintersBookCompleted;
        private SetCashRegistersBookCompletedEventHandler setCashRegistersBookCompleted;
        private PrintLabelWithMappingCompletedEventHandler printLabelWithMappingCompleted;
        private PrintLabelCompletedEventHandler printLabelCompleted;
        private GetServerEventsBookCompletedEventHandler getServerEventsBookCompleted;
        private GetConnectorStateCompletedEventHandler getConnectorStateCompleted;
        private EnableConnectorCompletedEventHandler enableConnectorCompleted;
        private DisableConnectorCompletedEventHandler disableConnectorCompleted;
        private InitializeConnectorCompletedEventHandler initializeConnectorCompleted;
        /// <summary>
        /// Unlike the fields above, this one uses the framework's AsyncCompletedEventHandler. Its
        /// handler gets AsyncCompletedEventArgs, which carries an error, a cancelled flag and user
        /// state but no result value.
        /// </summary>
        private System.ComponentModel.AsyncCompletedEventHandler persistAllCompleted;

        /// <summary>
        /// A SendOrPostCallback takes one object state, the form that SynchronizationContext.Post
        /// and AsyncOperation.PostOperationCompleted expect; it stays null until assigned.
        /// </summary>
        private System.Threading.SendOrPostCallback PersistAllOperationCompleted;

        public DataStorage() {
            // The address is copied from the settings once per instance. Pointing the manager at
            // another server means changing the setting, or setting Url on the instance before a
            // call.
            this.Url = global::LicenseManagerProgram.Properties.Settings.Default.LicenseManagerProgram_localhost_DataStorage;
        }

        /// <summary>
        /// The terminals registered on the server, as XmlSerializer text.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://alnotor.ru/EasyWarehouse/GetDevices", RequestNamespace="http://alnotor.ru/EasyWarehouse", ResponseNamespace="http://alnotor.ru/EasyWarehouse", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetDevices() {
            // The operation takes no parameters, hence the empty array. Invoke blocks the calling
            // thread, so a call from a form's event handler leaves the window unresponsive until
            // the reply comes.
            object[] results = this.Invoke("GetDevices", new object[0]);
            // results[0] is the operation's return value; the cast throws InvalidCastException if
            // it is neither a string nor null.
            return ((string)(results[0]));
        }

        /// <summary>
        /// The server's licence list of the terminals, as XmlSerializer text.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://alnotor.ru/EasyWarehouse/GetLicenseInfo", RequestNamespace="http://alnotor.ru/EasyWarehouse", ResponseNamespace="http://alnotor.ru/EasyWarehouse", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetLicenseInfo() {
            // Works the same way as GetDevices: a server fault surfaces here as a SoapException,
            // and a lost connection as a WebException.
            object[] results = this.Invoke("GetLicenseInfo", new object[0]);
            return ((string)(results[0]));
        }
    }

    /// <summary>
    /// The state of a server connector, the result of GetConnectorState.
    /// </summary>
    public enum ConnectorState {
    }
}

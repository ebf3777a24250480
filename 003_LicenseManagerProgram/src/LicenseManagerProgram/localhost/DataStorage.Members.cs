namespace LicenseManagerProgram.localhost {
    using System.Web.Services;
    using System.Web.Services.Protocols;

    /// <summary>
    /// The client of the terminals server's web service: its address, the handler fields of the
    /// completion events declared in the other parts, and the two calls the licence manager makes.
    /// </summary>
    [System.Web.Services.WebServiceBindingAttribute(Name="DataStorageSoap", Namespace="http://alnotor.ru/EasyWarehouse")]
    public partial class DataStorage : System.Web.Services.Protocols.SoapHttpClientProtocol {

        private DeinitializeConnectorCompletedEventHandler aq;
        private SetServerEventCompletedEventHandler ar;
        private SetServerEventsBookCompletedEventHandler at;
        private GetServerSessionCompletedEventHandler au;
        private InvokeRemoteMethodCompletedEventHandler av;
        private InvokeServerMethodCompletedEventHandler aw;
        private ConnectInvokeDebugCompletedEventHandler ax;
        private DisconnectInvokeDebugCompletedEventHandler ay;
        private GetInvokeDebugCallCompletedEventHandler az;
        private SetInvokeDebugResultCompletedEventHandler ba;
        private GetPalletsBookCompletedEventHandler bb;
        private SetPalletsBookCompletedEventHandler bc;
        private GetTimeZoneCompletedEventHandler bd;
        private GetCurrentDateTimeCompletedEventHandler be;
        private CheckConnectionCompletedEventHandler bf;
        private NeedExchangeTerminalCompletedEventHandler bg;
        private GetDocumentsForProcessingCompletedEventHandler bh;
        private GetDocumentForProcessingByIdCompletedEventHandler bi;
        private GetDocumentByBarcodeCompletedEventHandler bj;
        private SubmitDocumentsCompletedEventHandler bk;
        private GetDocumentByIdCompletedEventHandler bl;
        private GetDistributedDocumentsCountForTypesCompletedEventHandler bm;
        private GetDistributedDocumentsCountCompletedEventHandler bn;
        private GetServerHostedDescriptionsCompletedEventHandler bo;
        private GetAllDocumentsCompletedEventHandler bp;
        private GetAllDocumentsWithFinishedCheckCompletedEventHandler bq;
        private SetDocumentsCompletedEventHandler br;
        private SetDocumentsFromTerminalCompletedEventHandler bs;
        private SetInProcessDocumentCompletedEventHandler bt;
        private ReleaseDocumentsCompletedEventHandler bu;
        private RemoveDocumentCompletedEventHandler bv;
        private RemoveDocumentsByBarcodeCompletedEventHandler bw;
        private RemoveDocumentsCompletedEventHandler bx;
        private CheckRemovingDocumentsFromTerminalCompletedEventHandler bz;
        private SetTablesInfoCompletedEventHandler ca;
        private SetTableCompletedEventHandler cb;
        private GetTableCompletedEventHandler cc;
        private GetTableVersionCompletedEventHandler cd;
        private RemoveTableCompletedEventHandler ce;
        private GetAllTablesCompletedEventHandler cf;
        private SetTablesCompletedEventHandler cg;
        private SelectTableLineCompletedEventHandler ch;
        private SelectTableLinesCompletedEventHandler ci;
        private AddTableLinesCompletedEventHandler cj;
        private RemoveTableLinesCompletedEventHandler ck;
        private RenameTableCompletedEventHandler cl;
        private CheckLicenseForDeviceCompletedEventHandler cm;
        private IsDeviceRegisteredCompletedEventHandler cn;
        private UnregisterDeviceCompletedEventHandler co;
        private SetDeviceInfoCompletedEventHandler cp;
        private GetDevicesCompletedEventHandler cq;
        private GetLicenseInfoCompletedEventHandler cr;
        private SetLicenseCompletedEventHandler cs;
        private DisposeServiceCompletedEventHandler ct;
        private CheckUpdateStatusCompletedEventHandler cu;
        private GetProductsByIdentityCompletedEventHandler ea;
        private GetProductFindByMarkingAndIdCompletedEventHandler eb;
        private SetUserProductsCompletedEventHandler ec;
        private GetUserProductsCompletedEventHandler ed;
        private GetIdReplacementsForUserAddedProductsCompletedEventHandler ee;
        private SetReplacementIdsCompletedEventHandler ef;
        private CalculateTreeProductsCompletedEventHandler eg;
        private GetTreeProductsCompletedEventHandler eh;
        private GetClassificatorsBookCompletedEventHandler ei;
        private SetClassificatorsBookCompletedEventHandler ej;
        private GetAvailableLabelNamesCompletedEventHandler ek;
        private RemoveLabelCompletedEventHandler el;
        private GetLabelTemplateCompletedEventHandler em;
        private SetLabelTemplateCompletedEventHandler en;
        private SetLabelTemplatesCompletedEventHandler eo;
        private GetPrintersBookCompletedEventHandler ep;
        private GetCashRegistersBookCompletedEventHandler eq;
        private GetSystemPrinterNamesCompletedEventHandler er;
        private SetPrintersBookCompletedEventHandler es;
        private SetCashRegistersBookCompletedEventHandler et;
        private PrintLabelWithMappingCompletedEventHandler eu;
        private PrintLabelCompletedEventHandler ev;
        private GetServerEventsBookCompletedEventHandler ew;
        private GetConnectorStateCompletedEventHandler ex;
        private EnableConnectorCompletedEventHandler ey;
        private DisableConnectorCompletedEventHandler ez;
        private InitializeConnectorCompletedEventHandler fa;
        private System.ComponentModel.AsyncCompletedEventHandler ae;

        private System.Threading.SendOrPostCallback PersistAllOperationCompleted;

        public DataStorage() {
            this.Url = global::LicenseManagerProgram.Properties.Settings.Default.LicenseManagerProgram_localhost_DataStorage;
        }

        /// <summary>
        /// The terminals registered on the server, as XmlSerializer text.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://alnotor.ru/EasyWarehouse/GetDevices", RequestNamespace="http://alnotor.ru/EasyWarehouse", ResponseNamespace="http://alnotor.ru/EasyWarehouse", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetDevices() {
            object[] results = this.Invoke("GetDevices", new object[0]);
            return ((string)(results[0]));
        }

        /// <summary>
        /// The server's licence list of the terminals, as XmlSerializer text.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://alnotor.ru/EasyWarehouse/GetLicenseInfo", RequestNamespace="http://alnotor.ru/EasyWarehouse", ResponseNamespace="http://alnotor.ru/EasyWarehouse", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetLicenseInfo() {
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

namespace LicenseManagerProgram.localhost {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Threading;
    
    public partial class DataStorage : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Each completion event stores its handlers in a private delegate field, so add and remove
        /// act on that field only and subscribing twice means the handler runs twice.
        /// </summary>
        public event GetProductsByIdentityCompletedEventHandler GetProductsByIdentityCompleted {
            add { this.ea += value; }
            remove { this.ea -= value; }
        }
        
        public event GetProductFindByMarkingAndIdCompletedEventHandler GetProductFindByMarkingAndIdCompleted {
            add { this.eb += value; }
            remove { this.eb -= value; }
        }
        
        public event SetUserProductsCompletedEventHandler SetUserProductsCompleted {
            add { this.ec += value; }
            remove { this.ec -= value; }
        }
        
        public event GetUserProductsCompletedEventHandler GetUserProductsCompleted {
            add { this.ed += value; }
            remove { this.ed -= value; }
        }
        
        public event GetIdReplacementsForUserAddedProductsCompletedEventHandler GetIdReplacementsForUserAddedProductsCompleted {
            add { this.ee += value; }
            remove { this.ee -= value; }
        }
        
        public event SetReplacementIdsCompletedEventHandler SetReplacementIdsCompleted {
            add { this.ef += value; }
            remove { this.ef -= value; }
        }
        
        public event CalculateTreeProductsCompletedEventHandler CalculateTreeProductsCompleted {
            add { this.eg += value; }
            remove { this.eg -= value; }
        }
        
        public event GetTreeProductsCompletedEventHandler GetTreeProductsCompleted {
            add { this.eh += value; }
            remove { this.eh -= value; }
        }
        
        public event GetClassificatorsBookCompletedEventHandler GetClassificatorsBookCompleted {
            add { this.ei += value; }
            remove { this.ei -= value; }
        }
        
        public event SetClassificatorsBookCompletedEventHandler SetClassificatorsBookCompleted {
            add { this.ej += value; }
            remove { this.ej -= value; }
        }
        
        public event GetAvailableLabelNamesCompletedEventHandler GetAvailableLabelNamesCompleted {
            add { this.ek += value; }
            remove { this.ek -= value; }
        }
        
        public event RemoveLabelCompletedEventHandler RemoveLabelCompleted {
            add { this.el += value; }
            remove { this.el -= value; }
        }
        
        public event GetLabelTemplateCompletedEventHandler GetLabelTemplateCompleted {
            add { this.em += value; }
            remove { this.em -= value; }
        }
        
        public event SetLabelTemplateCompletedEventHandler SetLabelTemplateCompleted {
            add { this.en += value; }
            remove { this.en -= value; }
        }
        
        public event SetLabelTemplatesCompletedEventHandler SetLabelTemplatesCompleted {
            add { this.eo += value; }
            remove { this.eo -= value; }
        }
        
        public event GetPrintersBookCompletedEventHandler GetPrintersBookCompleted {
            add { this.ep += value; }
            remove { this.ep -= value; }
        }
        
        public event GetCashRegistersBookCompletedEventHandler GetCashRegistersBookCompleted {
            add { this.eq += value; }
            remove { this.eq -= value; }
        }
        
        public event GetSystemPrinterNamesCompletedEventHandler GetSystemPrinterNamesCompleted {
            add { this.er += value; }
            remove { this.er -= value; }
        }
        
        public event SetPrintersBookCompletedEventHandler SetPrintersBookCompleted {
            add { this.es += value; }
            remove { this.es -= value; }
        }
        
        public event SetCashRegistersBookCompletedEventHandler SetCashRegistersBookCompleted {
            add { this.et += value; }
            remove { this.et -= value; }
        }
        
        public event PrintLabelWithMappingCompletedEventHandler PrintLabelWithMappingCompleted {
            add { this.eu += value; }
            remove { this.eu -= value; }
        }
        
        public event PrintLabelCompletedEventHandler PrintLabelCompleted {
            add { this.ev += value; }
            remove { this.ev -= value; }
        }
        
        public event GetServerEventsBookCompletedEventHandler GetServerEventsBookCompleted {
            add { this.ew += value; }
            remove { this.ew -= value; }
        }
        
        public event GetConnectorStateCompletedEventHandler GetConnectorStateCompleted {
            add { this.ex += value; }
            remove { this.ex -= value; }
        }
        
        public event EnableConnectorCompletedEventHandler EnableConnectorCompleted {
            add { this.ey += value; }
            remove { this.ey -= value; }
        }
        
        public event DisableConnectorCompletedEventHandler DisableConnectorCompleted {
            add { this.ez += value; }
            remove { this.ez -= value; }
        }
        
        public event InitializeConnectorCompletedEventHandler InitializeConnectorCompleted {
            add { this.fa += value; }
            remove { this.fa -= value; }
        }
        
        /// <summary>
        /// The SOAP action and both namespaces must match the service contract exactly; a mismatch
        /// makes the server reject the request or return an unreadable response.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://alnotor.ru/EasyWarehouse/PersistAll", RequestNamespace="http://alnotor.ru/EasyWarehouse", ResponseNamespace="http://alnotor.ru/EasyWarehouse", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void PersistAll() {
            // The operation takes no arguments, so an empty array is passed; the call blocks until
            // the server replies and rethrows any SOAP fault or transport error to the caller.
            this.Invoke("PersistAll", new object[0]);
        }
        
        /// <summary>
        /// Passing null as the user state means only one such call can be outstanding at a time,
        /// since the base protocol tracks pending calls by that state.
        /// </summary>
        public void PersistAllAsync() {
            this.PersistAllAsync(null);
        }
        
        public void PersistAllAsync(object userState) {
            // The completion callback is created once and reused for every later call, so repeated
            // async calls allocate no new delegate.
            if ((this.PersistAllOperationCompleted == null)) {
                this.PersistAllOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPersistAllOperationCompleted);
            }
            // The callback is posted back through the synchronization context captured when the
            // call starts, so on a Windows Forms thread the handlers run on the UI thread.
            this.InvokeAsync("PersistAll", new object[0], this.PersistAllOperationCompleted, userState);
        }
        
        /// <summary>
        /// This callback raises its notification through the field ae; no public event shown here
        /// adds handlers to ae.
        /// </summary>
        private void OnPersistAllOperationCompleted(object arg) {
            // With no handler attached the result, including any error, is silently dropped.
            if ((this.ae != null)) {
                // The base protocol always hands this callback an InvokeCompletedEventArgs, so the
                // cast holds for calls started by PersistAllAsync.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The operation returns nothing, so only the error, the cancelled flag and the
                // caller's user state are passed on; handlers must check Error themselves because
                // nothing is thrown here.
                this.ae(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}

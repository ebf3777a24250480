/*
 * Declares part of the DataStorage SOAP client: completion events for many asynchronous service
 * operations, plus the PersistAll operation in both blocking and asynchronous forms. Each event's
 * add and remove accessors only combine or remove the handler on a private delegate field, so the
 * matching completion callback finds its listeners by reading that field. PersistAll sends a
 * parameterless request through the base protocol's Invoke. PersistAllAsync sends the same request
 * through InvokeAsync, which later calls OnPersistAllOperationCompleted; that method turns the raw
 * result into an AsyncCompletedEventArgs for any handler on persistAllCompleted.
 */
namespace LicenseManagerProgram.localhost {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Threading;
    
    public partial class DataStorage : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Each event in this block follows the same pattern: subscribing adds the handler to the
        /// backing delegate field and unsubscribing removes it. Handlers added here run only when
        /// the matching asynchronous call completes, and several handlers on one event are all
        /// invoked in the order they were added.
        /// </summary>
        public event GetProductsByIdentityCompletedEventHandler GetProductsByIdentityCompleted {
            add { this.getProductsByIdentityCompleted += value; }
            remove { this.getProductsByIdentityCompleted -= value; }
        }
        
        public event GetProductFindByMarkingAndIdCompletedEventHandler GetProductFindByMarkingAndIdCompleted {
            add { this.getProductFindByMarkingAndIdCompleted += value; }
            remove { this.getProductFindByMarkingAndIdCompleted -= value; }
        }
        
        public event SetUserProductsCompletedEventHandler SetUserProductsCompleted {
            add { this.setUserProductsCompleted += value; }
            remove { this.setUserProductsCompleted -= value; }
        }
        
        public event GetUserProductsCompletedEventHandler GetUserProductsCompleted {
            add { this.getUserProductsCompleted += value; }
            remove { this.getUserProductsCompleted -= value; }
        }
        
        public event GetIdReplacementsForUserAddedProductsCompletedEventHandler GetIdReplacementsForUserAddedProductsCompleted {
            add { this.getIdReplacementsForUserAddedProductsCompleted += value; }
            remove { this.getIdReplacementsForUserAddedProductsCompleted -= value; }
        }
        
        public event SetReplacementIdsCompletedEventHandler SetReplacementIdsCompleted {
            add { this.setReplacementIdsCompleted += value; }
            remove { this.setReplacementIdsCompleted -= value; }
        }
        
        public event CalculateTreeProductsCompletedEventHandler CalculateTreeProductsCompleted {
            add { this.calculateTreeProductsCompleted += value; }
            remove { this.calculateTreeProductsCompleted -= value; }
        }
        
        public event GetTreeProductsCompletedEventHandler GetTreeProductsCompleted {
            add { this.getTreeProductsCompleted += value; }
            remove { this.getTreeProductsCompleted -= value; }
        }
        
        public event GetClassificatorsBookCompletedEventHandler GetClassificatorsBookCompleted {
            add { this.getClassificatorsBookCompleted += value; }
            remove { this.getClassificatorsBookCompleted -= value; }
        }
        
        public event SetClassificatorsBookCompletedEventHandler SetClassificatorsBookCompleted {
            add { this.setClassificatorsBookCompleted += value; }
            remove { this.setClassificatorsBookCompleted -= value; }
        }
        
        public event GetAvailableLabelNamesCompletedEventHandler GetAvailableLabelNamesCompleted {
            add { this.getAvailableLabelNamesCompleted += value; }
            remove { this.getAvailableLabelNamesCompleted -= value; }
        }
        
        public event RemoveLabelCompletedEventHandler RemoveLabelCompleted {
            add { this.removeLabelCompleted += value; }
            remove { this.removeLabelCompleted -= value; }
        }
        
        public event GetLabelTemplateCompletedEventHandler GetLabelTemplateCompleted {
            add { this.getLabelTemplateCompleted += value; }
            remove { this.getLabelTemplateCompleted -= value; }
        }
        
        public event SetLabelTemplateCompletedEventHandler SetLabelTemplateCompleted {
            add { this.setLabelTemplateCompleted += value; }
            remove { this.setLabelTemplateCompleted -= value; }
        }
        
        public event SetLabelTemplatesCompletedEventHandler SetLabelTemplatesCompleted {
            add { this.setLabelTemplatesCompleted += value; }
            remove { this.setLabelTemplatesCompleted -= value; }
        }
        
        public event GetPrintersBookCompletedEventHandler GetPrintersBookCompleted {
            add { this.getPrintersBookCompleted += value; }
            remove { this.getPrintersBookCompleted -= value; }
        }
        
        public event GetCashRegistersBookCompletedEventHandler GetCashRegistersBookCompleted {
            add { this.getCashRegistersBookCompleted += value; }
            remove { this.getCashRegistersBookCompleted -= value; }
        }
        
        public event GetSystemPrinterNamesCompletedEventHandler GetSystemPrinterNamesCompleted {
            add { this.getSystemPrinterNamesCompleted += value; }
            remove { this.getSystemPrinterNamesCompleted -= value; }
        }
        
        public event SetPrintersBookCompletedEventHandler SetPrintersBookCompleted {
            add { this.setPrintersBookCompleted += value; }
            remove { this.setPrintersBookCompleted -= value; }
        }
        
        public event SetCashRegistersBookCompletedEventHandler SetCashRegistersBookCompleted {
            add { this.setCashRegistersBookCompleted += value; }
            remove { this.setCashRegistersBookCompleted -= value; }
        }
        
        public event PrintLabelWithMappingCompletedEventHandler PrintLabelWithMappingCompleted {
            add { this.printLabelWithMappingCompleted += value; }
            remove { this.printLabelWithMappingCompleted -= value; }
        }
        
        public event PrintLabelCompletedEventHandler PrintLabelCompleted {
            add { this.printLabelCompleted += value; }
            remove { this.printLabelCompleted -= value; }
        }
        
        public event GetServerEventsBookCompletedEventHandler GetServerEventsBookCompleted {
            add { this.getServerEventsBookCompleted += value; }
            remove { this.getServerEventsBookCompleted -= value; }
        }
        
        public event GetConnectorStateCompletedEventHandler GetConnectorStateCompleted {
            add { this.getConnectorStateCompleted += value; }
            remove { this.getConnectorStateCompleted -= value; }
        }
        
        public event EnableConnectorCompletedEventHandler EnableConnectorCompleted {
            add { this.enableConnectorCompleted += value; }
            remove { this.enableConnectorCompleted -= value; }
        }
        
        public event DisableConnectorCompletedEventHandler DisableConnectorCompleted {
            add { this.disableConnectorCompleted += value; }
            remove { this.disableConnectorCompleted -= value; }
        }
        
        /// <summary>
        /// Like the events above, this only edits the backing delegate field; nothing in this part
        /// of the class raises it.
        /// </summary>
        public event InitializeConnectorCompletedEventHandler InitializeConnectorCompleted {
            add { this.initializeConnectorCompleted += value; }
            remove { this.initializeConnectorCompleted -= value; }
        }
        
        /// <summary>
        /// The attribute fixes the SOAP action and request and response namespaces, and asks for
        /// literal, wrapped encoding, so the message element is named after the operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://alnotor.ru/EasyWarehouse/PersistAll", RequestNamespace="http://alnotor.ru/EasyWarehouse", ResponseNamespace="http://alnotor.ru/EasyWarehouse", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void PersistAll() {
            // An empty argument array matches the parameterless signature. The reply carries no
            // value, so nothing is read back, and a SOAP fault or transport failure is raised as
            // an exception on the calling thread.
            this.Invoke("PersistAll", new object[0]);
        }
        
        public void PersistAllAsync() {
            // Delegates with a null userState, so any completion handler receives a null UserState
            // and cannot tell overlapping calls apart by that value.
            this.PersistAllAsync(null);
        }
        
        public void PersistAllAsync(object userState) {
            // The callback delegate is created on the first asynchronous call and kept in the
            // field, so later calls reuse the same delegate instead of allocating a new one.
            if ((this.PersistAllOperationCompleted == null)) {
                this.PersistAllOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPersistAllOperationCompleted);
            }
            // InvokeAsync returns at once. When the reply arrives, the base class posts
            // PersistAllOperationCompleted through the synchronization context captured at call
            // time, so in a UI application the callback runs on the thread that started the call.
            this.InvokeAsync("PersistAll", new object[0], this.PersistAllOperationCompleted, userState);
        }
        
        /// <summary>
        /// This callback raises its notification through the field persistAllCompleted; no public
        /// event shown here adds handlers to it.
        /// </summary>
        private void OnPersistAllOperationCompleted(object arg) {
            // With no subscribers the field is null, so the callback returns without building
            // event arguments and the result is dropped.
            if ((this.persistAllCompleted != null)) {
                // The base class passes an InvokeCompletedEventArgs as the callback's argument.
                // Its Results array is ignored here because the operation returns no data.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Errors and cancellation reach handlers only through Error and Cancelled, not as
                // thrown exceptions, so a handler must check Error before assuming the data was
                // saved.
                this.persistAllCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}

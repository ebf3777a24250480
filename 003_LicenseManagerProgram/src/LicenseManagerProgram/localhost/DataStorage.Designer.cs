namespace LicenseManagerProgram.localhost {
    public partial class DataStorage : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public event SetDocumentsFromTerminalCompletedEventHandler SetDocumentsFromTerminalCompleted {
            add { setDocumentsFromTerminalCompleted += value; }
            remove { setDocumentsFromTerminalCompleted -= value; }
        }
        
        public event SetInProcessDocumentCompletedEventHandler SetInProcessDocumentCompleted {
            add { setInProcessDocumentCompleted += value; }
            remove { setInProcessDocumentCompleted -= value; }
        }
        
        public event ReleaseDocumentsCompletedEventHandler ReleaseDocumentsCompleted {
            add { releaseDocumentsCompleted += value; }
            remove { releaseDocumentsCompleted -= value; }
        }
        
        public event RemoveDocumentCompletedEventHandler RemoveDocumentCompleted {
            add { removeDocumentCompleted += value; }
            remove { removeDocumentCompleted -= value; }
        }
        
        public event RemoveDocumentsByBarcodeCompletedEventHandler RemoveDocumentsByBarcodeCompleted {
            add { removeDocumentsByBarcodeCompleted += value; }
            remove { removeDocumentsByBarcodeCompleted -= value; }
        }
        
        public event RemoveDocumentsCompletedEventHandler RemoveDocumentsCompleted {
            add { removeDocumentsCompleted += value; }
            remove { removeDocumentsCompleted -= value; }
        }
        
        public event CheckRemovingDocumentsFromTerminalCompletedEventHandler CheckRemovingDocumentsFromTerminalCompleted {
            add { checkRemovingDocumentsFromTerminalCompleted += value; }
            remove { checkRemovingDocumentsFromTerminalCompleted -= value; }
        }
        
        public event SetTablesInfoCompletedEventHandler SetTablesInfoCompleted {
            add { setTablesInfoCompleted += value; }
            remove { setTablesInfoCompleted -= value; }
        }
        
        public event SetTableCompletedEventHandler SetTableCompleted {
            add { setTableCompleted += value; }
            remove { setTableCompleted -= value; }
        }
        
        public event GetTableCompletedEventHandler GetTableCompleted {
            add { getTableCompleted += value; }
            remove { getTableCompleted -= value; }
        }
        
        public event GetTableVersionCompletedEventHandler GetTableVersionCompleted {
            add { getTableVersionCompleted += value; }
            remove { getTableVersionCompleted -= value; }
        }
        
        public event RemoveTableCompletedEventHandler RemoveTableCompleted {
            add { removeTableCompleted += value; }
            remove { removeTableCompleted -= value; }
        }
        
        public event GetAllTablesCompletedEventHandler GetAllTablesCompleted {
            add { getAllTablesCompleted += value; }
            remove { getAllTablesCompleted -= value; }
        }
        
        public event SetTablesCompletedEventHandler SetTablesCompleted {
            add { setTablesCompleted += value; }
            remove { setTablesCompleted -= value; }
        }
        
        public event SelectTableLineCompletedEventHandler SelectTableLineCompleted {
            add { selectTableLineCompleted += value; }
            remove { selectTableLineCompleted -= value; }
        }
        
        public event SelectTableLinesCompletedEventHandler SelectTableLinesCompleted {
            add { selectTableLinesCompleted += value; }
            remove { selectTableLinesCompleted -= value; }
        }
        
        public event AddTableLinesCompletedEventHandler AddTableLinesCompleted {
            add { addTableLinesCompleted += value; }
            remove { addTableLinesCompleted -= value; }
        }
        
        public event RemoveTableLinesCompletedEventHandler RemoveTableLinesCompleted {
            add { removeTableLinesCompleted += value; }
            remove { removeTableLinesCompleted -= value; }
        }
        
        public event RenameTableCompletedEventHandler RenameTableCompleted {
            add { renameTableCompleted += value; }
            remove { renameTableCompleted -= value; }
        }
        
        public event CheckLicenseForDeviceCompletedEventHandler CheckLicenseForDeviceCompleted {
            add { checkLicenseForDeviceCompleted += value; }
            remove { checkLicenseForDeviceCompleted -= value; }
        }
        
        public event IsDeviceRegisteredCompletedEventHandler IsDeviceRegisteredCompleted {
            add { isDeviceRegisteredCompleted += value; }
            remove { isDeviceRegisteredCompleted -= value; }
        }
        
        public event UnregisterDeviceCompletedEventHandler UnregisterDeviceCompleted {
            add { unregisterDeviceCompleted += value; }
            remove { unregisterDeviceCompleted -= value; }
        }
        
        public event SetDeviceInfoCompletedEventHandler SetDeviceInfoCompleted {
            add { setDeviceInfoCompleted += value; }
            remove { setDeviceInfoCompleted -= value; }
        }
        
        public event GetDevicesCompletedEventHandler GetDevicesCompleted {
            add { getDevicesCompleted += value; }
            remove { getDevicesCompleted -= value; }
        }
        
        public event GetLicenseInfoCompletedEventHandler GetLicenseInfoCompleted {
            add { getLicenseInfoCompleted += value; }
            remove { getLicenseInfoCompleted -= value; }
        }
        
        public event SetLicenseCompletedEventHandler SetLicenseCompleted {
            add { setLicenseCompleted += value; }
            remove { setLicenseCompleted -= value; }
        }
        
        public event DisposeServiceCompletedEventHandler DisposeServiceCompleted {
            add { disposeServiceCompleted += value; }
            remove { disposeServiceCompleted -= value; }
        }
        
        public event CheckUpdateStatusCompletedEventHandler CheckUpdateStatusCompleted {
            add { checkUpdateStatusCompleted += value; }
            remove { checkUpdateStatusCompleted -= value; }
        }
    }
}

namespace LicenseManagerProgram.localhost {
    public partial class DataStorage : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public event SetDocumentsFromTerminalCompletedEventHandler SetDocumentsFromTerminalCompleted {
            add { bs += value; }
            remove { bs -= value; }
        }
        
        public event SetInProcessDocumentCompletedEventHandler SetInProcessDocumentCompleted {
            add { bt += value; }
            remove { bt -= value; }
        }
        
        public event ReleaseDocumentsCompletedEventHandler ReleaseDocumentsCompleted {
            add { bu += value; }
            remove { bu -= value; }
        }
        
        public event RemoveDocumentCompletedEventHandler RemoveDocumentCompleted {
            add { bv += value; }
            remove { bv -= value; }
        }
        
        public event RemoveDocumentsByBarcodeCompletedEventHandler RemoveDocumentsByBarcodeCompleted {
            add { bw += value; }
            remove { bw -= value; }
        }
        
        public event RemoveDocumentsCompletedEventHandler RemoveDocumentsCompleted {
            add { bx += value; }
            remove { bx -= value; }
        }
        
        public event CheckRemovingDocumentsFromTerminalCompletedEventHandler CheckRemovingDocumentsFromTerminalCompleted {
            add { bz += value; }
            remove { bz -= value; }
        }
        
        public event SetTablesInfoCompletedEventHandler SetTablesInfoCompleted {
            add { ca += value; }
            remove { ca -= value; }
        }
        
        public event SetTableCompletedEventHandler SetTableCompleted {
            add { cb += value; }
            remove { cb -= value; }
        }
        
        public event GetTableCompletedEventHandler GetTableCompleted {
            add { cc += value; }
            remove { cc -= value; }
        }
        
        public event GetTableVersionCompletedEventHandler GetTableVersionCompleted {
            add { cd += value; }
            remove { cd -= value; }
        }
        
        public event RemoveTableCompletedEventHandler RemoveTableCompleted {
            add { ce += value; }
            remove { ce -= value; }
        }
        
        public event GetAllTablesCompletedEventHandler GetAllTablesCompleted {
            add { cf += value; }
            remove { cf -= value; }
        }
        
        public event SetTablesCompletedEventHandler SetTablesCompleted {
            add { cg += value; }
            remove { cg -= value; }
        }
        
        public event SelectTableLineCompletedEventHandler SelectTableLineCompleted {
            add { ch += value; }
            remove { ch -= value; }
        }
        
        public event SelectTableLinesCompletedEventHandler SelectTableLinesCompleted {
            add { ci += value; }
            remove { ci -= value; }
        }
        
        public event AddTableLinesCompletedEventHandler AddTableLinesCompleted {
            add { cj += value; }
            remove { cj -= value; }
        }
        
        public event RemoveTableLinesCompletedEventHandler RemoveTableLinesCompleted {
            add { ck += value; }
            remove { ck -= value; }
        }
        
        public event RenameTableCompletedEventHandler RenameTableCompleted {
            add { cl += value; }
            remove { cl -= value; }
        }
        
        public event CheckLicenseForDeviceCompletedEventHandler CheckLicenseForDeviceCompleted {
            add { cm += value; }
            remove { cm -= value; }
        }
        
        public event IsDeviceRegisteredCompletedEventHandler IsDeviceRegisteredCompleted {
            add { cn += value; }
            remove { cn -= value; }
        }
        
        public event UnregisterDeviceCompletedEventHandler UnregisterDeviceCompleted {
            add { co += value; }
            remove { co -= value; }
        }
        
        public event SetDeviceInfoCompletedEventHandler SetDeviceInfoCompleted {
            add { cp += value; }
            remove { cp -= value; }
        }
        
        public event GetDevicesCompletedEventHandler GetDevicesCompleted {
            add { cq += value; }
            remove { cq -= value; }
        }
        
        public event GetLicenseInfoCompletedEventHandler GetLicenseInfoCompleted {
            add { cr += value; }
            remove { cr -= value; }
        }
        
        public event SetLicenseCompletedEventHandler SetLicenseCompleted {
            add { cs += value; }
            remove { cs -= value; }
        }
        
        public event DisposeServiceCompletedEventHandler DisposeServiceCompleted {
            add { ct += value; }
            remove { ct -= value; }
        }
        
        public event CheckUpdateStatusCompletedEventHandler CheckUpdateStatusCompleted {
            add { cu += value; }
            remove { cu -= value; }
        }
    }
}

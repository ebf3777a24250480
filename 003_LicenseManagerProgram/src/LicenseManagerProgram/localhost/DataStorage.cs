/*
 * Declares one public completion event per operation of a SOAP-over-HTTP client proxy for a
 * data-storage web service. The operations cover environment settings, product and unit books,
 * warehouses, users and groups, and product lookup and editing. Since the class inherits
 * SoapHttpClientProtocol, the base class supplies its URL, timeout and credential settings, and
 * these declarations add only subscription points.
 */
using System.Web.Services;
using System.Web.Services.Protocols;

namespace LicenseManagerProgram.localhost
{
    public partial class DataStorage : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
        /// <summary>
        /// Each event has its own delegate type, so a handler must match that operation's handler
        /// signature; a field-like event with no subscribers holds null.
        /// </summary>
        public event GetEnvironmentCompletedEventHandler GetEnvironmentCompleted;
        public event SetEnvironmentCompletedEventHandler SetEnvironmentCompleted;
        public event SetDocumentTypeCompletedEventHandler SetDocumentTypeCompleted;
        public event SetOperationCompletedEventHandler SetOperationCompleted;
        public event GetEnvironmentUpdateInfoCompletedEventHandler GetEnvironmentUpdateInfoCompleted;
        public event SetWarehousesCompletedEventHandler SetWarehousesCompleted;
        public event SetUsersCompletedEventHandler SetUsersCompleted;
        public event SetUsersAndGroupsCompletedEventHandler SetUsersAndGroupsCompleted;
        public event GetProductsBookCompletedEventHandler GetProductsBookCompleted;
        public event GetProductsVersionCompletedEventHandler GetProductsVersionCompleted;
        public event GetProductsUpdateCompletedEventHandler GetProductsUpdateCompleted;
        /// <summary>
        /// This is a distinct event from GetProductsUpdateCompleted, so a handler on one receives
        /// nothing from the other operation.
        /// </summary>
        public event GetProductsUpdateCompressedCompletedEventHandler GetProductsUpdateCompressedCompleted;
        public event SetProductsBookCompletedEventHandler SetProductsBookCompleted;
        public event GetUnitsBookCompletedEventHandler GetUnitsBookCompleted;
        public event SetUnitsBookCompletedEventHandler SetUnitsBookCompleted;
        public event SetProductCompletedEventHandler SetProductCompleted;
        public event SetProductsCompletedEventHandler SetProductsCompleted;
        public event RemoveProductCompletedEventHandler RemoveProductCompleted;
        public event RemoveProductsCompletedEventHandler RemoveProductsCompleted;
        public event SetProductSchemaCompletedEventHandler SetProductSchemaCompleted;
        public event GetProductsCountCompletedEventHandler GetProductsCountCompleted;
        public event GetProductsCompletedEventHandler GetProductsCompleted;
        public event GetProductByIndexCompletedEventHandler GetProductByIndexCompleted;
        public event GetProductIndexByIdCompletedEventHandler GetProductIndexByIdCompleted;
        public event GetProductsByBarcodeCompletedEventHandler GetProductsByBarcodeCompleted;
        /// <summary>
        /// This is kept apart from the plain barcode lookup event above, so the two lookups are
        /// subscribed to separately.
        /// </summary>
        public event GetProductsByPackingBarcodeCompletedEventHandler GetProductsByPackingBarcodeCompleted;
        public event GetProductByIdCompletedEventHandler GetProductByIdCompleted;
        public event GetPackingByIdCompletedEventHandler GetPackingByIdCompleted;
        /// <summary>
        /// This is a separate event from GetProductByIdCompleted despite the similar name.
        /// </summary>
        public event GetProductByIdsCompletedEventHandler GetProductByIdsCompleted;
    }
}

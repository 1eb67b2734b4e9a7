namespace QUASATOR.Business.K3CloudServiceReference {
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class AjaxResult : object, System.ComponentModel.INotifyPropertyChanged {
        
        private bool statusField;
        
        private string msgField;
        
        private string codeField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
                this.RaisePropertyChanged("Status");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Msg {
            get {
                return this.msgField;
            }
            set {
                this.msgField = value;
                this.RaisePropertyChanged("Msg");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
                this.RaisePropertyChanged("Code");
            }
        }
    }
}

namespace QUASATOR.Business.K3CloudServiceReference {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class K3CloudWebApiServiceSoapClient : System.ServiceModel.ClientBase<QUASATOR.Business.K3CloudServiceReference.K3CloudWebApiServiceSoap>, QUASATOR.Business.K3CloudServiceReference.K3CloudWebApiServiceSoap {
        
        public K3CloudWebApiServiceSoapClient() {
        }
        
        public K3CloudWebApiServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public K3CloudWebApiServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public K3CloudWebApiServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public K3CloudWebApiServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string HelloWorld() {
            return base.Channel.HelloWorld();
        }
        
        public System.Threading.Tasks.Task<string> HelloWorldAsync() {
            return base.Channel.HelloWorldAsync();
        }
        
        public QUASATOR.Business.K3CloudServiceReference.AjaxResult SyncK3CloudProduct(string token) {
            return base.Channel.SyncK3CloudProduct(token);
        }
        
        public System.Threading.Tasks.Task<QUASATOR.Business.K3CloudServiceReference.AjaxResult> SyncK3CloudProductAsync(string token) {
            return base.Channel.SyncK3CloudProductAsync(token);
        }
        
        public QUASATOR.Business.K3CloudServiceReference.AjaxResult CreateSALDeliveryNotice(string token, string SellerID, string ShimentID) {
            return base.Channel.CreateSALDeliveryNotice(token, SellerID, ShimentID);
        }
        
        public System.Threading.Tasks.Task<QUASATOR.Business.K3CloudServiceReference.AjaxResult> CreateSALDeliveryNoticeAsync(string token, string SellerID, string ShimentID) {
            return base.Channel.CreateSALDeliveryNoticeAsync(token, SellerID, ShimentID);
        }
        
        public QUASATOR.Business.K3CloudServiceReference.AjaxResult CreateStkTranSferOutAndIn(string token, string SellerID, string OTpye, string RecordID) {
            return base.Channel.CreateStkTranSferOutAndIn(token, SellerID, OTpye, RecordID);
        }
        
        public System.Threading.Tasks.Task<QUASATOR.Business.K3CloudServiceReference.AjaxResult> CreateStkTranSferOutAndInAsync(string token, string SellerID, string OTpye, string RecordID) {
            return base.Channel.CreateStkTranSferOutAndInAsync(token, SellerID, OTpye, RecordID);
        }
        
        public QUASATOR.Business.K3CloudServiceReference.AjaxResult RemoveStkTranSferOutAndIn(string token, string Ids) {
            return base.Channel.RemoveStkTranSferOutAndIn(token, Ids);
        }
        
        public System.Threading.Tasks.Task<QUASATOR.Business.K3CloudServiceReference.AjaxResult> RemoveStkTranSferOutAndInAsync(string token, string Ids) {
            return base.Channel.RemoveStkTranSferOutAndInAsync(token, Ids);
        }
        
        public QUASATOR.Business.K3CloudServiceReference.AjaxResult SyncK3CloudUser(string token) {
            return base.Channel.SyncK3CloudUser(token);
        }
        
        public System.Threading.Tasks.Task<QUASATOR.Business.K3CloudServiceReference.AjaxResult> SyncK3CloudUserAsync(string token) {
            return base.Channel.SyncK3CloudUserAsync(token);
        }
        
        public QUASATOR.Business.K3CloudServiceReference.AjaxResult CreateSaleOrderTask(string token, string SellerID) {
            return base.Channel.CreateSaleOrderTask(token, SellerID);
        }
        
        public System.Threading.Tasks.Task<QUASATOR.Business.K3CloudServiceReference.AjaxResult> CreateSaleOrderTaskAsync(string token, string SellerID) {
            return base.Channel.CreateSaleOrderTaskAsync(token, SellerID);
        }
        
        public QUASATOR.Business.K3CloudServiceReference.AjaxResult CreateSaleOrderTask2(string token, string SellerID, string OrderDate) {
            return base.Channel.CreateSaleOrderTask2(token, SellerID, OrderDate);
        }
        
        public System.Threading.Tasks.Task<QUASATOR.Business.K3CloudServiceReference.AjaxResult> CreateSaleOrderTask2Async(string token, string SellerID, string OrderDate) {
            return base.Channel.CreateSaleOrderTask2Async(token, SellerID, OrderDate);
        }
        
        public QUASATOR.Business.K3CloudServiceReference.AjaxResult CreateSaleOrder(string token, string SellerID) {
            return base.Channel.CreateSaleOrder(token, SellerID);
        }
        
        public System.Threading.Tasks.Task<QUASATOR.Business.K3CloudServiceReference.AjaxResult> CreateSaleOrderAsync(string token, string SellerID) {
            return base.Channel.CreateSaleOrderAsync(token, SellerID);
        }
        
        public QUASATOR.Business.K3CloudServiceReference.AjaxResult PushK3SaleOrderOut(string token, string SellerID) {
            return base.Channel.PushK3SaleOrderOut(token, SellerID);
        }
        
        public System.Threading.Tasks.Task<QUASATOR.Business.K3CloudServiceReference.AjaxResult> PushK3SaleOrderOutAsync(string token, string SellerID) {
            return base.Channel.PushK3SaleOrderOutAsync(token, SellerID);
        }
        
        public QUASATOR.Business.K3CloudServiceReference.AjaxResult SaveK3OutStock(string token, string SellerID) {
            return base.Channel.SaveK3OutStock(token, SellerID);
        }
        
        public System.Threading.Tasks.Task<QUASATOR.Business.K3CloudServiceReference.AjaxResult> SaveK3OutStockAsync(string token, string SellerID) {
            return base.Channel.SaveK3OutStockAsync(token, SellerID);
        }
        
        public QUASATOR.Business.K3CloudServiceReference.AjaxResult SubmitOutStock(string token, string SellerID) {
            return base.Channel.SubmitOutStock(token, SellerID);
        }
        
        public System.Threading.Tasks.Task<QUASATOR.Business.K3CloudServiceReference.AjaxResult> SubmitOutStockAsync(string token, string SellerID) {
            return base.Channel.SubmitOutStockAsync(token, SellerID);
        }
        
        public QUASATOR.Business.K3CloudServiceReference.AjaxResult AuditOutStock(string token, string SellerID) {
            return base.Channel.AuditOutStock(token, SellerID);
        }
        
        public System.Threading.Tasks.Task<QUASATOR.Business.K3CloudServiceReference.AjaxResult> AuditOutStockAsync(string token, string SellerID) {
            return base.Channel.AuditOutStockAsync(token, SellerID);
        }
        
        public QUASATOR.Business.K3CloudServiceReference.AjaxResult CreateSalOutStock(string token, string SellerID) {
            return base.Channel.CreateSalOutStock(token, SellerID);
        }
        
        public System.Threading.Tasks.Task<QUASATOR.Business.K3CloudServiceReference.AjaxResult> CreateSalOutStockAsync(string token, string SellerID) {
            return base.Channel.CreateSalOutStockAsync(token, SellerID);
        }
        
        public QUASATOR.Business.K3CloudServiceReference.AjaxResult CreateFBAreplenishment(string token, string SellerID) {
            return base.Channel.CreateFBAreplenishment(token, SellerID);
        }
        
        public System.Threading.Tasks.Task<QUASATOR.Business.K3CloudServiceReference.AjaxResult> CreateFBAreplenishmentAsync(string token, string SellerID) {
            return base.Channel.CreateFBAreplenishmentAsync(token, SellerID);
        }
        
        public QUASATOR.Business.K3CloudServiceReference.AjaxResult SaveFBAreplenishment(string token, string SellerID) {
            return base.Channel.SaveFBAreplenishment(token, SellerID);
        }
        
        public System.Threading.Tasks.Task<QUASATOR.Business.K3CloudServiceReference.AjaxResult> SaveFBAreplenishmentAsync(string token, string SellerID) {
            return base.Channel.SaveFBAreplenishmentAsync(token, SellerID);
        }
        
        public QUASATOR.Business.K3CloudServiceReference.AjaxResult CreateK3FeePaymentBillTaskSyn(string token, string SellerID) {
            return base.Channel.CreateK3FeePaymentBillTaskSyn(token, SellerID);
        }
        
        public System.Threading.Tasks.Task<QUASATOR.Business.K3CloudServiceReference.AjaxResult> CreateK3FeePaymentBillTaskSynAsync(string token, string SellerID) {
            return base.Channel.CreateK3FeePaymentBillTaskSynAsync(token, SellerID);
        }
        
        public QUASATOR.Business.K3CloudServiceReference.AjaxResult SubmitK3FeePaymentBill(string token, string SellerID) {
            return base.Channel.SubmitK3FeePaymentBill(token, SellerID);
        }
        
        public System.Threading.Tasks.Task<QUASATOR.Business.K3CloudServiceReference.AjaxResult> SubmitK3FeePaymentBillAsync(string token, string SellerID) {
            return base.Channel.SubmitK3FeePaymentBillAsync(token, SellerID);
        }
        
        public QUASATOR.Business.K3CloudServiceReference.AjaxResult AuditK3FeePaymentBill(string token, string SellerID) {
            return base.Channel.AuditK3FeePaymentBill(token, SellerID);
        }
        
        public System.Threading.Tasks.Task<QUASATOR.Business.K3CloudServiceReference.AjaxResult> AuditK3FeePaymentBillAsync(string token, string SellerID) {
            return base.Channel.AuditK3FeePaymentBillAsync(token, SellerID);
        }
        
        public QUASATOR.Business.K3CloudServiceReference.AjaxResult CreateK3RefundBillTaskSyn(string token, string SellerID) {
            return base.Channel.CreateK3RefundBillTaskSyn(token, SellerID);
        }
        
        public System.Threading.Tasks.Task<QUASATOR.Business.K3CloudServiceReference.AjaxResult> CreateK3RefundBillTaskSynAsync(string token, string SellerID) {
            return base.Channel.CreateK3RefundBillTaskSynAsync(token, SellerID);
        }
        
        public QUASATOR.Business.K3CloudServiceReference.AjaxResult CreateK3CustMatMapping(string token, string SellerID) {
            return base.Channel.CreateK3CustMatMapping(token, SellerID);
        }
        
        public System.Threading.Tasks.Task<QUASATOR.Business.K3CloudServiceReference.AjaxResult> CreateK3CustMatMappingAsync(string token, string SellerID) {
            return base.Channel.CreateK3CustMatMappingAsync(token, SellerID);
        }
        
        public QUASATOR.Business.K3CloudServiceReference.AjaxResult SyncK3TKInventory(string token) {
            return base.Channel.SyncK3TKInventory(token);
        }
        
        public System.Threading.Tasks.Task<QUASATOR.Business.K3CloudServiceReference.AjaxResult> SyncK3TKInventoryAsync(string token) {
            return base.Channel.SyncK3TKInventoryAsync(token);
        }
        
        public QUASATOR.Business.K3CloudServiceReference.AjaxResult SyncK3BDStock(string token) {
            return base.Channel.SyncK3BDStock(token);
        }
        
        public System.Threading.Tasks.Task<QUASATOR.Business.K3CloudServiceReference.AjaxResult> SyncK3BDStockAsync(string token) {
            return base.Channel.SyncK3BDStockAsync(token);
        }
        
        public QUASATOR.Business.K3CloudServiceReference.AjaxResult SyncK3ENG_BOM(string token) {
            return base.Channel.SyncK3ENG_BOM(token);
        }
        
        public System.Threading.Tasks.Task<QUASATOR.Business.K3CloudServiceReference.AjaxResult> SyncK3ENG_BOMAsync(string token) {
            return base.Channel.SyncK3ENG_BOMAsync(token);
        }
        
        public QUASATOR.Business.K3CloudServiceReference.AjaxResult SyncK3CloudCustomer(string token) {
            return base.Channel.SyncK3CloudCustomer(token);
        }
        
        public System.Threading.Tasks.Task<QUASATOR.Business.K3CloudServiceReference.AjaxResult> SyncK3CloudCustomerAsync(string token) {
            return base.Channel.SyncK3CloudCustomerAsync(token);
        }
    }
}

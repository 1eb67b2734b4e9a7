namespace QUASATOR.Business.K3CloudServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AjaxResult", Namespace="http://tempuri.org/")]
    [System.SerializableAttribute()]
    public partial class AjaxResult : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private object DataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private object ExtendsDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsSuccessField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MessageField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public object Data {
            get {
                return this.DataField;
            }
            set {
                if ((object.ReferenceEquals(this.DataField, value) != true)) {
                    this.DataField = value;
                    this.RaisePropertyChanged("Data");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public object ExtendsData {
            get {
                return this.ExtendsDataField;
            }
            set {
                if ((object.ReferenceEquals(this.ExtendsDataField, value) != true)) {
                    this.ExtendsDataField = value;
                    this.RaisePropertyChanged("ExtendsData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSuccess {
            get {
                return this.IsSuccessField;
            }
            set {
                if ((this.IsSuccessField.Equals(value) != true)) {
                    this.IsSuccessField = value;
                    this.RaisePropertyChanged("IsSuccess");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Message {
            get {
                return this.MessageField;
            }
            set {
                if ((object.ReferenceEquals(this.MessageField, value) != true)) {
                    this.MessageField = value;
                    this.RaisePropertyChanged("Message");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="K3CloudServiceReference.K3CloudWebApiServiceSoap")]
    public interface K3CloudWebApiServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/HelloWorld", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string HelloWorld();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/HelloWorld", ReplyAction="*")]
        System.Threading.Tasks.Task<string> HelloWorldAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SyncK3CloudProduct", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AjaxResult SyncK3CloudProduct(string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SyncK3CloudProduct", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxResult> SyncK3CloudProductAsync(string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CreateSALDeliveryNotice", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AjaxResult CreateSALDeliveryNotice(string token, string SellerID, string ShimentID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CreateSALDeliveryNotice", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxResult> CreateSALDeliveryNoticeAsync(string token, string SellerID, string ShimentID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CreateStkTranSferOutAndIn", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AjaxResult CreateStkTranSferOutAndIn(string token, string SellerID, string OTpye, string RecordID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CreateStkTranSferOutAndIn", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxResult> CreateStkTranSferOutAndInAsync(string token, string SellerID, string OTpye, string RecordID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RemoveStkTranSferOutAndIn", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AjaxResult RemoveStkTranSferOutAndIn(string token, string Ids);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RemoveStkTranSferOutAndIn", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxResult> RemoveStkTranSferOutAndInAsync(string token, string Ids);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SyncK3CloudUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AjaxResult SyncK3CloudUser(string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SyncK3CloudUser", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxResult> SyncK3CloudUserAsync(string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CreateSaleOrderTask", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AjaxResult CreateSaleOrderTask(string token, string SellerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CreateSaleOrderTask", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxResult> CreateSaleOrderTaskAsync(string token, string SellerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CreateSaleOrderTask2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AjaxResult CreateSaleOrderTask2(string token, string SellerID, string OrderDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CreateSaleOrderTask2", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxResult> CreateSaleOrderTask2Async(string token, string SellerID, string OrderDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CreateSaleOrder", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AjaxResult CreateSaleOrder(string token, string SellerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CreateSaleOrder", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxResult> CreateSaleOrderAsync(string token, string SellerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/PushK3SaleOrderOut", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AjaxResult PushK3SaleOrderOut(string token, string SellerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/PushK3SaleOrderOut", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxResult> PushK3SaleOrderOutAsync(string token, string SellerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SaveK3OutStock", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AjaxResult SaveK3OutStock(string token, string SellerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SaveK3OutStock", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxResult> SaveK3OutStockAsync(string token, string SellerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SubmitOutStock", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AjaxResult SubmitOutStock(string token, string SellerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SubmitOutStock", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxResult> SubmitOutStockAsync(string token, string SellerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AuditOutStock", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AjaxResult AuditOutStock(string token, string SellerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AuditOutStock", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxResult> AuditOutStockAsync(string token, string SellerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CreateSalOutStock", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AjaxResult CreateSalOutStock(string token, string SellerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CreateSalOutStock", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxResult> CreateSalOutStockAsync(string token, string SellerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CreateFBAreplenishment", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AjaxResult CreateFBAreplenishment(string token, string SellerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CreateFBAreplenishment", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxResult> CreateFBAreplenishmentAsync(string token, string SellerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SaveFBAreplenishment", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AjaxResult SaveFBAreplenishment(string token, string SellerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SaveFBAreplenishment", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxResult> SaveFBAreplenishmentAsync(string token, string SellerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CreateK3FeePaymentBillTaskSyn", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AjaxResult CreateK3FeePaymentBillTaskSyn(string token, string SellerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CreateK3FeePaymentBillTaskSyn", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxResult> CreateK3FeePaymentBillTaskSynAsync(string token, string SellerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SubmitK3FeePaymentBill", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AjaxResult SubmitK3FeePaymentBill(string token, string SellerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SubmitK3FeePaymentBill", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxResult> SubmitK3FeePaymentBillAsync(string token, string SellerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AuditK3FeePaymentBill", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AjaxResult AuditK3FeePaymentBill(string token, string SellerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AuditK3FeePaymentBill", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxResult> AuditK3FeePaymentBillAsync(string token, string SellerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CreateK3RefundBillTaskSyn", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AjaxResult CreateK3RefundBillTaskSyn(string token, string SellerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CreateK3RefundBillTaskSyn", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxResult> CreateK3RefundBillTaskSynAsync(string token, string SellerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CreateK3CustMatMapping", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AjaxResult CreateK3CustMatMapping(string token, string SellerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CreateK3CustMatMapping", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxResult> CreateK3CustMatMappingAsync(string token, string SellerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SyncK3TKInventory", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AjaxResult SyncK3TKInventory(string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SyncK3TKInventory", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxResult> SyncK3TKInventoryAsync(string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SyncK3BDStock", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AjaxResult SyncK3BDStock(string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SyncK3BDStock", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxResult> SyncK3BDStockAsync(string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SyncK3ENG_BOM", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AjaxResult SyncK3ENG_BOM(string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SyncK3ENG_BOM", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxResult> SyncK3ENG_BOMAsync(string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SyncK3CloudCustomer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AjaxResult SyncK3CloudCustomer(string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SyncK3CloudCustomer", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxResult> SyncK3CloudCustomerAsync(string token);
    }
}

#pragma warning disable 1591

namespace QUASATOR.Business.MailWebservice {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GeneratePDF", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GeneratePDFRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string reportfile;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public System.Data.DataTable tbInvSetting;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public System.Data.DataTable tbSKU;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string FileType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string orderid;
        
        public GeneratePDFRequest() {
        }
        
        public GeneratePDFRequest(string reportfile, System.Data.DataTable tbInvSetting, System.Data.DataTable tbSKU, string FileType, string orderid) {
            this.reportfile = reportfile;
            this.tbInvSetting = tbInvSetting;
            this.tbSKU = tbSKU;
            this.FileType = FileType;
            this.orderid = orderid;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GeneratePDFResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GeneratePDFResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GeneratePDFResult;
        
        public GeneratePDFResponse() {
        }
        
        public GeneratePDFResponse(byte[] GeneratePDFResult) {
            this.GeneratePDFResult = GeneratePDFResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://tempuri.org/", ConfigurationName="MailWebservice.MailWSSoap")]
    public interface MailWSSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ReceiveTestEmailByIMAP", ReplyAction="*")]
        string ReceiveTestEmailByIMAP(string strSellerID, string imapServer, string port, string account, string password, bool userSSL);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ReceiveTestEmailByIMAP", ReplyAction="*")]
        System.Threading.Tasks.Task<string> ReceiveTestEmailByIMAPAsync(string strSellerID, string imapServer, string port, string account, string password, bool userSSL);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendTestEmailBySMTP", ReplyAction="*")]
        string SendTestEmailBySMTP(string strSellerID, string strFrom, string strSMTP, int strPort, string strPassword, bool userSSL);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendTestEmailBySMTP", ReplyAction="*")]
        System.Threading.Tasks.Task<string> SendTestEmailBySMTPAsync(string strSellerID, string strFrom, string strSMTP, int strPort, string strPassword, bool userSSL);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendEmailByAmazonQUASATOR", ReplyAction="*")]
        string SendEmailByAmazonQUASATOR(string strMailFrom, string strTO, string strSubject, string strBody, string strAttach, string Access_Key_ID, string Secret_Access_Key, string QUASATOR_Region);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendEmailByAmazonQUASATOR", ReplyAction="*")]
        System.Threading.Tasks.Task<string> SendEmailByAmazonQUASATORAsync(string strMailFrom, string strTO, string strSubject, string strBody, string strAttach, string Access_Key_ID, string Secret_Access_Key, string QUASATOR_Region);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AmazonQUASATORVerifyEmail", ReplyAction="*")]
        string AmazonQUASATORVerifyEmail(string strSellerID, string strAddress, string Access_Key_ID, string Secret_Access_Key, string SESregion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AmazonQUASATORVerifyEmail", ReplyAction="*")]
        System.Threading.Tasks.Task<string> AmazonQUASATORVerifyEmailAsync(string strSellerID, string strAddress, string Access_Key_ID, string Secret_Access_Key, string SESregion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ReceiveEmailByIMAP", ReplyAction="*")]
        long[] ReceiveEmailByIMAP(string strSellerID, string imapServer, string port, string account, string password, bool userSSL, string companyId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ReceiveEmailByIMAP", ReplyAction="*")]
        System.Threading.Tasks.Task<long[]> ReceiveEmailByIMAPAsync(string strSellerID, string imapServer, string port, string account, string password, bool userSSL, string companyId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ReceiveEmailDetailByImap", ReplyAction="*")]
        string[] ReceiveEmailDetailByImap(string strSellerID, string imapServer, string port, string account, string password, bool userSSL, string companyId, string[] mailUIDs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ReceiveEmailDetailByImap", ReplyAction="*")]
        System.Threading.Tasks.Task<string[]> ReceiveEmailDetailByImapAsync(string strSellerID, string imapServer, string port, string account, string password, bool userSSL, string companyId, string[] mailUIDs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendTestEmailByProxySMTP", ReplyAction="*")]
        string SendTestEmailByProxySMTP();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendTestEmailByProxySMTP", ReplyAction="*")]
        System.Threading.Tasks.Task<string> SendTestEmailByProxySMTPAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendTestEmailBySMTP_2", ReplyAction="*")]
        string SendTestEmailBySMTP_2();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendTestEmailBySMTP_2", ReplyAction="*")]
        System.Threading.Tasks.Task<string> SendTestEmailBySMTP_2Async();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendEMailAttachedUrl", ReplyAction="*")]
        string SendEMailAttachedUrl(string send, string recieve, string subject, string mailbody, string host, int port, bool ssl, string AttachUrl, string m_Bcc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendEMailAttachedUrl", ReplyAction="*")]
        System.Threading.Tasks.Task<string> SendEMailAttachedUrlAsync(string send, string recieve, string subject, string mailbody, string host, int port, bool ssl, string AttachUrl, string m_Bcc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GeneratePDF", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GeneratePDFResponse GeneratePDF(GeneratePDFRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GeneratePDF", ReplyAction="*")]
        System.Threading.Tasks.Task<GeneratePDFResponse> GeneratePDFAsync(GeneratePDFRequest request);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class MailWSSoapClient : System.ServiceModel.ClientBase<MailWSSoap>, MailWSSoap {
        
        public MailWSSoapClient() {
        }
        
        public MailWSSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public MailWSSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MailWSSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MailWSSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string ReceiveTestEmailByIMAP(string strSellerID, string imapServer, string port, string account, string password, bool userSSL) {
            return base.Channel.ReceiveTestEmailByIMAP(strSellerID, imapServer, port, account, password, userSSL);
        }
        
        public System.Threading.Tasks.Task<string> ReceiveTestEmailByIMAPAsync(string strSellerID, string imapServer, string port, string account, string password, bool userSSL) {
            return base.Channel.ReceiveTestEmailByIMAPAsync(strSellerID, imapServer, port, account, password, userSSL);
        }
        
        public string SendTestEmailBySMTP(string strSellerID, string strFrom, string strSMTP, int strPort, string strPassword, bool userSSL) {
            return base.Channel.SendTestEmailBySMTP(strSellerID, strFrom, strSMTP, strPort, strPassword, userSSL);
        }
        
        public System.Threading.Tasks.Task<string> SendTestEmailBySMTPAsync(string strSellerID, string strFrom, string strSMTP, int strPort, string strPassword, bool userSSL) {
            return base.Channel.SendTestEmailBySMTPAsync(strSellerID, strFrom, strSMTP, strPort, strPassword, userSSL);
        }
        
        public string SendEmailByAmazonQUASATOR(string strMailFrom, string strTO, string strSubject, string strBody, string strAttach, string Access_Key_ID, string Secret_Access_Key, string QUASATOR_Region) {
            return base.Channel.SendEmailByAmazonQUASATOR(strMailFrom, strTO, strSubject, strBody, strAttach, Access_Key_ID, Secret_Access_Key, QUASATOR_Region);
        }
        
        public System.Threading.Tasks.Task<string> SendEmailByAmazonQUASATORAsync(string strMailFrom, string strTO, string strSubject, string strBody, string strAttach, string Access_Key_ID, string Secret_Access_Key, string QUASATOR_Region) {
            return base.Channel.SendEmailByAmazonQUASATORAsync(strMailFrom, strTO, strSubject, strBody, strAttach, Access_Key_ID, Secret_Access_Key, QUASATOR_Region);
        }
        
        public string AmazonQUASATORVerifyEmail(string strSellerID, string strAddress, string Access_Key_ID, string Secret_Access_Key, string SESregion) {
            return base.Channel.AmazonQUASATORVerifyEmail(strSellerID, strAddress, Access_Key_ID, Secret_Access_Key, SESregion);
        }
        
        public System.Threading.Tasks.Task<string> AmazonQUASATORVerifyEmailAsync(string strSellerID, string strAddress, string Access_Key_ID, string Secret_Access_Key, string SESregion) {
            return base.Channel.AmazonQUASATORVerifyEmailAsync(strSellerID, strAddress, Access_Key_ID, Secret_Access_Key, SESregion);
        }
        
        public long[] ReceiveEmailByIMAP(string strSellerID, string imapServer, string port, string account, string password, bool userSSL, string companyId) {
            return base.Channel.ReceiveEmailByIMAP(strSellerID, imapServer, port, account, password, userSSL, companyId);
        }
        
        public System.Threading.Tasks.Task<long[]> ReceiveEmailByIMAPAsync(string strSellerID, string imapServer, string port, string account, string password, bool userSSL, string companyId) {
            return base.Channel.ReceiveEmailByIMAPAsync(strSellerID, imapServer, port, account, password, userSSL, companyId);
        }
        
        public string[] ReceiveEmailDetailByImap(string strSellerID, string imapServer, string port, string account, string password, bool userSSL, string companyId, string[] mailUIDs) {
            return base.Channel.ReceiveEmailDetailByImap(strSellerID, imapServer, port, account, password, userSSL, companyId, mailUIDs);
        }
        
        public System.Threading.Tasks.Task<string[]> ReceiveEmailDetailByImapAsync(string strSellerID, string imapServer, string port, string account, string password, bool userSSL, string companyId, string[] mailUIDs) {
            return base.Channel.ReceiveEmailDetailByImapAsync(strSellerID, imapServer, port, account, password, userSSL, companyId, mailUIDs);
        }
        
        public string SendTestEmailByProxySMTP() {
            return base.Channel.SendTestEmailByProxySMTP();
        }
        
        public System.Threading.Tasks.Task<string> SendTestEmailByProxySMTPAsync() {
            return base.Channel.SendTestEmailByProxySMTPAsync();
        }
        
        public string SendTestEmailBySMTP_2() {
            return base.Channel.SendTestEmailBySMTP_2();
        }
        
        public System.Threading.Tasks.Task<string> SendTestEmailBySMTP_2Async() {
            return base.Channel.SendTestEmailBySMTP_2Async();
        }
        
        public string SendEMailAttachedUrl(string send, string recieve, string subject, string mailbody, string host, int port, bool ssl, string AttachUrl, string m_Bcc) {
            return base.Channel.SendEMailAttachedUrl(send, recieve, subject, mailbody, host, port, ssl, AttachUrl, m_Bcc);
        }
        
        public System.Threading.Tasks.Task<string> SendEMailAttachedUrlAsync(string send, string recieve, string subject, string mailbody, string host, int port, bool ssl, string AttachUrl, string m_Bcc) {
            return base.Channel.SendEMailAttachedUrlAsync(send, recieve, subject, mailbody, host, port, ssl, AttachUrl, m_Bcc);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        GeneratePDFResponse MailWSSoap.GeneratePDF(GeneratePDFRequest request) {
            return base.Channel.GeneratePDF(request);
        }
        
        public byte[] GeneratePDF(string reportfile, System.Data.DataTable tbInvSetting, System.Data.DataTable tbSKU, string FileType, string orderid) {
            GeneratePDFRequest inValue = new GeneratePDFRequest();
            inValue.reportfile = reportfile;
            inValue.tbInvSetting = tbInvSetting;
            inValue.tbSKU = tbSKU;
            inValue.FileType = FileType;
            inValue.orderid = orderid;
            GeneratePDFResponse retVal = ((MailWSSoap)(this)).GeneratePDF(inValue);
            return retVal.GeneratePDFResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GeneratePDFResponse> MailWSSoap.GeneratePDFAsync(GeneratePDFRequest request) {
            return base.Channel.GeneratePDFAsync(request);
        }
        
        public System.Threading.Tasks.Task<GeneratePDFResponse> GeneratePDFAsync(string reportfile, System.Data.DataTable tbInvSetting, System.Data.DataTable tbSKU, string FileType, string orderid) {
            GeneratePDFRequest inValue = new GeneratePDFRequest();
            inValue.reportfile = reportfile;
            inValue.tbInvSetting = tbInvSetting;
            inValue.tbSKU = tbSKU;
            inValue.FileType = FileType;
            inValue.orderid = orderid;
            return ((MailWSSoap)(this)).GeneratePDFAsync(inValue);
        }
    }
}
#pragma warning restore 1591

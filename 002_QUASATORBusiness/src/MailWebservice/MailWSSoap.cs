/*
 * Declares the client-side WCF contract for a SOAP mail web service: test and live mail sending
 * over SMTP, mail retrieval over IMAP, sender-address verification with access-key credentials,
 * and PDF generation. Every operation appears twice, once as a blocking method and once as a
 * Task-returning method with the same Action. WCF merges each such pair into one operation, so the
 * two signatures in a pair must stay identical. A channel or generated client built on this
 * interface turns each call into a SOAP request, and nothing here holds state or requires calls in
 * a set order.
 */
using System;
using System.CodeDom.Compiler;
using System.ServiceModel;
using System.Threading.Tasks;

namespace QUASATOR.Business.MailWebservice
{
    /// <summary>
    /// ConfigurationName is the key that a client endpoint in configuration must name as its
    /// contract, so renaming it without updating configuration leaves the endpoint unresolved.
    /// </summary>
    [ServiceContract(ConfigurationName = "MailWebservice.MailWSSoap"), GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public interface MailWSSoap
    {
        /// <summary>
        /// The Action URI must match the server's SOAPAction exactly, while ReplyAction "*" accepts
        /// any reply action. XmlSerializerFormat with SupportFaults makes the XmlSerializer, not
        /// the DataContractSerializer, handle the messages, including SOAP faults.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/ReceiveTestEmailByIMAP", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        string ReceiveTestEmailByIMAP(string strSellerID, string imapServer, string port, string account, string password, bool userSSL);

        /// <summary>
        /// Shares its Action with the blocking method above, so both map to one wire operation and
        /// receive the same reply.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/ReceiveTestEmailByIMAP", ReplyAction = "*")]
        Task<string> ReceiveTestEmailByIMAPAsync(string strSellerID, string imapServer, string port, string account, string password, bool userSSL);

        [OperationContract(Action = "http://tempuri.org/SendTestEmailBySMTP", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        string SendTestEmailBySMTP(string strSellerID, string strFrom, string strSMTP, int strPort, string strPassword, bool userSSL);


        [OperationContract(Action = "http://tempuri.org/SendTestEmailBySMTP", ReplyAction = "*")]
        Task<string> SendTestEmailBySMTPAsync(string strSellerID, string strFrom, string strSMTP, int strPort, string strPassword, bool userSSL);

        [OperationContract(Action = "http://tempuri.org/SendEmailByAmazonQUASATOR", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        string SendEmailByAmazonQUASATOR(string strMailFrom, string strTO, string strSubject, string strBody, string strAttach, string Access_Key_ID, string Secret_Access_Key, string QUASATOR_Region);

        [OperationContract(Action = "http://tempuri.org/SendEmailByAmazonQUASATOR", ReplyAction = "*")]
        Task<string> SendEmailByAmazonQUASATORAsync(string strMailFrom, string strTO, string strSubject, string strBody, string strAttach, string Access_Key_ID, string Secret_Access_Key, string QUASATOR_Region);

        [OperationContract(Action = "http://tempuri.org/AmazonQUASATORVerifyEmail", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        string AmazonQUASATORVerifyEmail(string strSellerID, string strAddress, string Access_Key_ID, string Secret_Access_Key, string SESregion);

        [OperationContract(Action = "http://tempuri.org/AmazonQUASATORVerifyEmail", ReplyAction = "*")]
        Task<string> AmazonQUASATORVerifyEmailAsync(string strSellerID, string strAddress, string Access_Key_ID, string Secret_Access_Key, string SESregion);

        /// <summary>
        /// Port is a string here and in the other IMAP operations but an int in the SMTP ones, so
        /// changing either type changes the message the service receives.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/ReceiveEmailByIMAP", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        long[] ReceiveEmailByIMAP(string strSellerID, string imapServer, string port, string account, string password, bool userSSL, string companyId);

        [OperationContract(Action = "http://tempuri.org/ReceiveEmailByIMAP", ReplyAction = "*")]
        Task<long[]> ReceiveEmailByIMAPAsync(string strSellerID, string imapServer, string port, string account, string password, bool userSSL, string companyId);

        /// <summary>
        /// mailUIDs is sent as an XML array of strings and a string array comes back; nothing in
        /// this contract ties the count or order of the reply to the input.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/ReceiveEmailDetailByImap", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        string[] ReceiveEmailDetailByImap(string strSellerID, string imapServer, string port, string account, string password, bool userSSL, string companyId, string[] mailUIDs);

        [OperationContract(Action = "http://tempuri.org/ReceiveEmailDetailByImap", ReplyAction = "*")]
        Task<string[]> ReceiveEmailDetailByImapAsync(string strSellerID, string imapServer, string port, string account, string password, bool userSSL, string companyId, string[] mailUIDs);

        /// <summary>
        /// Takes no arguments, so the request carries no caller data at all.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/SendTestEmailByProxySMTP", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        string SendTestEmailByProxySMTP();

        [OperationContract(Action = "http://tempuri.org/SendTestEmailByProxySMTP", ReplyAction = "*")]
        Task<string> SendTestEmailByProxySMTPAsync();

        [OperationContract(Action = "http://tempuri.org/SendTestEmailBySMTP_2", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        string SendTestEmailBySMTP_2();

        [OperationContract(Action = "http://tempuri.org/SendTestEmailBySMTP_2", ReplyAction = "*")]
        Task<string> SendTestEmailBySMTP_2Async();

        [OperationContract(Action = "http://tempuri.org/SendEMailAttachedUrl", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        string SendEMailAttachedUrl(string send, string recieve, string subject, string mailbody, string host, int port, bool ssl, string AttachUrl, string m_Bcc);

        [OperationContract(Action = "http://tempuri.org/SendEMailAttachedUrl", ReplyAction = "*")]
        Task<string> SendEMailAttachedUrlAsync(string send, string recieve, string subject, string mailbody, string host, int port, bool ssl, string AttachUrl, string m_Bcc);

        /// <summary>
        /// Uses wrapped request and response message types instead of a parameter list, so adding a
        /// field means changing those types rather than this signature.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/GeneratePDF", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        GeneratePDFResponse GeneratePDF(GeneratePDFRequest request);

        [OperationContract(Action = "http://tempuri.org/GeneratePDF", ReplyAction = "*")]
        Task<GeneratePDFResponse> GeneratePDFAsync(GeneratePDFRequest request);
    }
}

/*
 * Builds and caches one static SOAP client for the K3Cloud web API service over HTTPS. The Service
 * property creates it lazily from the fixed endpoint and the binding returned by
 * GetComboHttpService. That binding has three-minute open, send and close timeouts, and its
 * buffer, message and XML reader limits are raised to int.MaxValue.
 */
using Newtonsoft.Json;
using RestSharp;
using QUASATOR.Business.K3CloudServiceReference;
using System;
using System.Security.Cryptography;
using System.Xml;

namespace QUASATOR.Business.Helper
{
    public class ServiceHelper
    {
        /// <summary>
        /// K3Cloud接口服务
        /// </summary>
        public class K3CloudService
        {
            private const string serverUrl2 = "https://erp.vendor.example/K3CloudWebApiService/K3CloudWebApiService.asmx";
            private static K3CloudWebApiServiceSoapClient _service;
            public static K3CloudWebApiServiceSoapClient Service
            {
                get
                {
                    if (_service == null)
                    {
                        // The client is created only on a read that finds the field null. Every
                        // later read returns this same instance until the setter replaces it.
                        _service = new K3CloudWebApiServiceSoapClient(GetComboHttpService(), new System.ServiceModel.EndpointAddress(serverUrl2));
                    }
                    return _service;
                }
                // Assigning null makes the next read build a fresh client with the binding and
                // endpoint above.
                set { _service = value; }
            }
            public static System.ServiceModel.BasicHttpsBinding GetComboHttpService()
            {
                TimeSpan timeoutTime = new TimeSpan(0, 3, 0);
                System.ServiceModel.BasicHttpsBinding binding = new System.ServiceModel.BasicHttpsBinding()
                {
                    CloseTimeout = timeoutTime,
                    OpenTimeout = timeoutTime,
                    SendTimeout = timeoutTime,
                    MaxBufferSize = int.MaxValue,
                    MaxBufferPoolSize = int.MaxValue,
                    MaxReceivedMessageSize = int.MaxValue
                };
                // The binding's message size limits do not lift the XML reader quotas, so these
                // are raised separately to let large arrays and long string content in responses
                // be read.
                var quotas = new XmlDictionaryReaderQuotas();
                quotas.MaxArrayLength = int.MaxValue;
                quotas.MaxBytesPerRead = int.MaxValue;
                quotas.MaxNameTableCharCount = int.MaxValue;
                quotas.MaxStringContentLength = int.MaxValue;
                binding.ReaderQuotas = quotas;
                return binding;
            }
        }
    }
}

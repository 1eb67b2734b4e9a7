using Newtonsoft.Json;

namespace AmazonSPAPISDK.Request
{
}
